/*
 * Default names for file-system stored policies: the policy file extension and the configuration
 * file.
 */
namespace Cydetra.Enforcer.PAP.Store.FileSystem
{
    public static class FileSystemPolicyStoreConstants
    {
        public const string DefaultPolicyFileExtension = ".alfa";

        public const string DefaultAlfaConfigFile = "alfaconfig.json";
    }
}
