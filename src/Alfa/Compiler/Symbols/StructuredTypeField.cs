/*
 * Describes one field of a structured type as a declaration in its own right, without deriving
 * from Symbol. The constructor copies the namespace flag, file and user-code flag from the parent
 * StructuredTypeSymbol and nests the field under the parent's name, so each field gets its own
 * qualified name and can collect references. Equality and hashing use the qualified name, type,
 * file, user-code flag and positions, and leave references out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Antlr4.Runtime;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class StructuredTypeField : ISymbolDeclaration, IEquatable<StructuredTypeField>
    {
        /// <summary>
        /// A HashSet, so references that compare equal are kept once; it is left out of Equals and
        /// GetHashCode, so adding references never changes equality.
        /// </summary>
        public ICollection<SymbolReference> ReferencesToThis { get; } = new HashSet<SymbolReference>();

        public StructuredTypeField(string name, PolicyValueType type, IToken declaringToken, StructuredTypeSymbol parentSymbol)
        {
            Name = name;
            Type = type;
            HasNamespace = parentSymbol.HasNamespace;
            // The parent's name becomes the last namespace segment: parent namespace "acme" and
            // parent "person" give namespace "acme.person" and, for field "petsName", the
            // qualified name "acme.person.petsName".
            NamespaceInfo = new NamespaceInfo(parentSymbol.NamespaceInfo.Namespace + "." + parentSymbol.Name);
            FullyQualifiedName = HasNamespace ? NamespaceInfo.Namespace + "." + name : name;
            IsDeclaredInUserCode = parentSymbol.IsDeclaredInUserCode;
            File = parentSymbol.File;
            // Start and end both come from the single declaring token.
            Start = declaringToken.StartPosition();
            End = declaringToken.EndPosition();
            ParentType = parentSymbol;
        }

        /// <summary>
        /// The name of the field as defined in the Alfa file
        /// </summary>
        public string Name { get; }

        public PolicyValueType Type { get; }

        /// <summary>
        /// Mapped from Type on every read rather than stored.
        /// </summary>
        public Type RuntimeType => PolicyValueMapper.FromPolicyValueType(Type);

        public bool HasNamespace { get; }

        public NamespaceInfo NamespaceInfo { get; }

        public string FullyQualifiedName { get; }

        public bool IsDeclaredInUserCode { get; }

        public string File { get; }

        public SourcePosition Start { get; }
        public SourcePosition End { get; }

        public StructuredTypeSymbol ParentType { get; }

        public void AddReference(string file, SourcePosition start, SourcePosition end, Symbol sourceSymbol)
        {
            // The reference carries this field's own name, namespace and qualified name, not those
            // of the parent type.
            ReferencesToThis.Add(new SymbolReference(Name, NamespaceInfo.Namespace, FullyQualifiedName, file, start, end, this, sourceSymbol));
        }

        public void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }

        public bool Equals(StructuredTypeField other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            return IsDeclaredInUserCode == other.IsDeclaredInUserCode &&
                   FullyQualifiedName == other.FullyQualifiedName &&
                   Type == other.Type &&
                   File == other.File &&
                   Start.Equals(other.Start) &&
                   End.Equals(other.End);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact runtime type match, so an instance of a derived type never equals
            // a StructuredTypeField.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((StructuredTypeField) obj);
        }

        public override int GetHashCode()
        {
            // ReSharper disable once NonReadonlyMemberInGetHashCode
            return ((((IsDeclaredInUserCode.GetHashCode() * 397 ^ FullyQualifiedName.GetHashCode()) * 397 ^ (int)Type) * 397 ^ File.GetHashCode()) * 397 ^ Start.GetHashCode()) * 397 ^ End.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // The first line gives the name, the type name and the span; each reference then
            // follows on its own tab-indented line.
            builder.AppendLine($"Structured field {Name}:{Enum.GetName(typeof(PolicyValueType), this.Type)} declared at {File} ({Start})-({End})");
            builder.AppendLine("References:");

            foreach (var reference in ReferencesToThis)
            {
                builder.AppendLine($"\t{reference}");
            }

            return builder.ToString();
        }
    }
}
