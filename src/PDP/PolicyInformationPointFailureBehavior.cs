namespace Cydetra.Enforcer.PDP;

/// <summary>
///     The failure behavior of a PIP query.
/// </summary>
public enum PolicyInformationPointFailureBehavior
{
    /// <summary>
    ///     Do not throw exceptions if the PIP query fails to retrieve or could not find an attribute value.
    /// </summary>
    Continue,

    /// <summary>
    ///     Throw exceptions if the PIP query fails to retrieve or could not find an attribute value.
    ///     Implicitly applies continue where masking is enabled.
    /// </summary>
    FailFast
}
