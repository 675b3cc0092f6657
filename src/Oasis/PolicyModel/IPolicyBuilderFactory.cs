/*
 * Creates separate builders for policy sets, policies and rules, each given a name.
 */
namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal interface IPolicyBuilderFactory
{
    IPolicyBuilder CreatePolicySetBuilder(string name);
    IPolicyBuilder CreatePolicyBuilder(string name);
    IPolicyBuilder CreatePolicyRuleBuilder(string name);
}
