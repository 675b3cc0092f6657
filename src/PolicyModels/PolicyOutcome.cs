namespace Cydetra.Enforcer.PolicyModels;

/// <summary>
///     Represents a combine outcome, deny, permit, not applicable, or indeterminate.
/// </summary>
public enum PolicyOutcome
{
    /// <summary>
    ///    Permit outcome
    /// </summary>
    Permit = 1,

    /// <summary>
    ///     Deny outcome
    /// </summary>
    Deny = 2,

    /// <summary>
    ///     Indeterminate outcome
    /// </summary>
    Indeterminate = 4,

    /// <summary>
    ///     Not applicable outcome
    /// </summary>
    NotApplicable = 8
}
