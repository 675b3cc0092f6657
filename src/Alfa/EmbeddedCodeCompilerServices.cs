/*
 * Compiler services for embedded ALFA code: any reported problem, even a warning, throws an
 * AlfaCompilerException with its line and column instead of being collected.
 */
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa;

class EmbeddedCodeCompilerServices : AlfaErrorPositionTranslatingCompilerServices
{
    /// <summary>
    /// The context overload computes the span and then calls AddError, so this also throws.
    /// </summary>
    public override void AddNonLanguageServerError(string sourceFile, ParserRuleContext context, string errorMessage)
        => AddError(sourceFile, context, errorMessage);

    public override Task AddError(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason)
        => throw new AlfaCompilerException($"Compilation Error, compiling embedded code: {startLocation.Line},{startLocation.Column} {reason} ");

    public override Task AddWarning(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason)
        => throw new AlfaCompilerException($"Compilation Warning, compiling embedded code: {startLocation.Line},{startLocation.Column} {reason} ");

    public override BindResult BindFunction(string identifier, FunctionSignature signature) => NotExpectedCall<BindResult>();

    /// <summary>
    /// CallerMemberName fills in the invoking member, so the call from BindFunction reports
    /// "BindFunction".
    /// </summary>
    private static T NotExpectedCall<T>([CallerMemberName]string caller = "") => throw new AlfaCompilerException($"Not expected a call to {caller} when compiling embedded Alfa code");
}
