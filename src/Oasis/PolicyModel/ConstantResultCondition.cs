using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// Condition that always returns the stored value; cached in the context when named.
    /// </summary>
    internal class ConstantResultCondition : CacheableEvaluable<bool>, ICondition
    {
        private bool result;

        /// <summary>
        /// Unnamed condition wrapping the result.
        /// </summary>
        /// <param name="result">Result value returned when the condition is evaluated.</param>
        public ConstantResultCondition(bool result)
            : this(result, null)
        {
        }

        /// <summary>
        /// Named condition wrapping the result.
        /// </summary>
        /// <param name="result">Result value returned when the condition is evaluated.</param>
        /// <param name="name">Name of the condition, used for caching when present.</param>
        public ConstantResultCondition(bool result, string name)
            : base(name)
        {
            this.result = result;
        }

        protected override Task<bool> EvaluateOnCacheMiss(PolicyEvaluationContext context, CancellationToken ct)
        {
            return Task.FromResult(this.result);
        }
    }
}
