/*
 * Obligation variant with the same state as AdviceSymbol; its only behaviour is Accept, which
 * dispatches to the visitor's ObligationSymbol overload so visitors can tell the two apart.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class ObligationSymbol : ObligationOrAdviceSymbol, ISymbolVisitable
    {
        public ObligationSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string value, string declaredInFile, bool isUserCode)
            : base(name, namespaceInfo, declaringToken, value, declaredInFile, isUserCode) {}

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
