/*
 * Advice variant of ObligationOrAdviceSymbol, with all its state in the base; Accept
 * double-dispatches so the visitor's AdviceSymbol overload runs.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class AdviceSymbol : ObligationOrAdviceSymbol, ISymbolVisitable
    {
        public AdviceSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string value, string declaredInFile, bool isUserCode)
            : base(name, namespaceInfo, declaringToken, value, declaredInFile, isUserCode) {}

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
