/*
 * Namespaced symbol with no data beyond Symbol's; Accept dispatches visitors to the PolicySymbol
 * overload.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class PolicySymbol : Symbol, ISymbolVisitable
    {
        public PolicySymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string declaredInFile, bool isUserCode)
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode) {}

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
