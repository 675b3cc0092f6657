namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

/// <summary>
/// One use of a symbol, linking the symbol used to the symbol whose body contains the use.
/// </summary>
internal interface ISymbolReference : IDeclarationLocation
{
    ISymbolDeclaration ReferredToSymbol { get; }

    // The symbol that contains this reference
    ISymbolDeclaration ReferringSymbol { get; }
}
