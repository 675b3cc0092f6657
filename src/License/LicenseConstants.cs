/*
 * Shared license constants: legacy issue date, legacy organization name, and a grace period in
 * months.
 */
namespace Cydetra.Enforcer.License;

internal static class LicenseConstants
{
    public const string LegacyIssueDate = "01/03/2018";
    public const string LegacyOrganization = "Legacy";
    public const int GracePeriodMonths = 2;
}
