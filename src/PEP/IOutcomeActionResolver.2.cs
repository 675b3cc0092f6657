using Cydetra.Enforcer.Services.DataMasking;

namespace Cydetra.Enforcer.PEP;

/// <summary>
/// Looks up outcome action handlers by the obligation or advice name; returns false when none is
/// registered.
/// </summary>
public interface IOutcomeActionResolver
{
    /// <summary>
    ///     Attempts to resolve a named outcome action handler from the outcome action container.
    /// </summary>
    /// <param name="name">The name of the action to obtain.</param>
    /// <param name="handler">When leaving the calling context, contains the outcome action handler of interest.</param>
    /// <returns>True if the outcome action handler is obtained successfully, otherwise false.</returns>
    bool TryGetHandler(string name, out OutcomeActionHandler handler);
}
