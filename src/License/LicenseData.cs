/*
 * Holds a license payload as deserialized from JSON, with short JSON names mapped to properties
 * through JsonPropertyName.
 */
using System;
using System.Text.Json.Serialization;

namespace Cydetra.Enforcer.License
{
    /// <summary>
    /// Represents a licence that has been loaded and parsed
    /// </summary>
    public class LicenseData
    {
        [JsonPropertyName("auth")]
        public string AuthorityURL { get; set; }

        [JsonPropertyName("clients")]
        public int? MaxClients { get; set; }

        [JsonPropertyName("users")]
        public int? MaxUsers { get; set; }

        /// <summary>
        /// A null expiry marks the license as non-expiring; LicenseHandler then checks the build
        /// date against the issue date instead.
        /// </summary>
        [JsonPropertyName("exp")]
        public DateTime? ExpiryDate { get; set; }

        [JsonPropertyName("iat")]
        public DateTime DateIssued { get; set; }

        [JsonPropertyName("org")]
        public string Organisation { get; set; }

        [JsonPropertyName("aud")]
        public LicenseAudience Audience { get; set; }

        [JsonPropertyName("type")]
        public LicenseType? LicenseType { get; set; }

        /// <summary>
        /// This flag is not read from JSON; LicenseHandler sets it once a license is past its
        /// expiry date.
        /// </summary>
        [JsonIgnore]
        public bool IsInGracePeriod { get; set; }
    }
}
