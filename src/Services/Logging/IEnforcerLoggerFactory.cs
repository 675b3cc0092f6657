/*
 * Creates a logger for a named source string.
 */
namespace Cydetra.Enforcer.Services.Logging;

public interface IEnforcerLoggerFactory
{
    IEnforcerLogger Create(string source);
}
