/*
 * Checks that a licence token without a valid signature fails `Verify` and is refused by
 * `Validate`, and that a null key is refused with `ArgumentNullException`.
 */
using Cydetra.Enforcer.License;
using Xunit;

namespace Cydetra.Enforcer.Tests;

public class LicenseTests
{
    [Fact]
    public void EveryLicenceIsRefusedWithTheShippedCertificate()
    {
        ILicenseHandler handler = new CachingLicenseHandler();
        // The token is a Base64 JSON payload, a dot, and a Base64 signature block.
        string unsigned = Convert.ToBase64String("{\"Organisation\":\"Acme\"}"u8.ToArray()) + "." + Convert.ToBase64String(new byte[256]);

        Assert.False(handler.Verify(unsigned));
        Assert.Throws<InvalidLicenseException>(() => handler.Validate(unsigned, "Acme", LicenseAudience.Bundle));
        Assert.Throws<ArgumentNullException>(() => handler.Validate(null, "Acme", LicenseAudience.Bundle));
    }
}
