/*
 * Presents several symbol tables as one, searching them in the order they were added. Find and
 * GetAll join the results of every table and keep duplicates, while GetNamespaces removes
 * duplicates through a HashSet.
 */
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Alfa;

class CompositeSymbolTable : ISymbolTable
{
    private readonly List<ISymbolTable> symbolLookups;

    public CompositeSymbolTable(params ISymbolTable[] symbolLookups)
    {
        // The params array is copied into a list, so Add can append tables later.
        this.symbolLookups = symbolLookups?.ToList() ?? throw new ArgumentNullException(nameof(symbolLookups));
    }

    public void Add(ISymbolTable symbolTable)
    {
        symbolLookups.Add(symbolTable);
    }

    public IEnumerable<Symbol> Find(string symbolName, NamespaceInfo scopes)
        => symbolLookups.SelectMany(sl => sl.Find(symbolName, scopes));

    /// <summary>
    /// The first table returning a non-null symbol wins, so earlier tables shadow later ones. When
    /// no table has the name, an AlfaCompilerException is thrown, whereas TryFindFullyQualified
    /// returns false with null.
    /// </summary>
    public Symbol FindFullyQualified(string fullyQualifiedName)
    {
        foreach (ISymbolTable symbolTable in symbolLookups)
        {
            Symbol symbol = symbolTable.FindFullyQualified(fullyQualifiedName);

            if (symbol is not null)
            {
                return symbol;
            }
        }

        throw new AlfaCompilerException($"Symbol not found: {fullyQualifiedName}");
    }

    public bool TryFindFullyQualified(string fullyQualifiedName, out Symbol symbol)
    {
        foreach (ISymbolTable symbolTable in symbolLookups)
        {
            if (symbolTable.TryFindFullyQualified(fullyQualifiedName, out symbol))
                return true;
        }

        symbol = null;
        return false;
    }

    public IEnumerable<Symbol> GetAll()
        => symbolLookups.SelectMany(sl => sl.GetAll());

    public IEnumerable<string> GetNamespaces()
        => new HashSet<string>(symbolLookups.SelectMany(sl => sl.GetNamespaces()));
}
