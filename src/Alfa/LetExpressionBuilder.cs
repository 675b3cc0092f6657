/*
 * Holds a compiled let expression with its name, exposing it through both the typed and the
 * untyped ILetExpressionBuilder Expression.
 */
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

namespace Cydetra.Enforcer.Alfa;

internal class LetExpressionBuilder<T> : ILetExpressionBuilder<T>
{
    public LetExpressionBuilder(ILetExpression<T> expression, string name)
    {
        Expression = expression;
        Name       = name;
    }

    public string         Name       { get; }
    public ILetExpression<T> Expression { get; }
    ILetExpression ILetExpressionBuilder.Expression => Expression;
}
