/*
 * Namespaced symbol for a let expression that stores the declared type text unchecked, the parser
 * type token, a bag flag and the raw body text. PolicyValueType and RuntimeType stay unset until a
 * later step assigns them, and IsValidated reports whether both are now present.
 */
using System;
using Antlr4.Runtime;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class LetExpressionSymbol : Symbol, ISymbolVisitable
    {
        public LetExpressionSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string declaredInFile, bool isUserCode, LetExpressionTypeDeclaration unvalidatedTypeDeclaration, int typeToken, bool isBagOf, string expressionBody)
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            TypeDeclaration = unvalidatedTypeDeclaration;
            TypeToken = typeToken;
            IsBagOf = isBagOf;
            ExpressionBody = expressionBody;
        }

        public LetExpressionTypeDeclaration TypeDeclaration { get; }

        public string ExpressionBody { get; }

        public int TypeToken { get; }

        public PolicyValueType? PolicyValueType { get; set; }

        public bool IsBagOf { get; }

        public Type RuntimeType { get; set; }

        /// <summary>
        /// RuntimeType is a reference type, so default means null; both values must be assigned for
        /// this to be true, and assigning only one leaves it false.
        /// </summary>
        public bool IsValidated => PolicyValueType.HasValue && RuntimeType != default;

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
