/*
 * Returns Deny as soon as any outcome is Deny. All other outcomes, including Indeterminate and
 * NotApplicable, and an empty stream give Permit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

class PermitUnlessDeny : CombineOutcomesAdviceAndObligations
{
    public override string DisplayName { get; } = "permitUnlessDeny";

    protected override async Task<OasisPolicyEvaluationOutcome> ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes)
    {
        await foreach (var outcome in outcomes.ConfigureAwait(false))
        {
            if (outcome == OasisPolicyEvaluationOutcome.Deny)
                return outcome;
        }
        return OasisPolicyEvaluationOutcome.Permit;
    }

    /// <summary>
    /// Applies the same rule to full results. The first Deny result is returned as the same object,
    /// so whatever else it holds is kept. Without a Deny, a new result is built that carries only
    /// the Permit outcome.
    /// </summary>
    public async Task<OasisPolicyEvaluationResult> Combine(IAsyncEnumerable<OasisPolicyEvaluationResult> toCombine)
    {
        await foreach (var result in toCombine.ConfigureAwait(false))
        {
            if (result.Outcome == OasisPolicyEvaluationOutcome.Deny)
                return result;
        }
        return new(OasisPolicyEvaluationOutcome.Permit);
    }
}
