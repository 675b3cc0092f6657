namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// A policy or policy set that evaluates to an OASIS policy result.
/// </summary>
internal interface IOasisAuthorizationPolicy : IOasisEvaluable<OasisPolicyEvaluationResult>
{
}
