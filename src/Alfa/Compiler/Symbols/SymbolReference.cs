using Cydetra.Enforcer.PAP;

using System;
using System.Linq;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
	/// <summary>
	/// A Placeholder for a reference to a Symbol
	/// </summary>
	/// <seealso cref="ISymbolReference" />
	internal class SymbolReference : IEquatable<SymbolReference>, ISymbolReference
	{
		/// <summary>
		/// targetSymbol becomes ReferredToSymbol and sourceSymbol becomes ReferringSymbol, so
		/// callers pass the target before the source.
		/// </summary>
		internal SymbolReference(string name, string ns, string fullyQualifiedName, string file, SourcePosition start, SourcePosition end,  ISymbolDeclaration targetSymbol, ISymbolDeclaration sourceSymbol)
		{
			Name = name;
			Namespace = ns;
			FullyQualifiedName = fullyQualifiedName;
			File = file;
			Start = start;
			End = end;
			ReferredToSymbol = targetSymbol; 
			ReferringSymbol = sourceSymbol;
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name { get; }
		/// <summary>
		/// Gets the namespace.
		/// </summary>
		/// <value>
		/// The namespace.
		/// </value>
		public string Namespace { get; }
		/// <summary>
		/// Gets the fully qualified name.
		/// </summary>
		/// <value>
		/// The fully qualified name.
		/// </value>
		public string FullyQualifiedName { get; }
		/// <summary>
		/// Gets the file.
		/// </summary>
		/// <value>
		/// The file.
		/// </value>
		public string File { get; }
		/// <summary>
		/// Gets the start.
		/// </summary>
		/// <value>
		/// The start.
		/// </value>
		public SourcePosition Start { get; }
		/// <summary>
		/// Gets the end.
		/// </summary>
		/// <value>
		/// The end.
		/// </value>
		public SourcePosition End { get; }

		/// <summary>
		/// Gets the referred to symbol.
		/// </summary>
		/// <value>
		/// The referred to symbol.
		/// </value>
		public ISymbolDeclaration ReferredToSymbol { get; }

		/// <summary>
		/// Gets the referring symbol.
		/// </summary>
		/// <value>
		/// The referring symbol.
		/// </value>
		public ISymbolDeclaration ReferringSymbol { get; }
		/// <summary>
		/// Determines whether the specified <see cref="SymbolReference" /> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="SymbolReference" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="SymbolReference" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(SymbolReference other)
		{
			if (other == null)
			{
				return false;
			}
			// same instance
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Only FullyQualifiedName, File, Start and End decide equality. Name, Namespace and
			// both symbols are ignored, so two references to the same name over the same span are
			// equal even if they come from different referring symbols.
			if(FullyQualifiedName == other.FullyQualifiedName && File == other.File)
			{
				if (Start.Equals(other.Start)) 
				{
					return End.Equals(other.End);

				}
			}
			return false;
		}
		/// <summary>
		/// Determines whether the specified <see cref="object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			// same instance

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// same type

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((SymbolReference)obj);
		}
		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash uses the same four fields as Equals, so equal references hash alike. Keep
			// the two in step. unchecked lets the multiply wrap instead of throwing in a checked
			// build.
			unchecked
			{
				// A null string adds 0, so a null name and a null file still produce a hash.
				int hashCode = FullyQualifiedName != null ? FullyQualifiedName.GetHashCode() : 0;
				// Multiplying by 397 before each XOR makes field order count. Swapping Start and
				// End gives a different hash.
				hashCode = (hashCode * 397) ^ (File != null ? File.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ Start.GetHashCode();
				hashCode = (hashCode * 397) ^ End.GetHashCode();
				return hashCode;
			}
		}
		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return $"Reference to {FullyQualifiedName} at {File} {Start}-{End} from {ReferringSymbol.FullyQualifiedName}";
		}
		/// <summary>
		/// Accepts the specified symbol visitor.
		/// </summary>
		/// <param name="symbolVisitor">The symbol visitor.</param>
		public virtual void Accept(ISymbolVisitor symbolVisitor)
		{
			// This is double dispatch: the visitor's overload for SymbolReference runs.
			symbolVisitor.Visit(this);
		}
	}
}
