/*
 * Distinguishes policy files from ALFA configuration files.
 */
namespace Cydetra.Enforcer.PAP.Store;

public enum PolicyFileType
{
    PolicyFile,
    AlfaConfiguration,
}
