/*
 * Target condition that returns whatever its delegate produces for the context and cancellation
 * token. It is always unnamed, so the delegate runs on every evaluation, and any exception it
 * throws reaches the caller rather than becoming Indeterminate as it does in TargetCondition.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class DelegateTargetCondition : CacheableEvaluable<PolicyConditionResult>, ITargetCondition
    {
        private readonly Func<PolicyEvaluationContext, CancellationToken, Task< PolicyConditionResult >> 
            conditionDelegate;

        public DelegateTargetCondition(Func<PolicyEvaluationContext, CancellationToken, Task<PolicyConditionResult>> conditionDelegate)
            : base(null) // noop so name is null
        {
            this.conditionDelegate = conditionDelegate;
        }

        protected override Task<PolicyConditionResult> EvaluateOnCacheMiss(PolicyEvaluationContext context, 
            CancellationToken ct)
        {
            return conditionDelegate(context, ct);
        }
    }
}
