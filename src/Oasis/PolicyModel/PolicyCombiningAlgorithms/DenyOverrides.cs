/*
 * Combines child outcomes so that a Deny wins. The stream is read until the first Deny, which is
 * returned at once without consuming the rest; otherwise the collected outcomes are ranked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

class DenyOverrides : CombineOutcomesAdviceAndObligations
{
    public override string DisplayName { get; } = "denyOverrides";

    protected override async Task<OasisPolicyEvaluationOutcome> ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes)
    {
        var results = new List<OasisPolicyEvaluationOutcome>();
        await foreach (var outcome in outcomes.ConfigureAwait(false))
        {
            if (outcome == OasisPolicyEvaluationOutcome.Deny)
                return outcome;
            results.Add(outcome);
        }

        // An empty stream gives NotApplicable.
        if (results.Count <= 0)
            return OasisPolicyEvaluationOutcome.NotApplicable;

        if (results.Any(r => r == OasisPolicyEvaluationOutcome.Indeterminate))
            return OasisPolicyEvaluationOutcome.Indeterminate;

        // A possible deny mixed with a permit, or with a possible permit, cannot be settled, so
        // the result is Indeterminate. For example, [IndeterminateDeny, Permit] gives
        // Indeterminate.
        if (results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminateDeny))
        {
            if (results.Any(r => r == OasisPolicyEvaluationOutcome.Permit) || results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminatePermit))
                return OasisPolicyEvaluationOutcome.Indeterminate;
        }

        // From here the precedence is IndeterminateDeny, then Permit, then IndeterminatePermit,
        // then NotApplicable. For example, [NotApplicable, Permit] gives Permit.
        if (results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminateDeny))
            return OasisPolicyEvaluationOutcome.IndeterminateDeny;

        if (results.Any(r => r == OasisPolicyEvaluationOutcome.Permit))
            return OasisPolicyEvaluationOutcome.Permit;

        if (results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminatePermit))
            return OasisPolicyEvaluationOutcome.IndeterminatePermit;

        return OasisPolicyEvaluationOutcome.NotApplicable;
    }
}
