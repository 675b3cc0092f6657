using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Handler for an outcome action condition that has been returned as part of a <see cref="PolicyEvaluationResult" />.
///     The handler is expected to be implemented so that it executes an external action relating to the value of the
///     decision.
///     <exception cref="OutcomeActionHandlerParameterMissingException">
///         thrown if one or more attributes required by the
///         <typeparamref name="TParameter" /> are missing from the parameters collection
///     </exception>
/// </summary>
/// <remarks>
///     If type mapping of <typeparamref name="TParameter" /> to parameter is not sufficient use the OutcomeActionHandler directly
///     instead
/// </remarks>
public abstract class OutcomeActionHandler<TParameter> : OutcomeActionHandler where TParameter : new()
{
    /// <summary>
    /// One mapper per handler instance, built through TParameter's parameterless constructor;
    /// Execute and CanExecute share it.
    /// </summary>
    private readonly OutcomeActionAttributePropertyMapper<TParameter> mapper = new();

    /// <summary>
    ///     Executes the outcome action
    /// </summary>
    /// <param name="parameters">Parameters for the condition that indicate context or configuration</param>
    /// <param name="evaluationLogger">Logging instance to log execution information to</param>
    public override Task Execute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger)
    {
        if (parameters == null)
        {
            throw new ArgumentNullException(nameof(parameters));
        }

        // Required attributes are checked before mapping, so a missing value surfaces as a
        // parameter-missing exception naming every absent attribute rather than as a
        // default-valued property.
        if (!mapper.AreRequiredAttributesPresent(parameters, out var missingParameters))
        {
            evaluationLogger.LogError($"Failed Executing {Name} as not all required parameters are present");

            throw new OutcomeActionHandlerParameterMissingException(missingParameters.ToArray());
        }

        // Unlike CanExecute, a multi-value exception from mapping is not caught here and
        // propagates to the caller.
        var param = mapper.CreateAttributeMappedObject(parameters);
        return Execute(param, evaluationLogger);
    }

    /// <summary>
    ///     Establishes whether this outcome action can execute with the provided set of parameters
    /// </summary>
    /// <param name="parameters">Parameters of the condition that indicate context or configuration</param>
    /// <param name="evaluationLogger">Instance of logger to write logs to</param>
    public override async ValueTask<bool> CanExecute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger)
    {
        if (parameters == null)
        {
            throw new ArgumentNullException(nameof(parameters));
        }

        // Missing required attributes make CanExecute return false and log at information level,
        // whereas Execute treats the same case as an error and throws.
        if (!mapper.AreRequiredAttributesPresent(parameters, out var missingParameters))
        {
            evaluationLogger.LogInformation($"{Name} cannot execute as not all required attributes are present");
            return false;
        }

        // Only the multi-value exception is turned into false; any other exception from mapping or
        // the typed CanExecute propagates.
        try
        {
            var param = mapper.CreateAttributeMappedObject(parameters);
            var canExecute = await CanExecute(param, evaluationLogger).ConfigureAwait(false);
            evaluationLogger.LogInformation($"Outcome of outcome action {Name} CanExecute is {canExecute}");
            return canExecute;
        }
        catch (OutcomeActionHandlerMultiValueAttributeException ex)
        {
            evaluationLogger.LogError($"Processing parameters for {Name} found multiple values for a property that expects a single one - returning false from CanExecute", ex);
            return false;
        }
    }

    /// <inheritdoc cref="OutcomeActionHandler.Execute(System.Collections.Generic.IEnumerable{Cydetra.Enforcer.PolicyModels.PolicyAttributeValue},Cydetra.Enforcer.Services.Logging.IEnforcerLogger)" />
    protected abstract Task Execute(TParameter parameters, IEnforcerLogger evaluationLogger);

    /// <inheritdoc cref="OutcomeActionHandler.CanExecute(System.Collections.Generic.IEnumerable{Cydetra.Enforcer.PolicyModels.PolicyAttributeValue},Cydetra.Enforcer.Services.Logging.IEnforcerLogger)" />
    protected virtual ValueTask<bool> CanExecute(TParameter parameters, IEnforcerLogger evaluationLogger)
    {
        // Defaults to true, so a handler that does not override this can run whenever its required
        // attributes are present and map to single values.
        return ValueTask.FromResult(true);
    }
}
