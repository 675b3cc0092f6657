/*
 * Holds the symbols declared in one source and answers name lookups over them. Add keeps a list in
 * declaration order plus a set of fully qualified names, so a duplicate is reported and the first
 * declaration is kept. Find resolves a name that may be fully qualified, simple or partly
 * qualified against the namespaces in scope. FindFullyQualified requires the exact name.
 * AddNamespace separately records namespace prefixes for GetNamespaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using Antlr4.Runtime;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa
{
    internal class SymbolTable : ISymbolTable
    {
        private readonly IAuthorizationPolicyCompilerServices compilerServices;
        private readonly List<Symbol> symbols;
        private readonly string sourceFileName;
        /// <summary>
        /// Mirrors the FullyQualifiedName of every entry in symbols; Add updates both together, so
        /// FindFullyQualified can turn away misses without scanning the list.
        /// </summary>
        private readonly HashSet<string> fullyQualifiedNames = new();
        private readonly HashSet<string> namespaces = new();

        public SymbolTable(IAuthorizationPolicyCompilerServices compilerServices, string sourceFileName)
        {
            if (string.IsNullOrWhiteSpace(sourceFileName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName));
            }

            this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
            this.sourceFileName = sourceFileName;
            symbols = new List<Symbol>();
        }

        /// <summary>
        /// Registers every prefix: a.b.c adds a, a.b and a.b.c, so GetNamespaces lists parent
        /// namespaces even when nothing is declared directly in them.
        /// </summary>
        internal virtual void AddNamespace(string ns)
        {
            var parts = ns.Split('.');
            var nsBuilder = new StringBuilder();
            var first = true;
            foreach (var p in parts)
            {
                if (!first) nsBuilder.Append('.');
                nsBuilder.Append(p);
                namespaces.Add(nsBuilder.ToString());
                first = false;
            }
        }

        internal virtual void Add(Symbol symbol)
        {
            if (this.fullyQualifiedNames.Contains(symbol.FullyQualifiedName))
            {
                // The later declaration is reported at its own position and dropped.
                compilerServices.AddError(sourceFileName, symbol.Start, symbol.End, "Duplicate declaration: A symbol named " + symbol.FullyQualifiedName + " already exists.");
                return;
            }

            this.symbols.Add(symbol);
            this.fullyQualifiedNames.Add(symbol.FullyQualifiedName);
        }

        public IEnumerable<Symbol> Symbols => this.symbols.AsReadOnly();

        /// <summary>
        /// A lazy iterator: nothing runs, not even NamespacesInScope, until the result is
        /// enumerated. An empty or whitespace name yields nothing, and each symbol is yielded at
        /// most once, in declaration order.
        /// </summary>
        public virtual IEnumerable<Symbol> Find(string symbolName, NamespaceInfo scopes)
        {
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                yield break;
            }

            var allNamespacesInScope = scopes.NamespacesInScope().ToList();

            foreach (var symbol in this.symbols)
            {
                if (symbol.FullyQualifiedName == symbolName)
                {
                    // An exact fully qualified match is returned whatever the scopes are.
                    yield return symbol;
                    continue;
                }

                // Single step naming (e.g. MyAttribute) or partial namespace (e.g. MyStructuredType.MyAttribute)
                if (IsSymbolNameMatch(symbolName, symbol))
                {
                    foreach (var scope in allNamespacesInScope)
                    {
                        // The first scope that accepts the symbol yields it, and the remaining
                        // scopes are skipped.
                        if (symbol.IsInScope(scope))
                        {
                            yield return symbol;
                            break;
                        }

                        // For a partly qualified name, the qualifier is appended to the scope:
                        // MyType.MyAttr looked up in scope a.b tests a.b.MyType.
                        if (symbolName.Contains('.'))
                        {
                            var parentName = symbolName.Substring(0, symbolName.LastIndexOf('.'));
                            if (symbol.IsInScope(scope + '.' + parentName))
                            {
                                yield return symbol;
                                break;
                            }
                        }
                    }
                }
            }
        }

        private static bool IsSymbolNameMatch(string symbolName, Symbol symbol)
        {
            if (symbolName.Contains('.'))
            {
                // A suffix test on whole segments, so "a.B.C" matches "x.a.B.C" but not "xa.B.C";
                // the scope checks in Find narrow the result.
                if (!("." + symbol.FullyQualifiedName).EndsWith("." + symbolName))
                {
                    return false;
                }
            }
            else if (symbol.Name != symbolName)
            {
                return false;
            }
            return true;
        }

        public Symbol? FindFullyQualified(string fullyQualifiedName)
        {
            if (!fullyQualifiedNames.Contains(fullyQualifiedName))
            {
                return null;
            }

            // A linear scan; Add allows only one symbol per fully qualified name, so the first
            // match is the only one.
            return this.symbols.FirstOrDefault(s => s.FullyQualifiedName == fullyQualifiedName);
        }

        public bool TryFindFullyQualified(string fullyQualifiedName, [NotNullWhen(true)] out Symbol? symbol)
        {
            symbol = this.FindFullyQualified(fullyQualifiedName);
            return symbol != null;
        }

        public IEnumerable<Symbol> GetAll() => this.symbols.AsReadOnly();

        /// <summary>
        /// Returns a snapshot array, so later AddNamespace calls do not change a result already
        /// handed out.
        /// </summary>
        public IEnumerable<string> GetNamespaces() => this.namespaces.ToArray();
    }
}
