/*
 * Factory that returns a new MaskingOutcomeActionHandler.
 */
using Cydetra.Enforcer.PEP.OutcomeActionHandlers;

namespace Cydetra.Enforcer.Services.DataMasking;

public interface IMaskingOutcomeActionHandlerCreator
{
    MaskingOutcomeActionHandler Create();
}
