/*
 * An invalid-license exception that is thrown when a non-expiring license cannot be checked
 * because no build date is found.
 */
namespace Cydetra.Enforcer.License
{
    internal class MissingBuildDateException : InvalidLicenseException
    {
        public MissingBuildDateException() : base("Could not find a build date on the component for non-expiring license") { }
    }
}
