/*
 * Condition whose result comes from a caller-supplied asynchronous delegate that receives the
 * evaluation context and the cancellation token. When a name is given, the base class caches the
 * first result in the context, so later evaluations in that context reuse it instead of calling
 * the delegate again. Without a name, the delegate runs on every evaluation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class DelegateCondition : CacheableEvaluable<bool>, ICondition
    {
        private readonly Func<PolicyEvaluationContext, CancellationToken, Task<bool>> conditionDelegate;

        /// <summary>
        /// A condition representing an unnamed condition delegate
        /// </summary>
        public DelegateCondition(Func<PolicyEvaluationContext, CancellationToken, Task<bool>> conditionDelegate)
            : this(conditionDelegate, null)
        {
            
        }

        /// <summary>
        /// A condition representing a named condition delegate
        /// </summary>
        public DelegateCondition(Func<PolicyEvaluationContext, CancellationToken, Task<bool>> conditionDelegate, string name) 
            : base(name)
        {
            this.conditionDelegate = conditionDelegate;
        }

        protected override Task<bool> EvaluateOnCacheMiss(PolicyEvaluationContext context, 
            CancellationToken ct)
        {
            return this.conditionDelegate(context, ct);
        }
    }
}
