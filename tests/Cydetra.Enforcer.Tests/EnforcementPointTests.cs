/*
 * Tests the enforcement point, which takes the decision and then runs outcome action handlers for
 * its obligations and advice. Handlers come from registration, from a factory, or from the call
 * itself, and a per-call handler takes precedence. An obligation that has no handler, whose
 * handler fails, or whose parameters cannot be filled turns the decision Indeterminate, and the
 * configured bias settles it. Advice without a working handler is returned as unresolved but never
 * changes the outcome.
 */
using Cydetra.Enforcer.PEP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class EnforcementPointTests
{
    /// <summary>
    /// Both rules attach the same obligation and advice, so enforcement matters for permit and for
    /// deny alike.
    /// </summary>
    private const string Policy = """
        namespace pep {
            attribute role { category = subjectCat id = "role" type = string }
            attribute level { category = subjectCat id = "level" type = integer }
            obligation Audit = "urn:pep:audit"
            advice Note = "urn:pep:note"
            policy root {
                apply firstApplicable
                rule {
                    permit
                    condition role == "admin"
                    on permit {
                        obligation Audit { level = level }
                        advice Note { role = role }
                    }
                }
                rule {
                    deny
                    on deny {
                        obligation Audit { level = level }
                        advice Note { role = role }
                    }
                }
            }
        }
        """;

    private class AuditParameters
    {
        /// <summary>
        /// MustBePresent lets the "unexecutable" case fail the Audit obligation simply by leaving
        /// level out of the request.
        /// </summary>
        [PolicyAttribute(Subject, "level", MustBePresent = true)]
        public long Level { get; set; }
    }

    private class NoteParameters
    {
        [PolicyAttribute(Subject, "role")]
        public string Role { get; set; }
    }

    private class Audit : OutcomeActionHandler<AuditParameters>
    {
        /// <summary>
        /// Static and shared by every Audit instance and test, so assertions use Contains instead
        /// of exact contents.
        /// </summary>
        public static List<long> Levels { get; } = [];

        public override string Name => "urn:pep:audit";

        public bool Fails { get; init; }

        protected override Task Execute(AuditParameters parameters, IEnforcerLogger evaluationLogger)
        {
            if (Fails) throw new InvalidOperationException("audit store down");
            Levels.Add(parameters.Level);
            return Task.CompletedTask;
        }
    }

    private class Note : OutcomeActionHandler<NoteParameters>
    {
        public override string Name => "urn:pep:note";

        public bool Fails { get; init; }

        protected override Task Execute(NoteParameters parameters, IEnforcerLogger evaluationLogger)
            => Fails ? throw new InvalidOperationException("note store down") : Task.CompletedTask;
    }

    /// <summary>
    /// Counts Create calls so a test can see how many handlers the factory made.
    /// </summary>
    private class AuditFactory : OutcomeActionHandlerFactory
    {
        public int Created { get; private set; }

        public override string Name => "urn:pep:audit";

        public override OutcomeActionHandler Create() { Created++; return new Audit(); }
    }

    /// <summary>
    /// A new scope per call; the given handlers apply to this evaluation only.
    /// </summary>
    private static async Task<PolicyEvaluationOutcome> Enforce(ServiceProvider container, DynamicAttributeValueProvider request, params OutcomeActionHandler[] handlers)
    {
        using var scope = container.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate(request, handlers);
    }

    [Fact]
    public async Task RegisteredHandlerDischargesTheObligationAndUnhandledAdviceComesBack()
    {
        using var container = Start("pep.root", b => b.AddOutcomeActionHandler<Audit>(), Policy);
        using var scope = container.CreateScope();

        // Audit discharges the obligation and records 4711; no Note handler exists, so the advice
        // comes back typed through NoteParameters.
        var outcome = await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate(Request(("role", "admin"), ("level", 4711L)));

        Assert.Equal(PolicyOutcome.Permit, outcome.Outcome);
        Assert.Contains(4711L, Audit.Levels);
        Assert.Equal("admin", outcome.UnresolvedAdvice.Single<NoteParameters>("urn:pep:note").Role);
    }

    /// <summary>
    /// Each row is role, Audit handler state, bias and expected outcome. For example, admin with a
    /// failing handler and Deny bias: the permit's obligation fails, the decision becomes
    /// Indeterminate, and the bias yields Deny. User with Permit bias turns a failed deny into
    /// Permit.
    /// </summary>
    public static TheoryData<string, string, PepBias, PolicyOutcome> Unmet => new()
    {
        { "admin", "missing", PepBias.Deny, PolicyOutcome.Deny },
        { "admin", "failing", PepBias.Deny, PolicyOutcome.Deny },
        { "admin", "unexecutable", PepBias.Deny, PolicyOutcome.Deny },
        { "admin", "missing", PepBias.Permit, PolicyOutcome.Permit },
        { "user", "failing", PepBias.Deny, PolicyOutcome.Deny },
        { "user", "failing", PepBias.Permit, PolicyOutcome.Permit },
        { "user", "unexecutable", PepBias.Permit, PolicyOutcome.Permit },
    };

    [Theory]
    [MemberData(nameof(Unmet))]
    public async Task UnmetObligationMakesTheDecisionIndeterminateWhichTheBiasSettles(string role, string handler, PepBias bias, PolicyOutcome expected)
    {
        using var container = Start("pep.root", b =>
        {
            b.AddPolicyEnforcementPoint(o => o.Bias = bias);
            // "failing" registers a throwing handler, "unexecutable" a working one that lacks its
            // level, and "missing" none.
            if (handler != "missing") b.Services.AddSingleton<OutcomeActionHandler>(new Audit { Fails = handler == "failing" });
        }, Policy);

        var outcome = await Enforce(container, handler == "unexecutable" ? Request(("role", role)) : Request(("role", role), ("level", 1L)));

        Assert.Equal(expected, outcome.Outcome);
        // No Note handler is registered, yet advice is empty in every row, so an unmet obligation
        // leaves no advice behind.
        Assert.Empty(outcome.UnresolvedAdvice);
    }

    [Fact]
    public async Task PerCallHandlerWinsOverTheRegisteredOneAndAFactoryMakesAHandlerEachTime()
    {
        using var registered = Start("pep.root", b => b.Services.AddSingleton<OutcomeActionHandler>(new Audit { Fails = true }), Policy);
        // The registered Audit always throws, so Permit and the recorded 7 come only from the
        // per-call handler.
        Assert.Equal(PolicyOutcome.Permit, (await Enforce(registered, Request(("role", "admin"), ("level", 7L)), new Audit())).Outcome);
        Assert.Contains(7L, Audit.Levels);

        var factory = new AuditFactory();
        using var made = Start("pep.root", b => b.AddOutcomeActionHandlerFactory(factory), Policy);
        Assert.Equal(PolicyOutcome.Permit, (await Enforce(made, Request(("role", "admin"), ("level", 8L)))).Outcome);
        Assert.Equal(PolicyOutcome.Deny, (await Enforce(made, Request(("role", "user"), ("level", 9L)))).Outcome);
        // Two evaluations each carry the Audit obligation, one on permit and one on deny, and each
        // gets a new handler.
        Assert.Equal(2, factory.Created);
        Assert.Contains(9L, Audit.Levels);
    }

    [Fact]
    public async Task AdviceHandlerRemovesItsAdviceButAFailingOneLeavesItAndTheOutcome()
    {
        using var container = Start("pep.root", b => b.AddOutcomeActionHandler<Audit>().Services.AddSingleton<OutcomeActionHandler>(new Note { Fails = true }), Policy);

        // The failing Note leaves its advice unresolved, but the outcome stays Permit, unlike a
        // failing obligation.
        var failed = await Enforce(container, Request(("role", "admin"), ("level", 1L)));
        Assert.Equal(PolicyOutcome.Permit, failed.Outcome);
        Assert.Equal("admin", failed.UnresolvedAdvice.Single<NoteParameters>("urn:pep:note").Role);

        // A working per-call Note removes the advice from the unresolved set.
        var handled = await Enforce(container, Request(("role", "admin"), ("level", 1L)), new Note());
        Assert.Equal(PolicyOutcome.Permit, handled.Outcome);
        Assert.Empty(handled.UnresolvedAdvice);
    }
}
