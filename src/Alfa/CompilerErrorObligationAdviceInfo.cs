/*
 * Stands in for an obligation or advice that could not be resolved at compile time: its name is
 * "<>" plus a fresh GUID, and its action throws AlfaCompilerException when it runs.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Oasis.PolicyModel;
using System;
using System.Threading;

namespace Cydetra.Enforcer.Alfa;

class CompilerErrorObligationAdviceInfo : ObligationAdviceInfo
{
    public CompilerErrorObligationAdviceInfo(PolicyRuleEffect applyWhen)
        : base($"<>{Guid.NewGuid():N}",
            applyWhen,
            (PolicyEvaluationContext context, CancellationToken token) =>
                throw new AlfaCompilerException("Obligation or advice could not be resolved at compile time"))
    {
    }

    public override void ApplyTo(IPolicyBuilder ruleBuilder)
    {
        if (ruleBuilder == null) throw new ArgumentNullException(nameof(ruleBuilder));

        // It is added under both effects regardless of applyWhen, so the failure surfaces whatever
        // decision is reached.
        ruleBuilder.AddObligation(PolicyRuleEffect.Permit, Text, this.Arguments);
        ruleBuilder.AddObligation(PolicyRuleEffect.Deny, Text, this.Arguments);
    }
}
