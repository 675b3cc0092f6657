using Cydetra.Enforcer.Policies;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PEP;

/// <summary>
/// A follow-up action triggered by a policy decision, given the values that decision carries.
/// </summary>
public abstract class OutcomeActionHandler : INameable
{
    public abstract string Name { get; }

    public abstract Task Execute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger);

    /// <summary>
    /// Defaults to always allowing execution. Overrides can refuse based on the parameters.
    /// </summary>
    public virtual ValueTask<bool> CanExecute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger)
    {
        return new ValueTask<bool>(true);
    }
}
