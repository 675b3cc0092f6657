namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// The target of a rule, policy or policy set.
/// </summary>
internal interface ITargetCondition : IOasisEvaluable<PolicyConditionResult>
{
}
