namespace Cydetra.Enforcer.PDP;

/// <summary>
///     The sensitivity of an attribute value.
/// </summary>
public enum PolicyAttributeSensitivity
{
    /// <summary>
    ///     The attribute value contains personally identifiable information (PII) which should be redacted
    ///     prior to telemetry being collected.
    /// </summary>
    PII,

    /// <summary>
    ///     The attribute value contains sensitive information which should be redacted prior to
    ///     telemetry being collected.
    /// </summary>
    Sensitive,

    /// <summary>
    ///     The attribute value contains non-sensitive information which is allowed to leak into telemetry.
    /// </summary>
    NonSensitive
}
