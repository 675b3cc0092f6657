namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Retrieve the <see cref="OutcomeActionHandler" /> for a given <see cref="PolicyModels.PolicyEvaluationAction" />
/// </summary>
public interface IOutcomeActionResolver
{
    /// <summary>
    ///     Attempts to resolve an <see cref="OutcomeActionHandler" /> for a given
    ///     <see cref="PolicyModels.PolicyEvaluationAction" />
    /// </summary>
    /// <param name="name">The name of the outcome action to resolve</param>
    /// <param name="handler">
    ///     The <see cref="OutcomeActionHandler" /> if it could be resolved, <see langword="null" />
    ///     otherwise
    /// </param>
    /// <returns><see langword="true" /> if the handler could be found, otherwise <see langword="false" /></returns>
    bool TryGetHandler(string name, out OutcomeActionHandler handler);
}
