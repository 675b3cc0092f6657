namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
///     The evaluation result of a policy condition.
/// </summary>
public enum PolicyConditionResult
{
    /// <summary>
    ///    Constant representing a policy condition match.
    /// </summary>
    Matched,
    /// <summary>
    ///     Constant representing a policy condition failure.
    /// </summary>
    NoMatch,
    /// <summary>
    ///    Constant representing a policy condition that cannot be evaluated.
    /// </summary>
    Indeterminate
}
