/*
 * Fluent builder for policy sets, policies and rules. Every setter and adder returns an
 * IPolicyBuilder so calls can be chained. ToAuthorizationPolicy or ToPolicyRule produces the
 * finished element.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal interface IPolicyBuilder
{
    IPolicyBuilder SetCombineRule(PolicyCombineRule combineRule);
    IPolicyBuilder AddTargetClause(ITargetCondition targetCondition);
    /// <summary>
    /// Obligations and advice are tied to an effect. Their arguments are given either as a fixed
    /// array or as a delegate evaluated with a PolicyEvaluationContext and a cancellation token.
    /// </summary>
    IPolicyBuilder AddObligation(PolicyRuleEffect onOutcome, string obligation, PolicyAttributeValue[] arguments);
    IPolicyBuilder AddAdvice(PolicyRuleEffect onOutCome, string advice, PolicyAttributeValue[] arguments);
    IPolicyBuilder AddObligation(PolicyRuleEffect onOutcome, string obligation, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments);
    IPolicyBuilder AddAdvice(PolicyRuleEffect onOutcome, string advice, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments);
    IPolicyBuilder AddChildPolicy(IOasisAuthorizationPolicy policy);
    IPolicyBuilder AddPolicyRule(IPolicyRule rule);
    /// <summary>
    /// These two setters give a rule its effect and its condition.
    /// </summary>
    IPolicyBuilder SetRuleOnTrueEffect(PolicyRuleEffect outcome);
    IPolicyBuilder SetRuleCondition(IRuleCondition condition);
    IOasisAuthorizationPolicy ToAuthorizationPolicy();
    IPolicyRule ToPolicyRule();
}
