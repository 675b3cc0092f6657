/*
 * Registers itself on a rule builder as an obligation, passing its text, its effect and its
 * argument function unchanged. A null builder throws ArgumentNullException.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    internal class ObligationInfo : ObligationAdviceInfo
    {
        public ObligationInfo(string text, PolicyRuleEffect whenToApply, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments)
            : base(text, whenToApply, arguments)
        {

        }

        public override void ApplyTo(IPolicyBuilder ruleBuilder)
        {
            if (ruleBuilder == null)
            {
                throw new ArgumentNullException(nameof(ruleBuilder));
            }

            // The argument function is handed over without being invoked, so attribute values are
            // only computed when the builder's policy is evaluated.
            ruleBuilder.AddObligation(this.WhenToApply, this.Text, this.Arguments);
        }
    }
}
