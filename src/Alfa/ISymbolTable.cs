/*
 * Symbol lookup. It searches by simple name within namespace scopes, can return many matches, or
 * looks up a fully qualified name directly or through a Try variant. It can also list all symbols
 * and namespaces.
 */
using System.Collections.Generic;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

namespace Cydetra.Enforcer.Alfa;

internal interface ISymbolTable
{
    IEnumerable<Symbol> Find(string symbolName, NamespaceInfo scopes);
    Symbol FindFullyQualified(string fullyQualifiedName);
    bool TryFindFullyQualified(string fullyQualifiedName, out Symbol symbol);
    IEnumerable<Symbol> GetAll();
    IEnumerable<string> GetNamespaces();
}
