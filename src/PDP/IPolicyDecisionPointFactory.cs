namespace Cydetra.Enforcer.PDP;

/// <summary>
///     Provides a means to access and create instances of an <see cref="IPolicyDecisionPoint" />.
/// </summary>
public interface IPolicyDecisionPointFactory
{
    /// <summary>
    ///     Creates a new <see cref="IPolicyDecisionPoint" />.
    /// </summary>
    /// <returns>A new instance of an <see cref="IPolicyDecisionPoint" />.</returns>
    IPolicyDecisionPoint Create();
}
