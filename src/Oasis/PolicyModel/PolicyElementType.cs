/*
 * Kind of policy element: rule, policy set or policy.
 */
namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal enum PolicyElementType
{
    Rule,
    PolicySet,
    Policy
}
