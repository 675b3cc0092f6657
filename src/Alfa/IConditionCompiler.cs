/*
 * Turns an Alfa boolean expression parse node into a condition builder, and one overload also
 * takes a fully qualified condition name.
 */
using Alfa.Parser;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

namespace Cydetra.Enforcer.Alfa;

internal interface IConditionCompiler
{
    IPolicyConditionBuilder Compile(AlfaParser.BooleanExpressionContext context, Symbol sourceSymbol);
    IPolicyConditionBuilder Compile(AlfaParser.BooleanExpressionContext context, Symbol sourceSymbol, string conditionFullyQualifiedName);
}
