namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// A policy rule; composite builders hold it among their child policies.
/// </summary>
internal interface IPolicyRule : IOasisAuthorizationPolicy
{
}
