using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Handler for an outcome action condition that has been returned as part of a <see cref="PolicyDecisionResult" />
///     The handler is expected to be implemented so that it executes an external action relating to the value of the
///     decision
/// </summary>
public abstract class OutcomeActionHandler : INameable
{
    /// <summary>
    /// Protected so that only derived handlers can be constructed; the resolver picks an instance
    /// by its Name, which must be unique across all handlers and factories.
    /// </summary>
    protected OutcomeActionHandler()
    {
    }

    /// <summary>
    ///     Executes the outcome action
    /// </summary>
    /// <param name="parameters">Parameters for the condition that indicate context or configuration</param>
    /// <param name="evaluationLogger">Logger instance to log execution</param>
    public abstract Task Execute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger);

    /// <summary>
    ///     Establishes whether this handler is able to execute given the provided set of parameters
    /// </summary>
    /// <param name="parameters">Parameters for the condition that indicate context or configuration</param>
    /// <param name="evaluationLogger"></param>
    public abstract ValueTask<bool> CanExecute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger);

    /// <inheritdoc cref="INameable.Name" />
    public abstract string Name { get; }
}
