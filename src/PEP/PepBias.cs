/*
 * Enforcement bias; Deny is value zero, so it is the default.
 */
namespace Cydetra.Enforcer.PEP;

public enum PepBias
{
    Deny,
    Permit,
}
