namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// A policy rule that evaluates to an OASIS policy result.
/// </summary>
internal interface IPolicyRule : IOasisEvaluable<OasisPolicyEvaluationResult>
{
}
