/*
 * Base for named actions that run with policy attribute values and a logger. CanExecute allows
 * execution by default, so subclasses override it only to refuse.
 */
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PEP;

public abstract class OutcomeActionHandler : INameable
{
    protected OutcomeActionHandler()
    {
    }

    public abstract string Name { get; }

    public abstract Task Execute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger);

    public virtual ValueTask<bool> CanExecute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger)
    {
        return new ValueTask<bool>(true);
    }
}
