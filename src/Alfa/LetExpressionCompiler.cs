/*
 * Turns the parse tree of a let expression into a delegate taking a PolicyEvaluationContext and a
 * CancellationToken and returning Task<T>. Both public Compile overloads go to InternalCompile. It
 * has a visitor build a System.Linq.Expressions tree, checks that the tree's type is T or Task<T>,
 * compiles it into a lambda and wraps that with diagnostic logging. On failure it records an error
 * with the compiler services and returns an UndefinedLetExpressionBuilder rather than throwing.
 */
using System.Linq.Expressions;
using Antlr4.Runtime;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Alfa.Printing;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

internal class LetExpressionCompiler<T> : ILetExpressionCompiler
{
    private readonly IAlfaCompilerServices compilerServices;
    private readonly AlfaCompilerState     state;
    private readonly string                sourceFileName;

    public LetExpressionCompiler(IAlfaCompilerServices compilerServices, AlfaCompilerState state, string sourceFileName)
    {
        this.compilerServices = compilerServices;
        this.state            = state;
        this.sourceFileName   = sourceFileName;
    }

    public ILetExpressionBuilder Compile(
        global::Alfa.Parser.AlfaParser.LetExpressionBodyContext context,
        LetExpressionSymbol symbol,
        string fullyQualifiedName
    )
    {
        return InternalCompile(context, symbol, fullyQualifiedName);
    }

    public ILetExpressionBuilder Compile(
        global::Alfa.Parser.AlfaParser.BooleanExpressionContext context,
        LetExpressionSymbol symbol,
        string fullyQualifiedName
    )
    {
        return InternalCompile(context, symbol, fullyQualifiedName);
    }

    private ILetExpressionBuilder InternalCompile(
        ParserRuleContext context,
        LetExpressionSymbol symbol,
        string fullyQualifiedName
    )
    {
        // These two parameter objects go to the visitor and later to Expression.Lambda. The lambda
        // must be built with the very instances the tree refers to, otherwise Compile fails
        // because the tree uses parameters the lambda does not define.
        var contextParameter           = Expression.Parameter(typeof(PolicyEvaluationContext));
        var cancellationTokenParameter = Expression.Parameter(typeof(CancellationToken));

        var letExpression = CreateExpressionVisitor(contextParameter, cancellationTokenParameter, symbol)
           .Visit(context);

        // A null tree means the visitor could not translate the context. The error message prints
        // the source text and the fullyQualifiedName argument.
        if (letExpression is null)
        {
            compilerServices.AddError(
                sourceFileName,
                context,
                $"Unable to compile expression {fullyQualifiedName}: {new ExpressionPrinter().Visit(context)}"
            );
            return new UndefinedLetExpressionBuilder<T>(symbol);
        }

        if (!ExpressionReturnMatchesDeclaredType(letExpression, symbol))
        {
            compilerServices.AddError(
                sourceFileName,
                context,
                $"Unable to compile expression {fullyQualifiedName}: The type returned by the expression does not match the declared type {symbol.TypeDeclaration.Text}"
            );
            return new UndefinedLetExpressionBuilder<T>(symbol);
        }

        // The builder and the expression are both named from symbol.FullyQualifiedName; the
        // fullyQualifiedName argument appears only in the error messages above.
        return new LetExpressionBuilder<T>(
            new DelegateLetExpression<T>(
                CompileExpressionWithDiagnostics(
                    letExpression,
                    context,
                    contextParameter,
                    cancellationTokenParameter
                ),
                symbol.FullyQualifiedName
            ),
            symbol.FullyQualifiedName
        );
    }

    /// <summary>
    /// Uses exact type equality. With T = bool, a tree typed bool or Task&lt;bool&gt; passes, while
    /// a tree typed int or Task&lt;object&gt; fails.
    /// </summary>
    private bool ExpressionReturnMatchesDeclaredType(Expression letExpression, LetExpressionSymbol symbol)
    {
        return letExpression.Type == typeof(T) || letExpression.Type == typeof(Task<T>);
    }

    private Func<PolicyEvaluationContext, CancellationToken, Task<T>> CompileExpressionWithDiagnostics(
        Expression letExpression,
        ParserRuleContext context,
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter
    )
    {
        var lambda = 
            CompileExpression(letExpression, contextParameter, cancellationTokenParameter);
        return new ExpressionDiagnosticsDecorator<T>(sourceFileName, context, lambda).WithDiagnostics();
    }

    private Func<PolicyEvaluationContext, CancellationToken, Task<T>> CompileExpression(
        Expression letExpression,
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter
    )
    {
        // Makes the same two-way test as ExpressionReturnMatchesDeclaredType, so a tree arriving
        // through InternalCompile takes one of these two branches.
        if (letExpression.Type == typeof(T))
        {
            return CompileSynchronousCondition(letExpression, contextParameter, cancellationTokenParameter);
        }

        if (letExpression.Type == typeof(Task<T>))
        {
            return CompileAsynchronousCondition(letExpression, contextParameter, cancellationTokenParameter);
        }

        throw new AlfaCompilerExpressionException(
            $"Can't compile Task<T> lambda from expression of {letExpression.Type}"
        );
    }

    private Func<PolicyEvaluationContext, CancellationToken, Task<T>> CompileSynchronousCondition(
        Expression letExpression,
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter
    )
    {
        var compiledLambda = Expression.Lambda<Func<PolicyEvaluationContext, CancellationToken, T>>(
                                           letExpression,
                                           contextParameter,
                                           cancellationTokenParameter
                                       )
                                       .Compile();

        // Wraps the synchronous result in a completed task. An exception from compiledLambda is
        // thrown by the call itself rather than stored in a task, and the decorator's try block
        // catches both forms.
        return (ctx, t) =>
                   Task.FromResult(compiledLambda(ctx, t));
    }

    private Func<PolicyEvaluationContext, CancellationToken, Task<T>> CompileAsynchronousCondition(
        Expression letExpression,
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter
    )
    {
        Expression<Func<PolicyEvaluationContext, CancellationToken, Task<T>>> lambda =
            Expression.Lambda<Func<PolicyEvaluationContext, CancellationToken, Task<T>>>(
                letExpression,
                contextParameter,
                cancellationTokenParameter
            );

        var condition = lambda.Compile();

        // The tree already yields Task<T>, so its compiled delegate is used as is through a
        // forwarding lambda.
        return (ctx, t) => condition(ctx, t);
    }

    /// <summary>
    /// Protected and virtual, so a subclass can supply a different visitor. InternalCompile treats
    /// a null result from the visitor as a failed translation.
    /// </summary>
    protected virtual global::Alfa.Parser.AlfaBaseVisitor<Expression> CreateExpressionVisitor(
        ParameterExpression contextParameter,
        ParameterExpression cancellationTokenParameter,
        Symbol sourceSymbol)
    {
        return new ExpressionCompilerVisitor(
            contextParameter,
            cancellationTokenParameter,
            compilerServices,
            state,
            sourceFileName,
            sourceSymbol
        );
    }
}
