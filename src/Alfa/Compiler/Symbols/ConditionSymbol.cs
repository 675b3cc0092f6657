/*
 * Namespaced symbol that keeps a condition's expression body as raw, unparsed text next to the
 * position data held by Symbol; Accept dispatches visitors to the ConditionSymbol overload.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class ConditionSymbol : Symbol, ISymbolVisitable
    {
        public ConditionSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string declaredInFile, bool isDeclaredInUserCode, string expressionBody)
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isDeclaredInUserCode)
        {
            ExpressionBody = expressionBody;
        }

        public string ExpressionBody { get; }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
