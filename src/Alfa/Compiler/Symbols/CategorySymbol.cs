/*
 * Symbol holding a category's string value. One constructor always marks it as namespaced and the
 * other lets the caller choose; passing false drops the namespace from FullyQualifiedName and
 * makes IsInScope return true for any namespace.
 */
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class CategorySymbol : Symbol, ISymbolVisitable
    {
        public CategorySymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string value, string declaredInFile, bool isUserCode) 
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            Value = value;
        }

        public CategorySymbol(string name, bool hasNamespace, NamespaceInfo namespaceInfo, IToken declaringToken, string value, string declaredInFile, bool isUserCode) 
            : base(name, hasNamespace, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            Value = value;
        }

        /// <summary>
        /// Stored as given, with no null or format check here.
        /// </summary>
        public string Value { get; }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
