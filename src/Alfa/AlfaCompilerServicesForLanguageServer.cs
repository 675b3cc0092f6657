using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Passes everything to the wrapped services except AddNonLanguageServerError, which it drops so a
/// language server sees each such error once.
/// </summary>
class AlfaCompilerServicesForLanguageServer : IAlfaCompilerServices
{
    private readonly IAlfaCompilerServices compilerServices;

    public Task AddError(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason)
        => compilerServices.AddError(sourceFile, startLocation, endLocation, reason);

    public Task AddWarning(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason)
        => compilerServices.AddWarning(sourceFile, startLocation, endLocation, reason);

    public BindResult BindFunction(string identifier, FunctionSignature signature) => compilerServices.BindFunction(identifier, signature);

    /// <summary>
    /// Token, node and context overloads are passed on as they are, so the wrapped services
    /// convert the positions themselves.
    /// </summary>
    public Task AddError(string sourceFile, IToken token, string message)
        => compilerServices.AddError(sourceFile, token, message);

    public Task AddWarning(string sourceFile, IToken token, string message)
        => compilerServices.AddWarning(sourceFile, token, message);

    public Task AddError(string sourceFile, ITerminalNode node, string message)
        => compilerServices.AddError(sourceFile, node, message);

    public Task AddWarning(string sourceFile, ITerminalNode node, string message)
        => compilerServices.AddWarning(sourceFile, node, message);

    public Task AddError(string sourceFile, ParserRuleContext ctx, string message)
        => compilerServices.AddError(sourceFile, ctx, message);

    public Task AddWarning(string sourceFile, ParserRuleContext ctx, string message)
        => compilerServices.AddWarning(sourceFile, ctx, message);

    public void AddNonLanguageServerError(string sourceFile, ParserRuleContext context, string errorMessage)
    {
        // Not applicable for a language server - per-expression compilers (such as for `entitlement`) that cause language
        // server errors will only cause the error to be reported once, since failures are detected in the parser and not
        // repeated by the LetExpressionCompiler.
    }

    /// <summary>
    /// Reads and writes the wrapped instance's factory, so setting it here also changes it for
    /// every other holder of that instance.
    /// </summary>
    public ICompilerStepFactory CompilerStepFactory
    {
        get => compilerServices.CompilerStepFactory;
        set => compilerServices.CompilerStepFactory = value;
    }

    public AlfaCompilerServicesForLanguageServer(IAlfaCompilerServices compilerServices)
    {
        this.compilerServices = compilerServices;
    }
}
