/*
 * Builds policy rules by storing the effect and condition given through the rule-only overrides,
 * then creating an `OasisPolicyRule` from them.
 */
namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal class OasisPolicyRuleBuilder : OasisPolicyElementBuilder
{
    /// <summary>
    /// If `SetRuleOnTrueEffect` is never called, this keeps the enum's default value.
    /// </summary>
    private PolicyRuleEffect effect;
    /// <summary>
    /// Static initializers run before instance initializers, so `alwaysTrue` is already set here
    /// even though it is declared below.
    /// </summary>
    private IRuleCondition condition = alwaysTrue;
    private static readonly IRuleCondition alwaysTrue = new ConstantResultRuleCondition(RuleConditionResult.True);

    public OasisPolicyRuleBuilder(string name) : base(name)
    {
    }

    public override IPolicyBuilder SetRuleOnTrueEffect(PolicyRuleEffect effect)
    {
        this.effect = effect;
        return this;
    }

    public override IPolicyBuilder SetRuleCondition(IRuleCondition condition)
    {
        this.condition = condition;
        return this;
    }

    protected override PolicyElementType TypeToBuild => PolicyElementType.Rule;

    protected override OasisPolicyElement CreatePolicyElement(string name)
    {
        return CreateRule(name, effect, condition);
    }

    /// <summary>
    /// Virtual so a subclass can return a derived rule type built from the same values.
    /// </summary>
    protected virtual OasisPolicyRule CreateRule(string name, PolicyRuleEffect effect, IRuleCondition condition)
    {
        return new OasisPolicyRule(name, effect, condition)
        {
            Target = targetCondition
        };
    }
}
