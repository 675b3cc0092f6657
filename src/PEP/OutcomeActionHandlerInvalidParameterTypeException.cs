namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Thrown when a an <see cref="OutcomeActionHandler" /> or a factory for an <see cref="OutcomeActionHandler" />
///     requires a parameter of a certain type and one is not present
/// </summary>
public class OutcomeActionHandlerInvalidParameterTypeException : Exception
{
    /// <inheritdoc />
    public OutcomeActionHandlerInvalidParameterTypeException(string message) : base(message)
    {
    }
}
