/*
 * Masks the given categories on an object, logging through the logger.
 */
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.Services.DataMasking;

public interface IMaskingService
{
    void MaskObject(object toMask, string[] categoriesToMask, IEnforcerLogger logger);
}
