/*
 * Namespaced symbol that adds a RuleParent value, set once in the constructor; the private setter
 * keeps code outside the class from changing it. Accept dispatches to the RuleSymbol visitor
 * overload.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class RuleSymbol : Symbol, ISymbolVisitable
    {
        public RuleSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string declaredInFile, bool isUserCode, RuleParent parentType)
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            ParentType = parentType;
        }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }

        public RuleParent ParentType { get; private set; }
    }
}
