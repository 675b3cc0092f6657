/*
 * Holds an advice's text, the effect it applies under and an async delegate that yields its
 * argument values, and registers them as advice on a policy builder when applied.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

class AdviceInfo : ObligationAdviceInfo
{
    public AdviceInfo(string text, PolicyRuleEffect whenToApply, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments) :
        base(text, whenToApply, arguments)
    {
    }

    public override void ApplyTo(IPolicyBuilder ruleBuilder)
    {
        // A null builder fails here with ArgumentNullException instead of a NullReferenceException
        // at the AddAdvice call.
        if (ruleBuilder is null)
            throw new ArgumentNullException(nameof(ruleBuilder));

        ruleBuilder.AddAdvice(WhenToApply, Text, Arguments);
    }
}
