/*
 * Abstract base for compiler symbols. It fixes the name, namespace, qualified name, declaring file
 * and start/end positions at construction, and collects incoming references in ReferencesToThis
 * through AddReference. Scope checks compare the symbol's namespace with exact or wildcard
 * namespace strings, and IsInCircularReference walks the incoming references back to the symbol.
 * Equality and hashing use the qualified name, user-code flag, file and positions, not the
 * references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    abstract class Symbol : ISymbolDeclaration, IEquatable<Symbol>
    {
        public abstract void Accept(ISymbolVisitor symbolVisitor);

        /// <summary>
        /// Converts the declaring token to start and end positions, then chains to the
        /// position-based constructor so both paths set fields the same way.
        /// </summary>
        protected Symbol(string name, bool hasNamespace, NamespaceInfo namespaceInfo, IToken declaringToken, string declaredInFile, bool isDeclaredInUserCode) : this(name, hasNamespace, namespaceInfo, declaringToken.StartPosition(), declaringToken.EndPosition(), declaredInFile, isDeclaredInUserCode)
        {
        }

        public ICollection<SymbolReference> ReferencesToThis { get; } = new HashSet<SymbolReference>();

        protected Symbol(string name, bool hasNamespace, NamespaceInfo namespaceInfo, SourcePosition start, SourcePosition end, string declaredInFile, bool isDeclaredInUserCode)
        {
            Name = name;
            NamespaceInfo = namespaceInfo;
            HasNamespace = hasNamespace;
            // For example, namespace "acme.hr" and name "rule1" give "acme.hr.rule1"; when
            // hasNamespace is false the result is just "rule1".
            FullyQualifiedName = HasNamespace ? namespaceInfo.Namespace + "." + name : name;
            Start = start;
            End = end;
            File = declaredInFile;
            IsDeclaredInUserCode = isDeclaredInUserCode;
        }

        public string Name { get; }

        public bool HasNamespace { get; }

        public NamespaceInfo NamespaceInfo { get; }

        public virtual string FullyQualifiedName { get; }

        public bool IsDeclaredInUserCode { get; }

        public string File { get; }

        public SourcePosition Start { get; }
        public SourcePosition End { get; }

        public void AddReference(string file, SourcePosition start, SourcePosition end, Symbol sourceSymbol)
        {
            ReferencesToThis.Add(new SymbolReference(Name, NamespaceInfo.Namespace, FullyQualifiedName, file, start, end, this, sourceSymbol));
        }

        /// <summary>
        /// Passes each import to NamespaceInfo.Import in order; an empty sequence changes nothing.
        /// </summary>
        public void AddNamespaceImports(IEnumerable<string> imports)
        {
            foreach (string import in imports)
            {
                this.NamespaceInfo.Import(import);
            }
        }

        public bool IsInScope(IEnumerable<string> namespacesToTest)
        {
            // True if any listed namespace passes the single-namespace test; an empty list returns
            // false, even for a symbol without a namespace, because Any never calls the test.
            return namespacesToTest.Any(IsInScope);
        }

        public bool IsInScope(string namespaceToTest)
        {
            // A symbol without a namespace is visible from every namespace.
            if (!HasNamespace)
            {
                return true;
            }

            if (namespaceToTest.EndsWith("*"))
            {
                // A lone "*" is handled first because the substring below would get length -1 and
                // throw.
                if (namespaceToTest == "*")
                {
                    return true;
                }

                // Drops the last two characters, then tests the namespace and those under it. E.g.
                // "acme.*" covers "acme" and "acme.hr", not "acmex".
                string nsWithWildcardRemoved = namespaceToTest.Substring(0, namespaceToTest.Length - 2);

                return (NamespaceInfo.Namespace + ".").StartsWith(nsWithWildcardRemoved + ".");
            }

            // Otherwise only an exact, case-sensitive string match counts; imports are not
            // consulted here.
            return NamespaceInfo.Namespace == namespaceToTest;
        }

    /// <summary>
    /// This method tries to prove this symbol forms part of a circular reference.
    /// Given the reference list:
    /// A -> B -> C -> D -> A
    /// This method will return true.
    /// </summary>
    /// <returns>True if this symbol is part of a circular reference</returns>
    public bool IsInCircularReference()
        {
            // Depth-first walk over the symbols that refer to this one, then over the symbols that
            // refer to those, and so on. For A -> B -> C -> D -> A: A is referenced by D, so D is
            // pushed, then C, then B, and B's referrer is A, which returns true.
            Stack<Symbol> stack = new Stack<Symbol>();
            var processed = new HashSet<Symbol>();
            stack.Push(this);

            while (stack.Count > 0)
            {
                var element = stack.Pop();
                // Symbols are marked when popped, not when pushed, so one symbol may sit on the
                // stack twice; the set still stops endless loops through cycles that do not
                // contain this symbol.
                processed.Add(element);

                foreach (var neighbour in element.ReferencesToThis.Select(r => r.ReferringSymbol).Cast<Symbol>())
                {
                    // Symbol does not overload ==, so this is reference equality; a distinct
                    // instance that is Equals to this one does not end the walk. A symbol that
                    // refers to itself returns true on the first pass.
                    if (neighbour == this)
                    {
                        return true;
                    }
                    if (!processed.Contains(neighbour) && neighbour != null)  // Simply removes null values
                    {
                        stack.Push(neighbour);
                    }
                }
            }

            return false;
        }

        public override string ToString()
        {
            // For example "acme.hr.rule1 - RuleSymbol".
            return $"{FullyQualifiedName} - {GetType().Name}";
        }

        public bool Equals(Symbol other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Name and namespace are covered through FullyQualifiedName; the runtime type is not
            // compared here, so two different symbol kinds at the same position are equal through
            // this overload.
            return FullyQualifiedName == other.FullyQualifiedName &&
                   IsDeclaredInUserCode == other.IsDeclaredInUserCode &&
                   File == other.File &&
                   Start.Equals(other.Start) &&
                   End.Equals(other.End);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact runtime type match, so Equals(object) tells apart, for example, a
            // PolicySymbol and a RuleSymbol that share a name and position.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((Symbol) obj);
        }

        public override int GetHashCode()
        {
            // ReSharper disable once NonReadonlyMemberInGetHashCode
            return (((((FullyQualifiedName != null ? FullyQualifiedName.GetHashCode() : 0)*397) ^ IsDeclaredInUserCode.GetHashCode())*397 ^ (File != null ? File.GetHashCode() : 0))*397 ^ Start.GetHashCode())*397 ^ End.GetHashCode();
        }
    }
}
