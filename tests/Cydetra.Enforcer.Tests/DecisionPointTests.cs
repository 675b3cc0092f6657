/*
 * Exercises the decision point with a counting attribute provider. Request values and provider
 * values for the same attribute are merged, each attribute is fetched once per evaluation,
 * provider failures follow the configured failure behavior, and obligations and advice are
 * evaluated on the result. Diagnostic logging is checked against the sensitivity level, including
 * values merged from sources with different sensitivity.
 */
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PEP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class DecisionPointTests
{
    /// <summary>
    /// With level 3, admin permits with an Audit obligation and a Note advice, user passes the
    /// target and is denied by the second rule, and any other role fails the target.
    /// </summary>
    private const string Policy = """
        namespace pdp {
            attribute role { category = subjectCat id = "role" type = string }
            attribute level { category = subjectCat id = "level" type = integer }
            obligation Audit = "urn:audit"
            advice Note = "urn:note"
            policy root {
                target clause role == "admin" or role == "user"
                apply firstApplicable
                rule {
                    permit
                    condition role == "admin" and level > 2
                    on permit {
                        obligation Audit { level = level }
                        advice Note { role = role }
                    }
                }
                rule { deny condition level > 2 }
            }
        }
        """;

    /// <summary>Serves "level" (or fails when it has none), counting the requests per attribute.</summary>
    private class LevelProvider(long? level) : IAttributeValueProvider
    {
        /// <summary>
        /// Keyed by attribute name; the counts show how often the resolver asked during
        /// evaluations.
        /// </summary>
        public Dictionary<string, int> Requests { get; } = [];

        public ValueTask<AttributeValueResult<T>> GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
        {
            // The call is counted before any early return or throw, so failing and empty lookups
            // are counted too.
            Requests[attribute.Name] = Requests.GetValueOrDefault(attribute.Name) + 1;
            if (attribute.Name != "level") return ValueTask.FromResult(AttributeValueResult<T>.CacheableEmpty);
            if (level == null) throw new InvalidOperationException("level store down");
            // The boxed long is cast to T, so this works only when the resolver asks for the
            // integer type that "level" is declared with.
            return ValueTask.FromResult(new AttributeValueResult<T>([(T)(object)level.Value], true, PolicyAttributeSensitivity.NonSensitive));
        }
    }

    /// <summary>
    /// Registers the given provider instance; without options the defaults apply.
    /// </summary>
    private static ServiceProvider Start(LevelProvider provider, Action<EnforcerOptions> options = null)
        => Harness.Start("pdp.root", options ?? (_ => { }), b => b.AddPolicyAttributeProvider(provider), Policy);

    /// <summary>
    /// Flattens every argument value of an obligation or advice into sorted strings, so assertions
    /// do not depend on value order.
    /// </summary>
    private static string[] Values(PolicyEvaluationAction action) => action.Arguments.SelectMany(a => a.GetValue<object>()).Select(v => v.ToString()).Order().ToArray();

    [Fact]
    public async Task RootPolicyDecidesWithItsObligationsAndAdviceEvaluated()
    {
        using var container = Start(new LevelProvider(3));

        // Level 3 from the provider makes "level > 2" hold, so admin permits and the obligation
        // and advice carry the evaluated values.
        var permit = await Decide(container, Request(("role", "admin")));
        Assert.Equal(PolicyOutcome.Permit, permit.Outcome);
        Assert.Equal(["3"], Values(Assert.Single(permit.Obligations, o => o.Name == "urn:audit")));
        Assert.Equal(["admin"], Values(Assert.Single(permit.Advice, a => a.Name == "urn:note")));
        Assert.Equal(PolicyOutcome.Deny, (await Decide(container, Request(("role", "user")))).Outcome);
        Assert.Equal(PolicyOutcome.NotApplicable, (await Decide(container, Request(("role", "guest")))).Outcome);
    }

    [Fact]
    public async Task RequestValuesMergeWithTheProvidersAndEachAttributeIsFetchedOncePerEvaluation()
    {
        var provider = new LevelProvider(3);
        using var container = Start(provider);

        // The request's level 1 and the provider's level 3 form one bag, so the obligation shows
        // both values. Role and level are used several times but are fetched once each.
        var first = await Decide(container, Request(("role", "admin"), ("level", 1L)));
        Assert.Equal(["1", "3"], Values(Assert.Single(first.Obligations)));
        Assert.Equal(1, provider.Requests["level"]);
        Assert.Equal(1, provider.Requests["role"]);

        // The count rises to 2, so fetched values are not reused across evaluations.
        await Decide(container, Request(("role", "admin")));
        Assert.Equal(2, provider.Requests["level"]);
    }

    [Theory]
    [InlineData(PolicyInformationPointFailureBehavior.Continue, PolicyOutcome.NotApplicable)]
    [InlineData(PolicyInformationPointFailureBehavior.FailFast, PolicyOutcome.Indeterminate)]
    public async Task FailingProviderIsSkippedOrMakesTheDecisionIndeterminateByTheFailureBehavior(PolicyInformationPointFailureBehavior behavior, PolicyOutcome outcome)
    {
        // The provider throws for level. Continue treats it as missing, so neither rule applies;
        // FailFast makes the decision Indeterminate.
        using var container = Start(new LevelProvider(null), o => o.PolicyInformationPointFailureBehavior = behavior);

        Assert.Equal(outcome, (await Decide(container, Request(("role", "admin")))).Outcome);
    }

    [Theory]
    [InlineData(PolicyAttributeSensitivity.PII, true)]
    [InlineData(PolicyAttributeSensitivity.NonSensitive, false)]
    public async Task DiagnosticLogShowsOnlyValuesNoMoreSensitiveThanTheLevel(PolicyAttributeSensitivity level, bool piiLogged)
    {
        // Decide passes a null logger, so this test evaluates through the enforcement point to
        // capture diagnostics in the testing logger.
        var log = new TestingLogger();
        using var container = Harness.Start("pdp.root", o => o.DiagnosticAttributeSensitivityLoggingLevel = level,
            b => b.AddPolicyAttributeProvider(new LevelProvider(3)).AddLoggerFactory(log), Policy);
        using var scope = container.CreateScope();

        await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate(Request(("role", "admin")));

        var diagnostics = log.LogMessages.Where(m => m.StartsWith("Trace: Attribute:")).ToArray();
        // The request's "admin" is logged only at the PII level, while the provider's NonSensitive
        // level 3 is logged at both levels.
        Assert.Equal(piiLogged, diagnostics.Any(m => m.Contains("admin")));
        Assert.Contains(diagnostics, m => m.Contains("level") && m.EndsWith(" 3"));
    }

    /// <summary>
    /// A PII value and a NonSensitive value for the same attribute meet in three ways: one from the
    /// provider and one from the request, both added to one request, or one request merged into
    /// another. In each case the non-sensitive "sales" must be hidden too.
    /// </summary>
    [Theory]
    [InlineData("provider")]
    [InlineData("add")]
    [InlineData("merge")]
    public async Task DiagnosticLogHidesValuesMergedWithMoreSensitiveOnes(string source)
    {
        var secret = new DynamicAttributeValueProvider();
        secret.AddString(Subject, "role", PolicyAttributeSensitivity.PII, "hr-secret");
        // For "add" the request is the secret provider itself, so "sales" joins the PII value on
        // the same attribute.
        var request = source == "add" ? secret : new DynamicAttributeValueProvider();
        request.AddString(Subject, "role", PolicyAttributeSensitivity.NonSensitive, "sales");
        if (source == "merge") request.Merge(secret);
        var log = new TestingLogger();
        using var container = Harness.Start("pdp.root", o => o.DiagnosticAttributeSensitivityLoggingLevel = PolicyAttributeSensitivity.NonSensitive,
            b => b.AddPolicyAttributeProvider(source == "provider" ? secret : new DynamicAttributeValueProvider()).AddLoggerFactory(log), Policy);
        using var scope = container.CreateScope();

        await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate(request);

        Assert.DoesNotContain(log.LogMessages, m => m.Contains("sales"));
    }
}
