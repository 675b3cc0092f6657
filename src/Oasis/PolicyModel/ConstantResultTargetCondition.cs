/*
 * Target condition that returns the result given at construction. It is unnamed, so the cache is
 * never consulted, and Result lets internal code read the fixed value without evaluating.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class ConstantResultTargetCondition : CacheableEvaluable<PolicyConditionResult>, ITargetCondition
    {
        private readonly PolicyConditionResult result;
        internal PolicyConditionResult Result => result;

        public ConstantResultTargetCondition(PolicyConditionResult result)
            : base(null) // noop so name is null
        {
            this.result = result;
        }

        protected override Task<PolicyConditionResult> EvaluateOnCacheMiss(PolicyEvaluationContext context, 
            CancellationToken ct)
        {
            return Task.FromResult(this.result);
        }
    }
}
