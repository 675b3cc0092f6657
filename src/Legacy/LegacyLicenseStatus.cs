using System;

namespace Cydetra.Enforcer.Legacy;

/// <summary>
///     Different status types for a legacy license. If the license is invalid or expired a combination of these flags will
///     be returned.
/// </summary>
[Flags]
public enum LegacyLicenseStatus
{
    /// <summary>
    ///     Valid legacy license.
    /// </summary>
    Valid = 1 << 1,

    /// <summary>
    ///     License that has an invalid user amount e.g. the request is over the max allowed licensed user count.
    /// </summary>
    InvalidUserAmount = 1 << 2,

    /// <summary>
    ///     The requesting authority URL is not included within the license and is not a wildcard (*) Url.
    /// </summary>
    InvalidAuthorityUrl = 1 << 3,

    /// <summary>
    ///     The requesting client amount is over the max allowed clients within the license.
    /// </summary>
    InvalidClientsAmount = 1 << 4,

    /// <summary>
    ///     The license is expired.
    /// </summary>
    InvalidExpiryDate = 1 << 5,

    /// <summary>
    ///     The license could not be verified.
    /// </summary>
    InvalidCertificate = 1 << 6,

    // combinations of invalid clients, users, authority urls and/or expiry date

    InvalidClientsAndUsers = LegacyLicenseStatus.InvalidClientsAmount | LegacyLicenseStatus.InvalidUserAmount,
    /// <summary>
    /// Every value uses its own bit, so status checks should test flags rather than compare for
    /// equality with one value.
    /// </summary>
    InvalidClientsAndAuthorityUrl = LegacyLicenseStatus.InvalidClientsAmount | LegacyLicenseStatus.InvalidAuthorityUrl,
    /// <summary>
    /// Combinations are named only for convenience; any OR of the invalid flags is a legal value
    /// even when it has no name.
    /// </summary>
    InvalidUsersAndAuthorityUrl = LegacyLicenseStatus.InvalidUserAmount | LegacyLicenseStatus.InvalidAuthorityUrl,
    /// <summary>
    /// Valid and InvalidCertificate take part in no named combination.
    /// </summary>
    InvalidClientsUsersAndAuthorityUrl = LegacyLicenseStatus.InvalidClientsAmount | LegacyLicenseStatus.InvalidUserAmount | LegacyLicenseStatus.InvalidAuthorityUrl,
    /// <summary>
    /// Combination of an expired licence and an authority URL that is not allowed.
    /// </summary>
    InvalidExpiryDateAndAuthorityUrl = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidAuthorityUrl,
    InvalidExpiryDateUsersAndAuthorityUrl = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidUserAmount | LegacyLicenseStatus.InvalidAuthorityUrl,
    /// <summary>
    /// Combination of an expired licence and a user count above the licensed limit.
    /// </summary>
    InvalidExpiryDateAndUsers = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidUserAmount,
    InvalidExpiryDateAndClients = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidClientsAmount,
    /// <summary>
    /// Expired licence with both the client and the user counts above their limits.
    /// </summary>
    InvalidExpiryDateClientsAndUsers = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidClientsAmount | LegacyLicenseStatus.InvalidUserAmount,
    /// <summary>
    /// Carries every invalid flag except InvalidCertificate.
    /// </summary>
    InvalidExpiryDateClientsUsersAndAuthorityUrl = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidClientsAmount | LegacyLicenseStatus.InvalidUserAmount | LegacyLicenseStatus.InvalidAuthorityUrl,
    InvalidExpiryDateClientsAndAuthorityUrl = LegacyLicenseStatus.InvalidExpiryDate | LegacyLicenseStatus.InvalidClientsAmount | LegacyLicenseStatus.InvalidAuthorityUrl,
}
