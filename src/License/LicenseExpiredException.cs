/*
 * An invalid-license exception for expiry, carrying either a default message or a message supplied
 * by the caller.
 */
namespace Cydetra.Enforcer.License
{
    internal class LicenseExpiredException : InvalidLicenseException
    {
        public LicenseExpiredException() : base("License has expired") { }
        public LicenseExpiredException(string message) : base(message) { }
    }
}
