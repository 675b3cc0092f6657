/*
 * License operations: validate for the admin UI or for a licensee and audience, verify, or read.
 */
namespace Cydetra.Enforcer.License;

internal interface ILicenseHandler
{
    LicenseData ValidateAdminUI(string license);
    LicenseData Validate(string licence, string licensee, LicenseAudience audience);
    bool Verify(string license);
    LicenseData Read(string license);
}
