/*
 * Outcome of evaluating a policy together with its obligation and advice actions.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.PolicyModels
{
    public class PolicyEvaluationResult
    {
        /// <summary>
        /// Outcome alone, with empty obligation and advice sequences.
        /// </summary>
        public PolicyEvaluationResult(PolicyOutcome outcome) :
            this(outcome, Enumerable.Empty<PolicyEvaluationAction>(), Enumerable.Empty<PolicyEvaluationAction>())
        {
        }

        public PolicyEvaluationResult(PolicyOutcome outcome, IEnumerable<PolicyEvaluationAction> obligations, IEnumerable<PolicyEvaluationAction> advice)
        {
            // The sequences are stored as passed, not copied, so a lazy query is enumerated again
            // on each read.
            Outcome = outcome;
            Obligations = obligations;
            Advice = advice;
        }

        public PolicyOutcome Outcome { get; }

        public IEnumerable<PolicyEvaluationAction> Obligations { get; }

        public IEnumerable<PolicyEvaluationAction> Advice { get; }
    }
}
