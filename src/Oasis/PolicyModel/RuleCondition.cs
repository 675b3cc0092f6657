/*
 * Adapts a boolean condition into a rule condition result, mapping true to True and false to
 * False. Any exception from the wrapped condition, including cancellation, becomes Indeterminate
 * instead of propagating. The adapter is unnamed, so any caching is left to the wrapped condition.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class RuleCondition : CacheableEvaluable<RuleConditionResult>, IRuleCondition
    {
        private readonly ICondition condition;

        public RuleCondition(ICondition condition)
             : base(null) // noop so name is null
        {
            this.condition = condition ?? throw new ArgumentNullException(nameof(condition));
        }

        protected override async Task<RuleConditionResult> EvaluateOnCacheMiss(
            PolicyEvaluationContext context, CancellationToken ct)
        {
            try
            {
                return await this.condition.Evaluate(context, ct).ConfigureAwait(false) 
                    ? RuleConditionResult.True 
                    : RuleConditionResult.False;
            }
            catch (Exception)
            {
                return RuleConditionResult.Indeterminate;
            }
        }
    }
}
