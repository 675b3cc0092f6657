/*
 * Namespaced symbol that records a category name, the source range where that category is
 * referenced, an id string and a parser token type for the value type. All are fixed at
 * construction, and Accept routes visitors to the AttributeSymbol overload.
 */
using Antlr4.Runtime;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    class AttributeSymbol : Symbol, ISymbolVisitable
    {
        public AttributeSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string categoryName, SourceRange categoryReferenceRange, string id, int typeToken, string declaredInFile, bool isUserCode) 
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            CategoryName = categoryName;
            Id = id;
            TypeToken = typeToken;
            CategoryReferenceRange = categoryReferenceRange;
        }

        public string CategoryName { get; }

        public string Id { get; }

        /// <summary>
        /// A parser token type; StructuredAttributeSymbol passes AlfaParser.IDENTIFIER here.
        /// </summary>
        public int TypeToken { get; }

        public SourceRange CategoryReferenceRange { get; }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
