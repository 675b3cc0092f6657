using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// Rule condition returning a fixed result; being unnamed, it is never cached.
    /// </summary>
    internal class ConstantResultRuleCondition : CacheableEvaluable<RuleConditionResult>, IRuleCondition
    {
        private readonly RuleConditionResult result;

        /// <summary>
        /// The result returned by this rule condition - there is only one constant;
        /// </summary>
        /// <param name="result"></param>
        public ConstantResultRuleCondition(RuleConditionResult result)
            : base(null) // noop so name is null
        {
            this.result = result;
        }

        /// <summary>
        /// Returns the stored result without using the context.
        /// </summary>
        protected override Task<RuleConditionResult> EvaluateOnCacheMiss(
            PolicyEvaluationContext context, CancellationToken ct)
        {
            return Task.FromResult(this.result);
        }
    }
}
