using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

class OnlyOneApplicable : CombineOutcomesAdviceAndObligations
{
    public override string DisplayName { get; } = "onlyOneApplicable";

    /// <summary>
    /// Returns the only applicable outcome; an Indeterminate outcome or a second applicable outcome
    /// short-circuits to Indeterminate, and an empty or all-NotApplicable input gives NotApplicable.
    /// </summary>
    protected override async Task<OasisPolicyEvaluationOutcome> ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes)
    {
        OasisPolicyEvaluationOutcome? selected = null;
        await foreach (var outcome in outcomes.ConfigureAwait(false))
        {
            if (outcome == OasisPolicyEvaluationOutcome.NotApplicable)
                continue;
            if (outcome == OasisPolicyEvaluationOutcome.Indeterminate || selected != null)
                return OasisPolicyEvaluationOutcome.Indeterminate;
            selected = outcome;
        }

        return selected ?? OasisPolicyEvaluationOutcome.NotApplicable;
    }
}
