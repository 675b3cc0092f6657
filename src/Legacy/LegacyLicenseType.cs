using System;

namespace Cydetra.Enforcer.Legacy;

/// <summary>
///     Legacy License types that are made up of combinations of up to 3 capabilities.
/// </summary>
[Flags]
public enum LegacyLicenseType
{
    /// <summary>
    ///     Standard license type.
    /// </summary>
    Standard = 1 << 1,

    /// <summary>
    ///     Unlimited users.
    /// </summary>
    UnlimitedUsers = 1 << 2,

    /// <summary>
    ///     Wildcard authority URL.
    /// </summary>
    WildcardAuthorityUrl = 1 << 3,

    /// <summary>
    ///     Unlimited clients.
    /// </summary>
    UnlimitedClients = 1 << 4,

    // combinations below
    UnlimitedClientsAndUsers = LegacyLicenseType.UnlimitedClients | LegacyLicenseType.UnlimitedUsers,

    /// <summary>
    /// Each base value is a separate bit, so combinations can be formed with bitwise OR; no value
    /// uses bit zero, so zero means no type.
    /// </summary>
    UnlimitedClientsAndWildcard = LegacyLicenseType.UnlimitedClients | LegacyLicenseType.WildcardAuthorityUrl,
    /// <summary>
    /// Combination of unlimited users and the wildcard authority URL.
    /// </summary>
    UnlimitedUsersAndWildcard = LegacyLicenseType.UnlimitedUsers | LegacyLicenseType.WildcardAuthorityUrl,
    /// <summary>
    /// Holds all three capabilities; Standard is not part of any combination.
    /// </summary>
    UnlimitedClientsUsersAndWildcard = LegacyLicenseType.UnlimitedClients | LegacyLicenseType.UnlimitedUsers | LegacyLicenseType.WildcardAuthorityUrl,
}
