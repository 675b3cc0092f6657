namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// A boolean condition.
/// </summary>
internal interface ICondition : IOasisEvaluable<bool>
{
}
