using System.Linq.Expressions;
using Alfa.Parser;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Implements ALFA <see cref="IConditionCompiler"/> for Oasis specific <see cref="PolicyModel.Condition"/> type.
/// </summary>
internal class OasisConditionCompiler : IConditionCompiler
{
    private readonly IAlfaCompilerServices compilerServices;
    private readonly AlfaCompilerState state;
    private readonly string sourceFileName;

    public OasisConditionCompiler(
        IAlfaCompilerServices compilerServices,
        AlfaCompilerState state,
        string sourceFileName)
    {
        if (string.IsNullOrWhiteSpace(sourceFileName))
        {
            throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName));
        }

        this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
        this.state = state ?? throw new ArgumentNullException(nameof(state));
        this.sourceFileName = sourceFileName;
    }

    /// <summary>
    /// Gets the source file name that will be associated with diagnostics messages for code being compiled.
    /// </summary>
    public string SourceFileName => sourceFileName;

    /// <summary>
    /// Compiles the boolean expression specified by the <paramref name="context"/>.
    /// </summary>
    /// <param name="context">The condition context to compile.</param>
    /// <param name="sourceSymbol">The symbol for the current source.</param>
    /// <returns>An <see cref="IPolicyConditionBuilder"/> representing the result of the compilation.</returns>
    public IPolicyConditionBuilder Compile(
        AlfaParser.BooleanExpressionContext context,
        Compiler.Symbols.Symbol sourceSymbol
    ) => this.Compile(context, sourceSymbol, null);

    /// <summary>
    /// Compiles the boolean expression specified by the <paramref name="context"/>.
    /// </summary>
    /// <param name="context">The condition context to compile.</param>
    /// <param name="sourceSymbol">The symbol for the current source.</param>
    /// <param name="conditionFullyQualifiedName">The fully qualified name of the condition to compile.</param>
    /// <returns>An <see cref="IPolicyConditionBuilder"/> representing the result of the compilation.</returns>
    public IPolicyConditionBuilder Compile(
        AlfaParser.BooleanExpressionContext context,
        Compiler.Symbols.Symbol sourceSymbol,
        string? conditionFullyQualifiedName
    )
    {
        // Both parameters are shared by the visitor and the final lambda, so the same instances
        // must be passed to Expression.Lambda or the compiled lambda would reference unbound
        // parameters.
        ParameterExpression contextParameter = Expression.Parameter(typeof(PolicyEvaluationContext));
        ParameterExpression cancellationTokenParameter = Expression.Parameter(typeof(CancellationToken));

        AlfaBaseVisitor<Expression?> expressionVisitor = CreateExpressionVisitor(contextParameter, cancellationTokenParameter, sourceSymbol);

        Expression? booleanExpression = expressionVisitor.Visit(context);

        // A null result means the visitor could not translate the expression; compilation still
        // yields a builder, but the condition throws when evaluated rather than at compile time.
        if (booleanExpression == null)
        {
            return CreatePolicyConditionBuilder(
                new DelegateCondition((_, __) => throw new AlfaCompilerException("Failed to compile " + context.GetText()), conditionFullyQualifiedName),
                conditionFullyQualifiedName
            );
        }

        // ensure output expression is a Task<bool> expression or bool expression
        Func<PolicyEvaluationContext, CancellationToken, Task<bool>>? conditionFn = null;

        // Only bool and Task<bool> are accepted; any other result type fails compilation here
        // instead of at evaluation.
        conditionFn =
            booleanExpression.Type == typeof(bool)
                ? this.CompileSynchronousCondition(booleanExpression, contextParameter, cancellationTokenParameter)
                : booleanExpression.Type == typeof(Task<bool>)
                    ? this.CompileAsynchronousCondition(booleanExpression, contextParameter, cancellationTokenParameter)
                    : throw new AlfaCompilerExpressionException($"Can't compile Task<bool> lambda from expression of {booleanExpression.Type}");

        // The decorator wraps the final delegate so evaluation diagnostics can refer back to the
        // source file and parse context.
        conditionFn = new ExpressionDiagnosticsDecorator<bool>(SourceFileName, context, conditionFn).WithDiagnostics();
        var condition = new DelegateCondition(conditionFn, conditionFullyQualifiedName);

        return CreatePolicyConditionBuilder(condition, conditionFullyQualifiedName);
    }

    private Func<PolicyEvaluationContext, CancellationToken, Task<bool>> CompileAsynchronousCondition(
        Expression booleanExpression,
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter)
    {
        // The body must already be Task<bool>; Expression.Lambda throws if the type differs from
        // the delegate's return type.
        Expression<Func<PolicyEvaluationContext, CancellationToken, Task<bool>>> lambda = Expression.Lambda<Func<PolicyEvaluationContext, CancellationToken, Task<bool>>>(booleanExpression, contextParameter, cancellationTokenParameter);
        Func<PolicyEvaluationContext, CancellationToken, Task<bool>> condition = lambda.Compile();

        // Generate a lightweight wrapper to ensure a stable delegate type. This ensures the cache
        // does not grow over-time when compiled type lambdas are used as a keys.
        return (ctx, t) => condition.Invoke(ctx, t);
    }

    /// <summary>
    /// Compiles a synchronous boolean expression. The default behaviour awaits the result and
    /// returns it as a <see cref="Task{TResult}"/>. This compiler takes advantage of a more optimal
    /// conversion using <see cref="Task.FromResult{TResult}(TResult)"/> to ensure async methods are not
    /// infinitely chained.
    /// </summary>
    /// <param name="booleanExpression">The compiled policy condition.</param>
    /// <param name="contextParameter">The evaluation context.</param>
    /// <param name="cancellationTokenParameter">The cancellation token.</param>
    protected virtual Func<PolicyEvaluationContext, CancellationToken, Task<bool>> CompileSynchronousCondition(
        Expression booleanExpression,
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter
    )
    {
        // The body must be exactly bool here, since the caller only routes bool-typed expressions
        // to this method.
        Expression<Func<PolicyEvaluationContext, CancellationToken, bool>> lambda = Expression.Lambda<Func<PolicyEvaluationContext, CancellationToken, bool>>(booleanExpression, contextParameter, cancellationTokenParameter);

        Func<PolicyEvaluationContext, CancellationToken, bool> synchronousCondition = lambda.Compile();

        // Generate a lightweight wrapper to ensure a stable delegate type. This ensures the cache
        // does not grow over-time when compiled type lambdas are used as a keys.
        return (ctx, t) => Task.FromResult(synchronousCondition(ctx, t));
    }

    /// <summary>
    /// Creates a condition builder for the current compiled <see cref="ICondition"/>.
    /// </summary>
    /// <param name="condition">The compiled <see cref="ICondition"/>.</param>
    /// <param name="name">The condition name.</param>
    /// <returns>Creates the Oasis specific <see cref="OasisConditionBuilder"/>.</returns>
    protected virtual IPolicyConditionBuilder CreatePolicyConditionBuilder(
        ICondition condition,
        string? name
    ) => new OasisConditionBuilder(condition, name);

    /// <summary>
    /// Creates an <see cref="AlfaBaseVisitor{Type}"/> that visits the boolean expression
    /// context to compile it to an <see cref="Expression"/>.
    /// </summary>
    /// <param name="contextParameter">
    /// The compiled boolean expression is a <c>Func&lt;PolicyEvaluationContext,bool&gt;</c>.
    /// <paramref name="contextParameter"/> is provided to aid the expression visitor compile expression
    /// into nested lambda expressions.
    /// </param>
    /// <param name="sourceSymbol">The symbol for the current source.</param>
    /// <param name="cancellationTokenParameter">The cancellation token expression parameter.</param>
    /// <returns>Creates the expression visitor utilized when compiling the policy condition.</returns>
    protected virtual AlfaBaseVisitor<Expression?> CreateExpressionVisitor(
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter,
        Compiler.Symbols.Symbol sourceSymbol
    ) => new ExpressionCompilerVisitor(contextParameter, cancellationTokenParameter, compilerServices, state, SourceFileName, sourceSymbol);
}
