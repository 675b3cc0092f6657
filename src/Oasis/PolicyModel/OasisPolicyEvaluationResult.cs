using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// Outcome of evaluating one policy element, carrying the obligation and advice callbacks that
    /// apply to it.
    /// </summary>
    internal class OasisPolicyEvaluationResult
    {
        /// <summary>
        /// Shared instances with no actions; they are never given obligations or advice, so reuse
        /// across evaluations is sound.
        /// </summary>
        public static readonly OasisPolicyEvaluationResult Indeterminate =
            new OasisPolicyEvaluationResult(OasisPolicyEvaluationOutcome.Indeterminate);

        public static readonly OasisPolicyEvaluationResult NotApplicable =
            new OasisPolicyEvaluationResult(OasisPolicyEvaluationOutcome.NotApplicable);

        /// <summary>
        /// One empty sequence shared by all results built without actions. A property, not a field:
        /// the static results above are built first and would otherwise get null.
        /// </summary>
        private static IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> NoPolicyEvaluationActions =>
            Enumerable.Empty<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>>();

        public OasisPolicyEvaluationOutcome Outcome { get; }

        public OasisPolicyEvaluationResult(OasisPolicyEvaluationOutcome evaluationResult)
            : this(evaluationResult, NoPolicyEvaluationActions, NoPolicyEvaluationActions)
        {
        }

        public OasisPolicyEvaluationResult(OasisPolicyEvaluationOutcome evaluationResult,
                                           IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> obligations,
                                           IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> advice)
        {
            Outcome = evaluationResult;
            Obligations = obligations;
            Advice = advice;
        }

        public IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> Obligations { get; }
        public IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> Advice { get; }
    }
}
