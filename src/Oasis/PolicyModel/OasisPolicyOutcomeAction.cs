/*
 * Pairs an outcome with an action to run when an element's evaluation ends in exactly that
 * outcome; GetMatchingOutcomeActions selects actions by comparing MatchingOutcome for equality.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class OasisPolicyOutcomeAction
    {
        public OasisPolicyOutcomeAction(OasisPolicyEvaluationOutcome matchingOutcome,
                                        Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>> action)
        {
            MatchingOutcome = matchingOutcome;
            // The action is stored without a null check.
            Action = action;
        }

        public OasisPolicyEvaluationOutcome MatchingOutcome { get; }
        public Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>> Action { get; }
    }
}
