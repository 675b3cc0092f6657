/*
 * Symbols implement Accept so that a visitor can be handed to them.
 */
namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

internal interface ISymbolVisitable
{
    void Accept(ISymbolVisitor symbolVisitor);
}
