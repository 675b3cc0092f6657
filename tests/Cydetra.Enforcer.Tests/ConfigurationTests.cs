/*
 * Checks how the policy configuration file changes evaluation and when it is refused. Each test
 * passes a JSON source before the policy, and the harness stores any source starting with '{' as
 * the configuration file. The tests show that the stringEqualityIgnoreCase setting decides whether
 * string equality ignores case, and that a non-boolean value or a second configuration file makes
 * evaluation throw.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class ConfigurationTests
{
    /// <summary>
    /// The condition needs both an equality and an inequality, so case-insensitive matching must
    /// make "manager" equal "MANAGER" and still keep it unequal to "CLERK".
    /// </summary>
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

    /// <summary>
    /// With ignore-case on, "manager" matches "MANAGER" and the rule permits. With it off, the rule
    /// fails, and firstApplicable with no applicable rule gives NotApplicable.
    /// </summary>
    [Theory]
    [InlineData("{ \"stringEqualityIgnoreCase\": true }", PolicyOutcome.Permit)]
    [InlineData("{ \"stringEqualityIgnoreCase\": false }", PolicyOutcome.NotApplicable)]
    public async Task StringEqualityIgnoresCaseWhenTheConfigurationSaysSo(string config, PolicyOutcome expected)
    {
        Assert.Equal(expected, (await Decide("cfg.root", Request(("role", "manager")), config, Policy)).Outcome);
    }

    /// <summary>
    /// Ignoring case must not weaken all(): {"admin","guest"} still fails on "guest" from either
    /// operand side, while {"ADMIN","Admin"} permits because every value matches "admin" without
    /// case.
    /// </summary>
    [Theory]
    [InlineData("all(roles) == \"admin\"", PolicyOutcome.NotApplicable, "admin", "guest")]
    [InlineData("all(roles) == \"admin\"", PolicyOutcome.Permit, "ADMIN", "Admin")]
    [InlineData("\"admin\" == all(roles)", PolicyOutcome.NotApplicable, "admin", "guest")]
    public async Task IgnoringCaseStillNeedsEveryValueOfAllToMatch(string condition, PolicyOutcome expected, params string[] roles)
    {
        var request = new DynamicAttributeValueProvider();
        request.AddString(Subject, "roles", roles);
        var policy = $$"""
            namespace t13 {
                import enforcer
                attribute roles { category = subjectCat id = "roles" type = string }
                policy root { apply firstApplicable rule r { permit condition {{condition}} } }
            }
            """;

        Assert.Equal(expected, (await Decide("t13.root", request, "{ \"stringEqualityIgnoreCase\": true }", policy)).Outcome);
    }

    [Fact]
    public async Task UnreadableConfigurationIsRefused()
    {
        // The request is null; the test passes only if the configuration error is raised before
        // the request is ever read.
        await Assert.ThrowsAsync<PolicyConfigurationException>(() => Decide("cfg.root", null, "{ \"stringEqualityIgnoreCase\": \"perhaps\" }", Policy));
    }

    [Fact]
    public async Task DuplicateConfigurationIsRefused()
    {
        // Both "{}" sources start with '{', so each becomes a configuration file with the same
        // name.
        var error = await Assert.ThrowsAsync<PolicyConfigurationException>(() => Decide("cfg.root", null, "{}", "{}", Policy));
        Assert.Contains("more than one", error.Message);
    }
}
