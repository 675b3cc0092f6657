/*
 * Error and warning reporting that locates a message by token, terminal node or rule context, with
 * each of these returning a Task. AddNonLanguageServerError is synchronous and accepts only a rule
 * context.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Cydetra.Enforcer.PAP;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa;

internal interface IFirstPassAlfaCompilerServices : IAuthorizationPolicyCompilerServices
{
    Task AddError(string sourceFile, IToken token, string message);
    Task AddWarning(string sourceFile, IToken token, string message);
    Task AddError(string sourceFile, ITerminalNode node, string message);
    Task AddWarning(string sourceFile, ITerminalNode node, string message);
    Task AddError(string sourceFile, ParserRuleContext ctx, string message);
    Task AddWarning(string sourceFile, ParserRuleContext ctx, string message);
    void AddNonLanguageServerError(string sourceFile, ParserRuleContext context, string errorMessage);
}
