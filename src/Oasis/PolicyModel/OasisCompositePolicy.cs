/*
 * Evaluates a policy or policy set by checking its target, then passing a stream of child outcomes
 * to the combining strategy together with this element's obligations and advice. An unmatched
 * target returns NotApplicable without consulting the strategy. An indeterminate target gives the
 * strategy one Indeterminate outcome in place of the children. A matched target evaluates children
 * in array order, each one only when the strategy pulls the next item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// A top level policy class that represents an Oasis policy or policy set.
    /// </summary>
    internal class OasisCompositePolicy : OasisPolicyElement
    {
        /// <summary>
        /// One shared single-item stream stands in for the children when the target is
        /// indeterminate, and it can be enumerated again on every call.
        /// </summary>
        private static readonly IAsyncEnumerable<OasisPolicyEvaluationResult> TargetMatchIndeterminateOutcome =
            new[] { new OasisPolicyEvaluationResult(OasisPolicyEvaluationOutcome.Indeterminate) }.ToAsyncEnumerable();

        private readonly PolicyElementType type;
        private readonly IOasisAuthorizationPolicy[] children;
        private readonly IOasisPolicyCombineStrategy combineStrategy;

        public OasisCompositePolicy(PolicyElementType type, string name, IOasisAuthorizationPolicy[] children,
            IOasisPolicyCombineStrategy combineStrategy) : base(name)
        {
            this.type = type;
            this.children = children ?? throw new ArgumentNullException(nameof(children));
            this.combineStrategy = combineStrategy ?? throw new ArgumentNullException(nameof(combineStrategy));
        }

        public override PolicyElementType PolicyElementType => type;

        protected override async Task<OasisPolicyEvaluationResult> InternalEvaluate(
            PolicyConditionResult targetMatch, PolicyEvaluationContext context, CancellationToken ct)
        {
            if (targetMatch == PolicyConditionResult.NoMatch)
            {
                context.Logger.LogDiagnostic($"Skipped policy '{Name}', the target clause did not match.");
                return OasisPolicyEvaluationResult.NotApplicable;
            }

            var childEvaluationResults = targetMatch != PolicyConditionResult.Matched ?
                                            TargetMatchIndeterminateOutcome :
                                            EvaluateChildPolicies(context, ct);

            return await combineStrategy.Combine(childEvaluationResults, Obligations, Advice, context.Logger).ConfigureAwait(false);
        }

        private async IAsyncEnumerable<OasisPolicyEvaluationResult> EvaluateChildPolicies(
            PolicyEvaluationContext context, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken ct)
        {
            foreach (var child in children)
            {
                // Each child is awaited only when the strategy asks for the next result, so a
                // strategy that stops early leaves the later children unevaluated.
                yield return await child.Evaluate(context, ct).ConfigureAwait(false);
            }
        }
    }
}
