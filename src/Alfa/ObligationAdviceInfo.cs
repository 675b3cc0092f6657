/*
 * Base record for an obligation or advice. It carries the identifier text, the effect that
 * triggers it, and a function that computes attribute values asynchronously for each evaluation
 * context. Subclasses decide how ApplyTo registers it on a policy builder.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    internal abstract class ObligationAdviceInfo
    {
        public string Text { get; }
        public PolicyRuleEffect WhenToApply { get; }
        /// <summary>
        /// Only stored; it is run later by whoever receives it through ApplyTo, once per evaluation
        /// context.
        /// </summary>
        public Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> Arguments { get; }

        public ObligationAdviceInfo(string text, PolicyRuleEffect whenToApply, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments)
        {
            Text = text;
            Arguments = arguments;
            WhenToApply = whenToApply;
        }

        public abstract void ApplyTo(IPolicyBuilder ruleBuilder);
    }
}
