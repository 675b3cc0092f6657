/*
 * A parse-tree listener that also exposes a SymbolTable to its caller.
 */
using Antlr4.Runtime.Tree;

namespace Cydetra.Enforcer.Alfa;

internal interface IAlfaCompilerFirstPassListener : IParseTreeListener
{
    SymbolTable SymbolTable { get; }
}
