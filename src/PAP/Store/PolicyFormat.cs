/*
 * Policy source format; None is value zero, the default.
 */
namespace Cydetra.Enforcer.PAP.Store;

public enum PolicyFormat
{
    None,
    Alfa,
}
