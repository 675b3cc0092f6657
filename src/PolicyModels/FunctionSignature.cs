/*
 * Symbol-table entry for a policy function's signature: an ordered argument list and a return
 * type, plus the source file and span when declared in user code. Built-in signatures come from
 * Embedded and have no declaration, file or positions. Equality compares only argument order and
 * types and the return type, so a user-declared and an embedded signature with the same types are
 * equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;

namespace Cydetra.Enforcer.PolicyModels
{
    internal class FunctionSignature : IFunctionSignatureDeclaration, IEquatable<FunctionSignature>
    {
        /// <summary>
        /// Starts empty; being a HashSet, adding an equal reference twice keeps a single entry.
        /// </summary>
        public ICollection<ISymbolReference> ReferencesToThis { get; } = new HashSet<ISymbolReference>();

        public FunctionSignature(FunctionArgument[] arguments, FunctionArgument returnType,
            FunctionSymbol functionSymbol, string declaredInFile, PAP.SourcePosition declarationStart,
            PAP.SourcePosition declarationEnd)
        {
            Arguments = arguments;
            ReturnType = returnType;
            FunctionDeclaration = functionSymbol;
            File = declaredInFile;
            Start = declarationStart;
            End = declarationEnd;
            IsDeclaredInUserCode = true;
        }

        private FunctionSignature(FunctionArgument[] arguments, FunctionArgument returnType)
        {
            Arguments = arguments;
            ReturnType = returnType;
            IsDeclaredInUserCode = false;
        }

        /// <summary>
        /// Leaves FunctionDeclaration, File, Start and End at their default values and marks the
        /// signature as not from user code.
        /// </summary>
        public static FunctionSignature Embedded(FunctionArgument[] arguments, FunctionArgument returnType)
        {
            return new FunctionSignature(arguments, returnType);
        }

        public FunctionArgument[] Arguments { get; }
        public FunctionArgument ReturnType { get; }
        public ISymbolDeclaration FunctionDeclaration { get; }

        public bool IsDeclaredInUserCode { get; }

        public string File { get; }

        public PAP.SourcePosition Start { get; }

        public PAP.SourcePosition End { get; }

        public override string ToString()
        {
            var arguments = string.Join(",", Arguments.Select(a => a.ToString()));
            // E.g. arguments String and bag of Integer returning Boolean give "Boolean
            // Func(String,bag[Integer])".
            return $"{ReturnType} Func({arguments})";
        }


        public virtual void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }

        #region Equality

        public bool Equals(FunctionSignature other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Arguments must match pairwise in order under FunctionArgument equality, which
            // ignores names; the static Equals also treats two null return types as equal.
            return Arguments.SequenceEqual(other.Arguments) && Equals(ReturnType, other.ReturnType);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((FunctionSignature) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the arguments in order, as Equals compares them.
                return ((Arguments != null ? Arguments.Aggregate(0, (hash, a) => (hash * 397) ^ (a != null ? a.GetHashCode() : 0)) : 0) * 397) ^
                       (ReturnType != null ? ReturnType.GetHashCode() : 0);
            }
        }

        #endregion
    }
}
