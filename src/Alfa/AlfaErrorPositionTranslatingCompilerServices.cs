/*
 * Base for compiler services that report by source span: subclasses supply the span-based AddError
 * and AddWarning, BindFunction and AddNonLanguageServerError, and this class adds overloads that
 * turn ANTLR tokens, terminal nodes and rule contexts into start and end positions before calling
 * them.
 */
using Antlr4.Runtime;

using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa;

abstract class AlfaErrorPositionTranslatingCompilerServices : IFirstPassAlfaCompilerServices
{
    public abstract void AddNonLanguageServerError(string sourceFile, ParserRuleContext context, string errorMessage);

    public abstract Task AddError(
        string sourceFile,
        SourcePosition startLocation,
        SourcePosition endLocation,
        string reason);

    public abstract Task AddWarning(string sourceUri, SourcePosition startLocation, SourcePosition endLocation, string reason);

    public abstract BindResult BindFunction(string identifier, FunctionSignature signature);

    public Task AddError(string sourceFile, IToken token, string message)
    {
        // The span runs from the start to the end of the single token.
        SourcePosition startLocation = token.StartPosition();
        SourcePosition endLocation = token.EndPosition();
        return this.AddError(sourceFile, startLocation, endLocation, message);
    }

    public Task AddWarning(string sourceFile, IToken token, string message)
    {
        SourcePosition startLocation = token.StartPosition();
        SourcePosition endLocation = token.EndPosition();
        return this.AddWarning(sourceFile, startLocation, endLocation, message);
    }

    /// <summary>
    /// A terminal node reduces to its token, so its span is the token's span.
    /// </summary>
    public Task AddError(string sourceFile, Antlr4.Runtime.Tree.ITerminalNode node, string message)
        => AddError(sourceFile, node.Symbol, message);

    public Task AddWarning(string sourceFile, Antlr4.Runtime.Tree.ITerminalNode node, string message)
        => AddWarning(sourceFile, node.Symbol, message);

    public Task AddError(string sourceFile, ParserRuleContext ctx, string message)
    {
        // A rule context spans from the start of its first token to the end of its stop token, so
        // a rule running over several lines is marked across all of them.
        SourcePosition startLocation = ctx.Start.StartPosition();
        SourcePosition endLocation = ctx.Stop.EndPosition();
        return this.AddError(sourceFile, startLocation, endLocation, message);
    }

    public Task AddWarning(string sourceFile, ParserRuleContext ctx, string message)
    {
        SourcePosition startLocation = ctx.Start.StartPosition();
        SourcePosition endLocation = ctx.Stop.EndPosition();
        return this.AddWarning(sourceFile, startLocation, endLocation, message);
    }
}
