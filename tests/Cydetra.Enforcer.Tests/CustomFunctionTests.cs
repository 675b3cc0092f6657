/*
 * Tests custom policy functions. Static methods marked with PolicyFunction in this assembly are
 * added through the enforcer options, and ALFA function declarations bind to them by URN and
 * signature. Synchronous, asynchronous and argument-less functions decide outcomes. A declaration
 * with no implementation, with a mismatched return type, or with two matching implementations
 * makes compilation fail at the call site.
 */
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PAP.Functions;
using Cydetra.Enforcer.PolicyModels;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

/// <summary>
/// Implementations found by URN once their assembly is added with AddFunctionAssembly; the policy's
/// function declarations name these URNs.
/// </summary>
public static class CustomFunctions
{
    [PolicyFunction("urn:test:is-staff")]
    public static bool IsStaff(IReadOnlyCollection<string> roles) => roles.Contains("manager") || roles.Contains("clerk");

    /// <summary>
    /// Task.Yield forces the result to complete asynchronously, so the awaited-function path is
    /// exercised. For manager with basis 100 the limit is 1000; for anyone else it is 100.
    /// </summary>
    [PolicyFunction("urn:test:limit-for")]
    public static async Task<long> LimitFor(IReadOnlyCollection<string> roles, long basis)
    {
        await Task.Yield();
        return roles.Contains("manager") ? 10 * basis : basis;
    }

    [PolicyFunction("urn:test:region")]
    public static string Region() => "eu";

    /// <summary>
    /// Once and Twice share a URN and an identical signature, which gives the ambiguous-resolution
    /// case below.
    /// </summary>
    [PolicyFunction("urn:test:twice")]
    public static bool Once(IReadOnlyCollection<string> roles) => true;

    [PolicyFunction("urn:test:twice")]
    public static bool Twice(IReadOnlyCollection<string> roles) => true;
}

public class CustomFunctionTests
{
    /// <summary>
    /// Permits only staff whose amount is within their limit; every other request falls through to
    /// the unconditional deny.
    /// </summary>
    private const string Policy = """
        namespace acme {
            attribute role { category = subjectCat id = "role" type = string }
            attribute amount { category = subjectCat id = "amount" type = integer }
            function isStaff = "urn:test:is-staff" { (bag[string] roles) -> boolean }
            function limitFor = "urn:test:limit-for" { (bag[string] roles, integer basis) -> integer }
            policy root {
                apply firstApplicable
                rule { permit condition isStaff(role) and amount <= limitFor(role, 100) }
                rule { deny }
            }
        }
        """;

    /// <summary>
    /// The assembly is added through the options overload of Start; no builder configuration is
    /// given.
    /// </summary>
    private static ServiceProvider StartWithFunctions(string policy)
        => Start("acme.root", o => o.AddFunctionAssembly(typeof(CustomFunctions).Assembly), null, policy);

    /// <summary>
    /// manager 500 ≤ 1000 permits and 5000 &gt; 1000 denies; clerk is staff but 500 &gt; 100
    /// denies; guest fails isStaff and reaches the deny rule.
    /// </summary>
    [Theory]
    [InlineData("manager", 500L, PolicyOutcome.Permit)]
    [InlineData("manager", 5000L, PolicyOutcome.Deny)]
    [InlineData("clerk", 500L, PolicyOutcome.Deny)]
    [InlineData("guest", 50L, PolicyOutcome.Deny)]
    public async Task SyncAndAsyncFunctionsFromAnAddedAssemblyDecideTheOutcome(string role, long amount, PolicyOutcome outcome)
    {
        using var container = StartWithFunctions(Policy);
        Assert.Equal(outcome, (await Decide(container, Request(("role", role), ("amount", amount)))).Outcome);
    }

    [Fact]
    public async Task AFunctionWithoutArgumentsDecidesByItsResult()
    {
        // region() takes no arguments and returns "eu", so only role "eu" satisfies the permit
        // rule.
        const string policy = """
            namespace acme {
                attribute role { category = subjectCat id = "role" type = string }
                function region = "urn:test:region" { () -> string }
                policy root { apply firstApplicable rule { permit condition role == region() } rule { deny } }
            }
            """;
        using var container = StartWithFunctions(policy);
        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, Request(("role", "eu")))).Outcome);
        Assert.Equal(PolicyOutcome.Deny, (await Decide(container, Request(("role", "us")))).Outcome);
    }

    /// <summary>
    /// The three failures are: no function under the URN; the URN exists but the declared string
    /// return does not match the boolean implementation; two implementations match.
    /// </summary>
    [Theory]
    [InlineData("urn:test:none", "boolean", "A function registered with the name urn:test:none was not found")]
    [InlineData("urn:test:is-staff", "string", "Function name urn:test:is-staff registered but no matching signature")]
    [InlineData("urn:test:twice", "boolean", "Function with name urn:test:twice resolution is ambiguous")]
    public async Task ADeclaredFunctionWithoutOneMatchingImplementationIsNotBindable(string id, string returns, string reason)
    {
        // The function is declared on the fourth line of this source, and the expected error
        // position is on that line, where f is called.
        var policy = $$"""
            namespace acme {
                attribute role { category = subjectCat id = "role" type = string }
                function f = "{{id}}" { (bag[string] roles) -> {{returns}} }
                policy root { apply denyOverrides rule { permit condition f(role) == f(role) } }
            }
            """;
        using var container = StartWithFunctions(policy);
        // Binding is checked when the provider compiles the policy, so the error surfaces from
        // GetPolicy and not from a decision.
        var error = await Assert.ThrowsAsync<PolicyCompilationException>(() => container.GetRequiredService<IAuthorizationPolicyProvider>().GetPolicy("acme.root", CancellationToken.None));

        var first = error.Errors.First();
        Assert.Equal((4, 62), (first.Line, first.Column));
        Assert.Contains($"f(bag[String]) is not bindable {reason}", first.Message);
    }

    [Fact]
    public void SignaturesWithEqualArgumentsAreOneKey()
    {
        // The set is searched with a separately built but equal signature, so equality and hashing
        // must compare arguments and return type by value.
        var signatures = new HashSet<FunctionSignature> { FunctionSignature.Embedded([FunctionArgument.BagOfDurations], FunctionArgument.BagOfDurations) };
        Assert.Contains(FunctionSignature.Embedded([FunctionArgument.BagOfDurations], FunctionArgument.BagOfDurations), signatures);
    }
}
