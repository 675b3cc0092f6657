namespace Cydetra.Enforcer.PolicyModels;

/// <summary>
///     Function argument type, used to specify what type of argument is being referenced.
/// </summary>
public enum FunctionArgumentType
{
    /// <summary>
    ///     A value argument type is being referenced.
    /// </summary>
    Value,

    /// <summary>
    ///     A bag of items argument type is being referenced.
    /// </summary>
    BagOf
}
