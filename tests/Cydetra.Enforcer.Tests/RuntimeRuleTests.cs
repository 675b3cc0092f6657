using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class RuntimeRuleTests
{
    private static string Policy(string type, string condition) => $$"""
        namespace rt {
            import enforcer
            attribute value { category = subjectCat id = "value" type = {{type}} }
            policy root {
                apply firstApplicable
                rule { permit condition {{condition}} }
            }
        }
        """;

    private class Account
    {
        [PolicyAttributeValue(Subject, "value")]
        public ulong Balance { get; set; } = 5;
    }

    [Theory]
    [InlineData("stringSubstring(\"abcdef\", 2, 4) == \"cd\"")]
    public async Task BuiltInFunctionsFollowTheirXacmlMeaning(string condition)
    {
        Assert.Equal(PolicyOutcome.Permit, (await Decide("rt.root", Request(), Policy("string", condition))).Outcome);
    }

    [Fact]
    public async Task StringRequestValueReadAsDateTimeKeepsItsOffset()
    {
        var request = new DynamicAttributeValueProvider();
        request.AddString(Subject, "value", "2020-01-01T12:00:00+02:00");

        Assert.Equal(PolicyOutcome.Permit, (await Decide("rt.root", request, Policy("dateTime", "value == \"2020-01-01T10:00:00Z\":dateTime"))).Outcome);
    }

    [Fact]
    public async Task RecordProviderReadsAnUnsignedLongPropertyAsInteger()
    {
        using var container = Start("rt.root", b => b.AddPolicyAttributeProvider(new DelegatingRecordAttributeValueProvider<Account>(_ => Task.FromResult(new Account()))),
            Policy("integer", "integerOneAndOnly(value) == 5"));

        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, new DynamicAttributeValueProvider())).Outcome);
    }
}
