/*
 * Both methods use the Try pattern: they return success and pass the name or rewritten message
 * out.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa;

internal interface IFriendlyErrorMessageResolver
{
    bool TryResolveRuleName(ParserRuleContext context, out string ruleName);
    bool TryResolveErrorMessage(ParserRuleContext ruleContext, string sourceErrorMessage, out string improvedErrorMessage);
}
