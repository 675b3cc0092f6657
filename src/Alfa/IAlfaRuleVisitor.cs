using Alfa.Parser;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Compiles a rule, declared or inline, into a policy rule.
/// </summary>
internal interface IAlfaRuleVisitor : IAlfaVisitor<IPolicyRule>
{
}
