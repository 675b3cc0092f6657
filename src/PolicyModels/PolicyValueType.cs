namespace Cydetra.Enforcer.PolicyModels;

/// <summary>
///     Represents a valid policy data type.
/// </summary>
public enum PolicyValueType
{
    /// <summary>
    ///     String data type.
    /// </summary>
    String,

    /// <summary>
    ///     Integer data type.
    /// </summary>
    Integer,

    /// <summary>
    ///     Double data type.
    /// </summary>
    Double,

    /// <summary>
    ///     Boolean data type.
    /// </summary>
    Boolean,

    /// <summary>
    ///     DateTime data type.
    /// </summary>
    DateTime,

    /// <summary>
    ///     Time data type.
    /// </summary>
    Time,

    /// <summary>
    ///     Date data type.
    /// </summary>
    Date,

    /// <summary>
    ///     Duration data type.
    /// </summary>
    Duration,

    /// <summary>
    ///     Structured data type.
    /// </summary>
    Structured,

    /// <summary>
    ///     Money data type.
    /// </summary>
    Money,
}
