/*
 * Products a license can target; None is value zero, the default.
 */
namespace Cydetra.Enforcer.License;

public enum LicenseAudience
{
    None,
    AdminUI,
    SAML2P,
    WSFED,
    DynamicAuth,
    KeyManagement,
    FIDO,
    Enforcer,
    SCIM,
    RiskBasedAuthentication,
    KeyRotation,
    Bundle,
}
