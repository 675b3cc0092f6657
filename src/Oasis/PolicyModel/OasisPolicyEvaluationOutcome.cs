/*
 * Evaluation outcomes, including IndeterminateDeny and IndeterminatePermit besides plain
 * Indeterminate.
 */
namespace Cydetra.Enforcer.Oasis.PolicyModel;

public enum OasisPolicyEvaluationOutcome
{
    Permit,
    Deny,
    Indeterminate,
    IndeterminateDeny,
    IndeterminatePermit,
    NotApplicable,
}
