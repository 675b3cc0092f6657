using System.Collections.Generic;
 

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

/// <summary>
/// One signature of a function, linked back to the function declaration it belongs to.
/// </summary>
internal interface IFunctionSignatureDeclaration : IDeclarationLocation
{
    // The declaration of the function that this signature belongs to.
    ISymbolDeclaration FunctionDeclaration { get; }

    // When a function declaration is actually an overload of another function, this
    // represents all of the references where this function is being referred to. This
    // includes all invocations of this function in the same file, and all references
    // to this function in other files.
    ICollection<ISymbolReference> ReferencesToThis { get; }
}
