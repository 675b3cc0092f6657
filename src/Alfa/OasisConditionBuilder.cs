/*
 * Holds a non-null condition with a name and wraps it, on each call, in a new TargetCondition or
 * RuleCondition. IsNamed is false when the name is null or empty.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

internal class OasisConditionBuilder : IPolicyConditionBuilder
{
    public OasisConditionBuilder(ICondition condition, string name)
    {
        Condition = condition ?? throw new ArgumentNullException(nameof(condition));
        Name      = name;
    }

    public string Name { get; }
    public bool IsNamed => !string.IsNullOrEmpty(Name);
    public ICondition Condition { get; }

    public ITargetCondition ToTargetCondition()
    {
        return new TargetCondition(Condition);
    }

    public IRuleCondition ToPolicyRuleCondition()
    {
        return new RuleCondition(Condition);
    }
}
