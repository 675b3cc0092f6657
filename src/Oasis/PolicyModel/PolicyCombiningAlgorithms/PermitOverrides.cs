/*
 * Combines child outcomes so that a Permit wins. The stream is read until the first Permit, which
 * is returned at once without consuming the rest; otherwise the collected outcomes are ranked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

class PermitOverrides : CombineOutcomesAdviceAndObligations
{
    public override string DisplayName { get; } = "permitOverrides";

    protected override async Task<OasisPolicyEvaluationOutcome> ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes)
    {
        var results = new List<OasisPolicyEvaluationOutcome>();
        await foreach (var outcome in outcomes.ConfigureAwait(false))
        {
            if (outcome == OasisPolicyEvaluationOutcome.Permit)
                return outcome;
            results.Add(outcome);
        }

        // An empty stream gives NotApplicable.
        if (results.Count <= 0)
        {
            return OasisPolicyEvaluationOutcome.NotApplicable;
        }

        if (results.Any(r => r == OasisPolicyEvaluationOutcome.Indeterminate))
            return OasisPolicyEvaluationOutcome.Indeterminate;

        // A possible permit mixed with a deny, or with a possible deny, cannot be settled, so the
        // result is Indeterminate. For example, [IndeterminatePermit, Deny] gives Indeterminate.
        if (results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminatePermit))
        {
            if (results.Any(r => r == OasisPolicyEvaluationOutcome.Deny) || results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminateDeny))
                return OasisPolicyEvaluationOutcome.Indeterminate;
        }

        // From here the precedence is IndeterminatePermit, then Deny, then IndeterminateDeny, then
        // NotApplicable. For example, [NotApplicable, Deny] gives Deny.
        if (results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminatePermit))
            return OasisPolicyEvaluationOutcome.IndeterminatePermit;

        if (results.Any(r => r == OasisPolicyEvaluationOutcome.Deny))
            return OasisPolicyEvaluationOutcome.Deny;

        if (results.Any(r => r == OasisPolicyEvaluationOutcome.IndeterminateDeny))
            return OasisPolicyEvaluationOutcome.IndeterminateDeny;

        return OasisPolicyEvaluationOutcome.NotApplicable;
    }
}
