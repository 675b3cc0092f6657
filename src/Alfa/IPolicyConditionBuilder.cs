/*
 * Condition builder with optional name, convertible to target or rule condition form.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

internal interface IPolicyConditionBuilder
{
    string Name { get; }
    bool IsNamed { get; }
    ICondition Condition { get; }
    ITargetCondition ToTargetCondition();
    IRuleCondition ToPolicyRuleCondition();
}
