using Alfa.Parser;
using Antlr4.Runtime;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    /// <summary>
    /// The symbol representing a structured attribute
    /// </summary>
    class StructuredAttributeSymbol : AttributeSymbol
    {
        /// <summary>
        /// Fixed value passed to the base as the type token, so every structured attribute reports
        /// the same TypeToken whatever its declaration says.
        /// </summary>
        private const int STRUCTURED = AlfaParser.IDENTIFIER;

        /// <summary>
        /// The type is given only by name. TypeSymbol stays null until it is assigned from within
        /// the assembly.
        /// </summary>
        public StructuredAttributeSymbol(string name, NamespaceInfo ns, IToken declaringToken, string categoryName, SourceRange categoryReferenceRange, string id, string typeName, SourceRange typeReferenceRange, string declaredInFile, bool isUserCode) 
            : base(name, ns, declaringToken, categoryName, categoryReferenceRange, id, STRUCTURED, declaredInFile, isUserCode)
        {
            TypeName = typeName;
            // Range of the type name reference, kept separate from the category reference range.
            TypeReferenceRange = typeReferenceRange;
        }

        /// <summary>
        /// The type name that follows the the ':' character in this declaration:
        ///
        ///     attribute customer {
        ///         category = <b>"urn:subject-category:access-subject"</b>
        ///         id       = <i>"customerId"</i>
        ///         type     = <u>person</u>
        ///     }
        ///
        /// </summary>
        public string TypeName { get; }

        /// <summary>
        /// The location and length of the type name that follows the ':' character in this declaration
        /// 
        ///     attribute customer {
        ///         category = "urn:subject-category:access-subject"
        ///         id       = "customerId"
        ///         type     = person
        ///     }
        ///
        /// </summary>
        public SourceRange TypeReferenceRange { get; }

        /// <summary>
        /// Complex type information, as defined in the <see cref="AlfaCompiler"/>.
        /// </summary>
        public StructuredTypeSymbol TypeSymbol { get; internal set; }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
}
