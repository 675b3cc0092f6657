namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
///     The evaluation result of a rule condition.
/// </summary>
public enum RuleConditionResult
{
    /// <summary>
    ///    Rule condition evaluated to true.
    /// </summary>
    True,
    /// <summary>
    ///   Rule condition evaluated to false.
    /// </summary>
    False,
    /// <summary>
    ///    Rule condition evaluated to indeterminate.
    /// </summary>
    Indeterminate
}
