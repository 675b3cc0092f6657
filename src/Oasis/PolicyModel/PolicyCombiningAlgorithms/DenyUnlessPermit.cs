/*
 * Returns Permit as soon as any outcome is Permit and stops reading there. Every other outcome,
 * including Indeterminate, and an empty stream give Deny.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

class DenyUnlessPermit : CombineOutcomesAdviceAndObligations
{
    public override string DisplayName { get; } = "denyUnlessPermit";

    protected override async Task<OasisPolicyEvaluationOutcome> ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes)
    {
        await foreach (var outcome in outcomes.ConfigureAwait(false))
        {
            if (outcome == OasisPolicyEvaluationOutcome.Permit)
                return outcome;
        }

        return OasisPolicyEvaluationOutcome.Deny;
    }
}
