using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class ConfigurationTests
{
    private const string Policy = """
        namespace cfg {
            import enforcer
            attribute role { category = subjectCat id = "role" type = string }
            policy root {
                apply firstApplicable
                rule { permit condition role == "MANAGER" and role != "CLERK" }
            }
        }
        """;

    [Theory]
    [InlineData("{ \"stringEqualityIgnoreCase\": true }", PolicyOutcome.Permit)]
    [InlineData("{ \"stringEqualityIgnoreCase\": false }", PolicyOutcome.NotApplicable)]
    public async Task StringEqualityIgnoresCaseWhenTheConfigurationSaysSo(string config, PolicyOutcome expected)
    {
        Assert.Equal(expected, (await Decide("cfg.root", Request(("role", "manager")), config, Policy)).Outcome);
    }

    [Fact]
    public async Task UnreadableConfigurationIsRefused()
    {
        await Assert.ThrowsAsync<PolicyConfigurationException>(() => Decide("cfg.root", null, "{ \"stringEqualityIgnoreCase\": \"perhaps\" }", Policy));
    }

    [Fact]
    public async Task DuplicateConfigurationIsRefused()
    {
        var error = await Assert.ThrowsAsync<PolicyConfigurationException>(() => Decide("cfg.root", null, "{}", "{}", Policy));
        Assert.Contains("more than one", error.Message);
    }
}
