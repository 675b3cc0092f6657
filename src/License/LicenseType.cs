/*
 * License categories; None is value zero, the default.
 */
namespace Cydetra.Enforcer.License;

public enum LicenseType
{
    None,
    Production,
    NonProduction,
    Demo,
}
