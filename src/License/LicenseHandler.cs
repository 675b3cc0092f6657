/*
 * Checks license strings made of a base64 payload, a dot and a base64 signature. The signature is
 * verified with SHA-512 and PKCS#1 v1.5 padding against the RSA key from the certificate store.
 * The payload is then parsed as JSON into LicenseData, and the build-date, demo, audience and
 * expiry rules are applied. Validate and ValidateAdminUI both run InternalValidate, which throws
 * an InvalidLicenseException subtype at the first rule that fails. Verify and Read instead report
 * failure as false or null. The clock and the build date provider are injected, so the time-based
 * rules can be driven from tests.
 */
using Cydetra.Enforcer.Certificate;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Cydetra.Enforcer.License
{
    /// <summary>
    /// Implements a handler for a license
    /// </summary>
    internal class LicenseHandler : ILicenseHandler
    {
        private readonly ICertificateStore certStore;
        private readonly ISystemClock systemClock;
        private readonly IBuildDateProvider buildDateProvider;

        /// <summary>
        /// Default constructor, uses a set of real instances that are appropriate for non-test usage
        /// </summary>
        internal LicenseHandler() : this(new EmbeddedCertificateStore(), new SystemClock(), new AssemblyBuildDateProvider()) { }

        /// <summary>
        /// Overloaded constructor, takes a set of instances that can be used to force behaviour for testing
        /// </summary>
        internal LicenseHandler(ICertificateStore certStore, ISystemClock systemClock, IBuildDateProvider buildDateProvider)
        {
            // Every dependency is required, so a null fails at construction rather than on first
            // use.
            this.certStore = certStore ?? throw new ArgumentNullException(nameof(certStore));
            this.systemClock = systemClock ?? throw new ArgumentNullException(nameof(systemClock));
            this.buildDateProvider = buildDateProvider ?? throw new ArgumentNullException(nameof(buildDateProvider));
        }

        /// <summary>
        /// Runs the same checks as Validate for the AdminUI audience, but without matching the
        /// organisation.
        /// </summary>
        public LicenseData ValidateAdminUI(string license)
        {
            return this.InternalValidate(license, LicenseAudience.AdminUI);
        }

        /// <summary>
        /// Adds an organisation check on top of InternalValidate: a license that names an
        /// organisation must match the licensee, ignoring case, while a license whose organisation
        /// is null is accepted for any licensee.
        /// </summary>
        public LicenseData Validate(string licence, string licensee, LicenseAudience audience)
        {
            var data = this.InternalValidate(licence, audience);

            // Check the organisation
            if (data.Organisation != null && data.Organisation.Equals(licensee, StringComparison.InvariantCultureIgnoreCase) == false)
            {
                throw new InvalidLicenseException($"Not licensed to " + licensee);
            }

            return data;
        }

        private LicenseData InternalValidate(string licence, LicenseAudience audience)
        {
            // The signature is checked before the payload is parsed, so an altered or unsigned
            // payload is rejected before its JSON is read.
            if (this.Verify(licence) == false)
            {
                throw new InvalidLicenseException("License Invalid");
            }

            // InternalRead throws FailedToDeserializeLicenseException on bad input; the null check
            // catches a payload that is the JSON literal null.
            var data = InternalRead(licence);
            if (data == null)
            {
                throw new InvalidLicenseException("Failed to read license data");
            }

            // A license with no expiry date is tied to product builds instead: one issued on day D
            // accepts builds up to D plus one year, and a later build is rejected.
            if (!data.ExpiryDate.HasValue)
            {
                if (!buildDateProvider.TryGetBuildDate(out DateTime buildDate))
                {
                    throw new MissingBuildDateException();
                }

                if (buildDate > data.DateIssued.AddYears(1))
                {
                    throw new InvalidLicenseException($"License is not valid for this version of the product, license issued on {data.DateIssued}, version built {buildDate} more than 1 year since issue");
                }
            }

            if (string.IsNullOrEmpty(data.Organisation) == false)
            {
                // A license whose organisation is DEMO, in any letter case, is rejected once 60
                // days have passed since issue, whether or not it also has an expiry date.
                if (data.Organisation?.Equals("DEMO", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    if (this.systemClock.UtcNow >= data.DateIssued.AddDays(60))
                    {
                        throw new LicenseExpiredException("Demo license keys expire after 60 days");
                    }
                }
            }

            if (data.Audience != LicenseAudience.Bundle) // global bundle license will work anywhere
            {
                // Check that the audience is right
                if (audience != data.Audience)
                {
                    // A license that is not a bundle works only for the exact audience requested;
                    // for example, an AdminUI license asked for any other audience fails here.
                    throw new InvalidAudienceLicenseException();
                }
            }

            // Check expiry data
            if (data.ExpiryDate.HasValue && this.systemClock.UtcNow >= data.ExpiryDate.Value)
            {
                // The grace period covers the two months after the expiry date; for example, an
                // expiry on the 10th of one month gives grace until the 10th two months later. The
                // flag is set on the returned data, so callers can tell when a license is running
                // in grace.
                data.IsInGracePeriod = data.ExpiryDate.Value.AddMonths(2) > this.systemClock.UtcNow;
                // The AdminUI rule wins when either the license or the request is AdminUI, so a
                // Bundle license used for AdminUI follows the AdminUI rule. An expired Demo-type
                // license fails here at once, and any other type fails once grace ends.
                if (data.Audience == LicenseAudience.AdminUI || audience == LicenseAudience.AdminUI)
                {
                    // Allow admin ui license expire if it is demo
                    if (data.LicenseType == LicenseType.Demo || data.IsInGracePeriod == false)
                    {
                        throw new LicenseExpiredException();
                    }                    
                }
                else if(data.Audience == LicenseAudience.Bundle || audience == LicenseAudience.Bundle)
                {
                    // Allow bundle to work in grace period
                    if (data.IsInGracePeriod == false)
                    {
                        throw new LicenseExpiredException();
                    }
                }
                else
                {
                    // Audiences other than AdminUI and Bundle get no grace period and fail as soon
                    // as the expiry is reached.
                    throw new LicenseExpiredException();
                }                
            }

            return data;
        }

        /// <summary>
        /// Tests if the license is in the correct format and signed by us
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public bool Verify(string license)
        {
            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }

            try
            {
                // The RSA key is disposed after each verification.
                using (RSA cert = this.certStore.GetPublicKey())
                {
                    // The payload is the text before the first dot and the signature is the text
                    // after the last dot; a string with no dot uses the whole string for both.
                    var data = GetData(license);
                    var signature = GetSignature(license);

                    return cert.VerifyData(data, signature, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1);
                }
            }
            catch
            {
                // cryptographic exceptions things like that mean that the signature is definitely wrong
                return false;
            }
        }

        /// <summary>
        /// Unlike InternalRead, this returns null on every failure, including a null license, and
        /// it does not check the signature.
        /// </summary>
        public LicenseData Read(string license)
        {
            try
            {
                return InternalRead(license);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Decodes the payload without checking the signature. A null license throws
        /// ArgumentNullException, and any other failure, including invalid base64, is rethrown
        /// wrapped in FailedToDeserializeLicenseException.
        /// </summary>
        public LicenseData InternalRead(string license)
        {
            if (license == null)
            {
                throw new ArgumentNullException(nameof(license));
            }

            try
            {
                var json = Encoding.UTF8.GetString(GetData(license));
                return JsonSerializer.Deserialize<LicenseData>(json);
            }
            catch (Exception e)
            {
                throw new FailedToDeserializeLicenseException(e);
            }
        }

        private byte[] GetSignature(string license)
        {
            return Convert.FromBase64String(license.Split('.').Last());
        }

        private byte[] GetData(string license)
        {
            return Convert.FromBase64String(license.Split('.').First());
        }
    }
}
