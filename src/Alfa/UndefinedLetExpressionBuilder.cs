/*
 * Supplies a placeholder let expression, under the symbol's name, that throws on Evaluate until a
 * compiled expression is attached. The builder's Expression always returns the same placeholder,
 * so anything that took it earlier sees the expression later given to SetCompiledBuilder.
 */
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

internal class UndefinedLetExpressionBuilder<T> : ILetExpressionBuilder<T>
{
    private UndefinedLetExpression<T> placeholder;

    public UndefinedLetExpressionBuilder(LetExpressionSymbol symbol)
    {
        Name        = symbol.FullyQualifiedName;
        placeholder = new UndefinedLetExpression<T>(symbol.FullyQualifiedName);
    }

    public void SetCompiledBuilder(ILetExpressionBuilder<T> expressionBuilder)
    {
        placeholder.Expression = expressionBuilder.Expression;
    }

    public string Name { get; }
    public ILetExpression<T> Expression => placeholder;
    ILetExpression ILetExpressionBuilder.Expression => Expression;
}

internal class UndefinedLetExpression<T> : ILetExpression<T>
{
    public UndefinedLetExpression(string fullyQualifiedName)
    {
        Name = fullyQualifiedName;
    }

    public string         Name    { get; }
    public bool           HasName => true;
    public ILetExpression<T>? Expression { get; set; }
    /// <summary>
    /// Counts as compiled only when an inner expression is set and that expression itself reports
    /// compiled. A placeholder pointing at another unfilled placeholder therefore still counts as
    /// not compiled.
    /// </summary>
    public bool IsCompiled => Expression is not null && Expression.IsCompiled;

    public Task<T> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
    {
        if (!IsCompiled)
        {
            throw new AlfaCompilerException("This let expression has not been compiled");
        }

        return Expression!.Evaluate(context, ct);
    }
}
