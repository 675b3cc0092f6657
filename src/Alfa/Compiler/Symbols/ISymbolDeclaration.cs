using System.Collections.Generic;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

internal interface ISymbolDeclaration : IDeclarationLocation
{
    /// <summary>
    ///     Indicates whether the definition was found within the policy being compiled,
    ///     or if it was found within referenced code.
    /// </summary>
    bool IsDeclaredInUserCode { get; }

    /// <summary>
    /// Every place in source that refers to this declaration, across all compiled files.
    /// </summary>
    ICollection<SymbolReference> ReferencesToThis { get; }

    string Name { get; }
    bool HasNamespace { get; }
    NamespaceInfo NamespaceInfo { get; }
    string FullyQualifiedName { get; }
    /// <summary>
    /// Records one more use of this declaration, keeping the symbol that holds that use.
    /// </summary>
    void AddReference(string file, SourcePosition start, SourcePosition end, Symbol sourceSymbol);
}
