/*
 * Where a rule sits: namespace, policy, or Unknown, the default value.
 */
namespace Cydetra.Enforcer.Alfa;

internal enum RuleParent
{
    Unknown,
    Namespace,
    Policy
}
