/*
 * Holds a namespace name and its ordered import list and computes the set of namespace names in
 * scope for symbol lookup. Equality and hashing cover both the name and the imports in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cydetra.Enforcer.Alfa
{
    internal class NamespaceInfo : IEquatable<NamespaceInfo>
    {
        /// <summary>
        /// The order matters: it decides Equals and GetHashCode, and Import calls change both
        /// results for an existing instance.
        /// </summary>
        private readonly List<string> imports;

        /// <summary>
        /// A null ns throws, while null imports become an empty list. ToList copies the given
        /// imports, so later changes to the caller's collection do not affect this instance.
        /// </summary>
        public NamespaceInfo(string ns, IEnumerable<string> namespaceImports = null)
        {
            if (ns == null)
            {
                throw new ArgumentNullException(nameof(ns));
            }

            Namespace = ns;
            imports = namespaceImports?.ToList() ?? new List<string>();
        }

        public string Namespace { get; }

        public IReadOnlyCollection<string> Imports => imports.AsReadOnly();
        
        public void Import(string @namespace)
        {
            imports.Add(@namespace);
        }

        public void Import(IEnumerable<string> namespaces)
        {
            imports.AddRange(namespaces);
        }

        /// <summary>
        /// Example: namespace "a.b" with imports "c.*" and "d" gives "a", "a.b", "a.b.c", "c",
        /// "c.*", "a.b.c.*", "d" and "a.b.d". A wildcard import adds both roots and then also falls
        /// through to the plain additions. A bare "*" is added alone.
        /// </summary>
        public IEnumerable<string> NamespacesInScope()
        {
            var scope = new HashSet<string>();
            scope.AddRange(ParentsAndSelf(Namespace));

            foreach (var import in Imports)
            {
                if (import == "*")
                {
                    scope.Add(import); // Imports everything
                    continue;
                }

                if (import.EndsWith(".*"))
                {
                    var importRoot = import.Substring(0, import.Length - 2);
                    scope.Add(this.Namespace + "." + importRoot); // Imports this namespace "*" from the importer's namespace
                    scope.Add(importRoot); //Imports this namespace "*"
                }

                scope.Add(import);
                scope.Add(this.Namespace + "." + import);
            }

            return scope;
        }

        /// <summary>
        /// Example: "a.b.c" yields "a", "a.b", "a.b.c". An empty name yields one empty string,
        /// because Split returns one empty segment.
        /// </summary>
        private IEnumerable<string> ParentsAndSelf(string source)
        {
            var segments = source.Split('.');
            StringBuilder builder = new StringBuilder();
            var isFirst = true;
            foreach(var segment in segments)
            {
                if (!isFirst)
                {
                    builder.Append('.');   
                }

                builder.Append(segment);

                yield return builder.ToString();
                isFirst = false;
            }         
        }

        #region Equality
        
        /// <inheritdoc />
        public bool Equals(NamespaceInfo other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // SequenceEqual makes the same imports in a different order unequal, which matches the
            // order-dependent hash below.
            return imports.SequenceEqual(other.imports) && Namespace == other.Namespace;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Compares exact runtime types, so a subclass instance never equals a base instance.
            return obj.GetType() == this.GetType() && Equals((NamespaceInfo)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 31 at each step makes the hash depend on import order. unchecked
                // lets the arithmetic wrap instead of throwing on overflow.
                var importsHash = imports != null ? imports.Aggregate(0, (hash, import) => hash * 31 + (import != null ? import.GetHashCode() : 0)) : 0;
                return (importsHash * 397) ^ (Namespace != null ? Namespace.GetHashCode() : 0);
            }
        }
        #endregion
    }
}
