/*
 * Loads an X.509 certificate that is embedded as a manifest resource in this assembly and hands
 * out its RSA public key. The certificate is read once, in the constructor, and is held for the
 * life of the store, so every GetPublicKey call works from that same certificate.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Cydetra.Enforcer.Certificate
{
    internal partial class EmbeddedCertificateStore : ICertificateStore
    {
        private readonly X509Certificate2 cert;

        public EmbeddedCertificateStore()
        {
            Assembly executing = typeof(EmbeddedCertificateStore).Assembly;

            // Single throws unless exactly one resource name ends with .gateway.cer, so zero or
            // several matching resources make construction fail.
            string fileName = executing.GetManifestResourceNames().Single(rn => rn.EndsWith(".gateway.cer"));
            using (var stream = executing.GetManifestResourceStream(fileName))
            {
                if (stream == null)
                {
                    throw new NullReferenceException();
                }

                // The resource is first copied to a byte array, because the loader takes the raw
                // certificate bytes rather than a stream.
                this.cert = X509CertificateLoader.LoadCertificate(ReadStream(stream));
            }
        }

        public RSA GetPublicKey()
        {
            // A missing RSA key is turned into an exception rather than returned as null.
            return this.cert.GetRSAPublicKey() ?? throw new NullReferenceException();
        }

        private static byte[] ReadStream(Stream input)
        {
            // Copies the stream in 16 KB chunks until Read returns 0, which marks the end of the
            // stream.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }
    }
}
