namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Responsible for generating an instance of <see cref="OutcomeActionHandler" /> for a given
///     <see cref="PolicyModels.PolicyEvaluationAction" />
/// </summary>
public abstract class OutcomeActionHandlerFactory : INameable
{
    /// <summary>
    /// Protected so that only concrete factories exist; a factory's Name shares one namespace with
    /// handler names, and the resolver rejects duplicates at construction.
    /// </summary>
    protected OutcomeActionHandlerFactory()
    {
    }

    /// <summary>
    ///     Factory method to generate <see cref="OutcomeActionHandler" />
    /// </summary>
    public abstract OutcomeActionHandler Create();

    /// <inheritdoc cref="INameable.Name" />
    public abstract string Name { get; }
}
