/*
 * Checks runtime behaviour of built-in functions and attribute types. `Policy` builds a policy
 * whose single permit rule holds the condition under test, with an attribute `value` whose type
 * and id can be set, so `Permit` means the condition held. The other tests cover
 * string-to-dateTime parsing, time-of-day wraparound, integral widening in the record provider,
 * and a host that validates scopes.
 */
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PAP.Store;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class RuntimeRuleTests
{
    private static string Policy(string type, string condition, string id = "value") => $$"""
        namespace rt {
            import enforcer
            attribute value { category = subjectCat id = "{{id}}" type = {{type}} }
            policy root {
                apply firstApplicable
                rule { permit condition {{condition}} }
            }
        }
        """;

    /// <summary>
    /// Values come from properties tagged with `PolicyAttributeValue`, and the tests point the
    /// policy's `value` attribute at one of them through its id.
    /// </summary>
    private class Account
    {
        [PolicyAttributeValue(Subject, "balance")]
        public ulong Balance { get; set; } = 5;

        [PolicyAttributeValue(Subject, "scores")]
        public List<int> Scores { get; set; } = [1, 2];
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

        // 12:00 at +02:00 is the same instant as 10:00Z, so equality holds only if the offset is
        // kept when the string is read as a dateTime.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("rt.root", request, Policy("dateTime", "value == \"2020-01-01T10:00:00Z\":dateTime"))).Outcome);
    }

    [Fact]
    public async Task TimesCompareByTimeOfDayWhateverDayTheyFallOn()
    {
        // 23:00 plus two hours gives 01:00, which is earlier than 02:00; the result is taken as a
        // time of day and does not carry into a next day.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("rt.root", Request(), Policy("time", "\"23:00:00\":time + hoursDurationFromInteger(2) < \"02:00:00\":time"))).Outcome);
    }

    [Theory]
    [InlineData("balance", "integerOneAndOnly(value) == 5")]
    [InlineData("scores", "integerBagSize(value) == 2 and integerIsIn(2, value)")]
    public async Task RecordProviderWidensIntegralPropertiesToInteger(string id, string condition)
    {
        using var container = Start("rt.root", b => b.AddPolicyAttributeProvider(new DelegatingRecordAttributeValueProvider<Account>(_ => Task.FromResult(new Account()))),
            Policy("integer", condition, id));

        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, new DynamicAttributeValueProvider())).Outcome);
    }

    [Fact]
    public async Task StoreAddedWithAddPolicyStoreServesTheSingletonPolicyProviderInAScopeValidatingHost()
    {
        var services = new ServiceCollection();
        services.AddEnforcer("rt.root").AddPolicyStore<InMemoryPolicyStore>();
        services.AddSingleton(new StoreFiles(new PolicyFile("policy.alfa", Policy("string", "true"), PolicyFileType.PolicyFile)));
        // `ValidateScopes` makes resolving a scoped service from the root provider throw, so this
        // passes only if the singleton policy provider can use a store added with `AddPolicyStore`
        // without that.
        using var container = services.BuildServiceProvider(new ServiceProviderOptions { ValidateScopes = true });
        using var scope = container.CreateScope();

        Assert.Equal("rt.root", (await scope.ServiceProvider.GetRequiredService<IAuthorizationPolicyProvider>().GetPolicy("rt.root", CancellationToken.None)).Name);
    }
}
