/*
 * Holds a license in an older shape: an authority URL, optional client and user limits, a hard
 * expiry date, a signature, and status and type values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cydetra.Enforcer.Legacy
{
    public class LegacyLicenseEntity
    {
        public string AuthorityURL { get; set; }
        public int? MaxClients { get; set; }
        public int? MaxUsers { get; set; }
        /// <summary>
        /// Unlike the expiry date in LicenseData, this expiry date cannot be null.
        /// </summary>
        public DateTime HardExpiryDate { get; set; }

        public string Signature { get; set; }

        public LegacyLicenseStatus LicenseStatus { get; set; }
        public LegacyLicenseType LicenseType { get; set; }
    }
}
