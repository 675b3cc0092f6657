using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Cydetra.Enforcer.Certificate
{
    internal partial class EmbeddedCertificateStore
    {
        /// <summary>
        /// Returns the private key of the stored certificate; the shipped certificate is public-only,
        /// so this throws.
        /// </summary>
        public RSA GetPrivateKey()
        {
            return this.cert.GetRSAPrivateKey() ?? throw new NullReferenceException();
        }
    }
}
