namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
///     The outcome of a policy rule evaluation.
/// </summary>
public enum PolicyRuleEffect
{
    /// <summary>
    ///     Policy evaluation is permitted
    /// </summary>
    Permit,

    /// <summary>
    ///     Policy evaluation is denied
    /// </summary>
    Deny,
}
