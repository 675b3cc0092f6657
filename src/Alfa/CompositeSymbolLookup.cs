/*
 * Merges several symbol lookups into one by passing each query to every inner lookup in array
 * order and joining their results, so duplicates across lookups are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

namespace Cydetra.Enforcer.Alfa
{
    internal class CompositeSymbolLookup : ISymbolLookup
    {
        private readonly ISymbolLookup[] symbolLookups;

        public CompositeSymbolLookup(params ISymbolLookup[] symbolLookups)
        {
            this.symbolLookups = symbolLookups ?? throw new ArgumentNullException(nameof(symbolLookups));
        }

        public IEnumerable<Symbol> Find(string symbolName)
        {
            // SelectMany is deferred, so the inner lookups are queried only when the result is
            // enumerated, and again on each new enumeration.
            return this.symbolLookups.SelectMany(sl => sl.Find(symbolName));
        }

        public IEnumerable<Symbol> Find(string symbolName, IEnumerable<string> namespacesInScope)
        {
            return this.symbolLookups.SelectMany(sl => sl.Find(symbolName, namespacesInScope));
        }

        public IEnumerable<Symbol> All()
        {
            return this.symbolLookups.SelectMany(sl => sl.All());
        }
    }
}
