/*
 * An invalid-license exception that is thrown when a license's audience does not match the
 * audience requested.
 */
namespace Cydetra.Enforcer.License
{
    internal class InvalidAudienceLicenseException : InvalidLicenseException
    {
        public InvalidAudienceLicenseException() : base("Audience is invalid for this license") { }
    }
}
