namespace Cydetra.Enforcer.PolicyModels;

/// <summary>
///     Quantity of values to expect from the attribute bag.
/// </summary>
public enum FunctionArgumentQuantity
{
    /// <summary>
    ///     Only one value is expected.
    /// </summary>
    Single,

    /// <summary>
    ///     Multiple values are expected.
    /// </summary>
    Multiple
}
