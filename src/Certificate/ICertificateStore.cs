/*
 * Supplies RSA public and private keys through separate methods.
 */
using System.Security.Cryptography;

namespace Cydetra.Enforcer.Certificate;

internal interface ICertificateStore
{
    RSA GetPublicKey();
    RSA GetPrivateKey();
}
