/*
 * Returns the first outcome in stream order that is not NotApplicable, and reads nothing after it,
 * so an Indeterminate is returned as is. An empty or all-NotApplicable stream gives NotApplicable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

class FirstApplicable : CombineOutcomesAdviceAndObligations
{
    public override string DisplayName { get; } = "firstApplicable";

    protected override async Task<OasisPolicyEvaluationOutcome> ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes)
    {
        await foreach (var outcome in outcomes.ConfigureAwait(false))
        {
            if (outcome != OasisPolicyEvaluationOutcome.NotApplicable)
                return outcome;
        }

        return OasisPolicyEvaluationOutcome.NotApplicable;
    }
}
