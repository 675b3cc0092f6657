/*
 * Adapts an IAuthorizationPolicyCompilerServices to the ALFA compiler services: span-based errors,
 * warnings and function binding are forwarded to the wrapped instance, while the token, node and
 * context overloads inherited from the base class first turn parse positions into source spans.
 */
using Antlr4.Runtime;

using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

using System;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa;

class AlfaCompilerServicesDecorator : AlfaErrorPositionTranslatingCompilerServices, IAlfaCompilerServices
{
    private readonly IAuthorizationPolicyCompilerServices other;

    /// <summary>
    /// A null wrapped service is rejected here, so every forwarding member has a target.
    /// </summary>
    public AlfaCompilerServicesDecorator(IAuthorizationPolicyCompilerServices other) => this.other = other ?? throw new ArgumentNullException(nameof(other));

    /// <summary>
    /// Has no default value and stays null until a caller assigns a factory.
    /// </summary>
    public ICompilerStepFactory CompilerStepFactory { get; set; }


    public override Task AddError(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason)
        => other.AddError(sourceFile, startLocation, endLocation, reason);

    public override Task AddWarning(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason)
        => other.AddWarning(sourceFile, startLocation, endLocation, reason);

    /// <summary>
    /// Reported as an ordinary error through the context overload, which computes the span from the
    /// context's tokens and then reaches the wrapped AddError.
    /// </summary>
    public override void AddNonLanguageServerError(string sourceFile, ParserRuleContext context, string errorMessage) => this.AddError(sourceFile, context, errorMessage);

    public override BindResult BindFunction(string identifier, FunctionSignature signature) => other.BindFunction(identifier, signature);
}
