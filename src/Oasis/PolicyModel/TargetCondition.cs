/*
 * Adapts a boolean condition into a target result, mapping true to Matched and false to NoMatch.
 * Any exception from the wrapped condition, including cancellation, becomes Indeterminate instead
 * of propagating. The adapter is unnamed, so any caching is left to the wrapped condition.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class TargetCondition : CacheableEvaluable<PolicyConditionResult>, ITargetCondition
    {
        private readonly ICondition condition;

        public TargetCondition(ICondition condition)
             : base(null) // noop so name is null
        {
            this.condition = condition ?? throw new ArgumentNullException(nameof(condition));
        }

        protected override async Task<PolicyConditionResult> EvaluateOnCacheMiss(PolicyEvaluationContext context, CancellationToken ct)
        {
            try
            {
                return await this.condition.Evaluate(context, ct).ConfigureAwait(false) 
                    ? PolicyConditionResult.Matched 
                    : PolicyConditionResult.NoMatch;
            }
            catch (Exception)
            {
                return PolicyConditionResult.Indeterminate;
            }
        }
    }
}
