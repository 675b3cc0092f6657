/*
 * Turns a parsed list of attribute assignments into one async function that evaluates them all
 * against a policy evaluation context. Each assignment is compiled by the injected assignment
 * compiler. If any of them compiles to null, the returned function throws on every call instead.
 * Otherwise the assignments run concurrently, and their results come back in assignment order.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alfa.Parser;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.PolicyOutcomeActions;

/// <summary>
/// Compiles attribute value collections from attribute assignments.
/// </summary>
internal class PolicyAttributeValueCollectionCompiler : IPolicyAttributeValueCollectionCompiler
{
    private readonly IAttributeAssignmentCompiler attributeAssignmentCompiler;

    /// <summary>
    /// Source file name.
    /// </summary>
    public string SourceFileName { get; }

    /// <summary>
    /// Constructor.
    /// </summary>
    public PolicyAttributeValueCollectionCompiler(
        IAlfaCompilerServices compilerServices, AlfaCompilerState state, string sourceFileName, ObligationOrAdviceSymbol sourceSymbol) :
        this(new AttributeAssignmentCompiler(compilerServices, state, sourceFileName, sourceSymbol))
    {
        // Only this constructor sets SourceFileName; the injectable constructor leaves it null.
        SourceFileName = sourceFileName;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public PolicyAttributeValueCollectionCompiler(IAttributeAssignmentCompiler attributeAssignmentCompiler)
    {
        this.attributeAssignmentCompiler = attributeAssignmentCompiler ?? throw new ArgumentNullException(nameof(attributeAssignmentCompiler));
    }

    /// <summary>
    /// Compiles attribute value collections from a given context.
    /// </summary>
    /// <param name="context">Attribute assignments context.</param>
    /// <returns>Attribute value collection.</returns>
    public Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> Compile(AlfaParser.AttributeAssignmentsContext context)
    {
        Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue>>[] assignmentFunctions = context.attributeAssignment()
            .Select(attrAssignment => attributeAssignmentCompiler.Compile(attrAssignment)).ToArray();

        // The compile failure is deferred to evaluation time.
        if (assignmentFunctions.Any(af => af == null)) return ThrowIndeterminateException;

        // Every assignment function is started before any is awaited. Task.WhenAll keeps input
        // order, so result i matches assignment i, and zero assignments give an empty array.
        return async (ctx, ct) =>
            await Task.WhenAll(assignmentFunctions.Select(af => af(ctx, ct))).ConfigureAwait(false);
    }

    private Task<PolicyAttributeValue[]> ThrowIndeterminateException(PolicyEvaluationContext context, CancellationToken cancellationToken)
    {
        // This method is not async, so the exception is thrown directly from the call rather than
        // returned as a faulted task.
        throw new IndeterminateException("Attribute assignment failed");
    }
}
