namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// The condition of a rule.
/// </summary>
internal interface IRuleCondition : IOasisEvaluable<RuleConditionResult>
{
}
