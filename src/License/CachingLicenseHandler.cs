using System;
using Microsoft.Extensions.Caching.Memory;

namespace Cydetra.Enforcer.License
{
    /// <summary>
    /// Implements a caching layer around calls to the <see cref="ILicenseHandler.Validate(string, string, LicenseAudience)"/>. Currently licenses last for a year, but because of how performance critical
    /// this code is, we go easy and cache them for a full day. This means you don't pay the price of a IO read and multiple crypto operations for
    /// every single web request sent to the gateway
    /// </summary>
    internal class CachingLicenseHandler : ILicenseHandler
    {
        /// <summary>
        /// Kept under 24 hours, so each result is checked again at least once a day.
        /// </summary>
        private static readonly TimeSpan CacheTimeout = new TimeSpan(23, 55, 0); // 23 hours and 55 minutes

        private readonly ILicenseHandler toDecorate;
        private readonly IMemoryCache cache;

        internal CachingLicenseHandler(ILicenseHandler toDecorate, IMemoryCache cache)
        {
            this.toDecorate = toDecorate ?? throw new ArgumentNullException(nameof(toDecorate));
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        /// <summary>
        /// Each instance made this way owns its own cache, so separate instances never share cached
        /// results.
        /// </summary>
        internal CachingLicenseHandler() : this(new LicenseHandler(), new MemoryCache(new MemoryCacheOptions()))
        {
        }

        public LicenseData ValidateAdminUI(string license)
        {
            return Validate(LicenseAudience.AdminUI, () => toDecorate.ValidateAdminUI(license));
        }

        public LicenseData Validate(string license, string licensee, LicenseAudience audience)
        {
            return Validate(audience, () => toDecorate.Validate(license, licensee, audience));
        }

        /// <summary>
        /// The cache key is the audience alone, so the licence and licensee are ignored after the
        /// first success; a different key for the same audience gets the cached data back.
        /// </summary>
        private LicenseData Validate(LicenseAudience audience, Func<LicenseData> callDecorated)
        {
            // Check the cache first
            if (this.cache.TryGetValue(audience, out LicenseData result))
            {
                return result;
            }

            // Call our decoratedtarget and set the value in the cache
            result = callDecorated();
            this.cache.Set(audience, result, CacheTimeout);

            return result;
        }

        /// <summary>
        /// Verify and Read always pass straight through and are never cached.
        /// </summary>
        public bool Verify(string license)
        {
            return this.toDecorate.Verify(license);
        }

        public LicenseData Read(string license)
        {
            return this.toDecorate.Read(license);
        }
    }
}
