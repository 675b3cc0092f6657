/*
 * Compiles let expression bodies or boolean expressions, together with their symbol and name, into
 * builders. A builder exposes a name and an untyped expression.
 */
using Alfa.Parser;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa;

internal interface ILetExpressionBuilder
{
    string Name { get; }
    ILetExpression Expression { get; }
}

internal interface ILetExpressionBuilder<T> : ILetExpressionBuilder
{
    /// <summary>
    /// The typed builder hides the untyped Expression with an ILetExpression&lt;T&gt;.
    /// </summary>
    new ILetExpression<T> Expression { get; }
}

internal interface ILetExpressionCompiler
{
    ILetExpressionBuilder Compile(AlfaParser.LetExpressionBodyContext context, LetExpressionSymbol symbol, string name);
    ILetExpressionBuilder Compile(AlfaParser.BooleanExpressionContext context, LetExpressionSymbol symbol, string name);
}
