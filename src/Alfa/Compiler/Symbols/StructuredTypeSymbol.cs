using System.Collections.Generic;
using System.Text;
using Antlr4.Runtime;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    /// <summary>
    /// Represents an Alfa type that is not one of the primitive Alfa types. We can think of them as
    /// complex types. For instance, in this snippet of Alfa, <i>person</i> represents a complex type:
    /// 
    /// <code>
    /// attribute customer {
    ///     category = "urn:subject-category:access-subject"
    ///     id       = "customerId"
    ///     type     = person
    /// }
    /// </code>
    /// </summary>
    /// <remarks>
    /// Notice that complex types cannot be nested. Basic types can only store complex types.
    /// </remarks>
    class StructuredTypeSymbol : Symbol, ISymbolVisitable
    {
        /// <summary>
        /// Fields keep their declaration order, and only AddField changes the list; Fields wraps
        /// this live list, so fields added later show through.
        /// </summary>
        private List<StructuredTypeField> fields = new List<StructuredTypeField>();

        public StructuredTypeSymbol(string name, NamespaceInfo ns, IToken declaringToken, string declaredInFile, bool isUserCode) 
            : base(name, true, ns, declaringToken, declaredInFile, isUserCode) {}

        /// <summary>
        /// The active fields (key-value pairs) declared by the complex type.
        /// </summary>
        public IReadOnlyList<StructuredTypeField> Fields => fields.AsReadOnly();

        /// <summary>
        /// Adds a new field (key-value pair) to the structured type.
        /// </summary>
        /// <param name="name">The name of the field as it's declared in the Alfa file. E.g. `petsName`</param>
        /// <param name="type">
        /// The type of the field as the Alfa language understands types. Notice that you cannot nest complex types.
        /// </param>
        /// <param name="declaringToken">Its location in the Alfa file.</param>
        public void AddField(string name, PolicyValueType type, IToken declaringToken)
        {
            // Duplicate names are not checked, so adding the same name twice gives two fields.
            // Each field takes its namespace, file and user-code flag from this symbol.
            fields.Add(new StructuredTypeField(name, type, declaringToken, this));
        }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }

        public override string ToString()
        {
            // Output is a header line, then one tab-indented line per field, then one per
            // reference.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine($"Complex type {base.ToString()} declared at {File} ({Start})-({End})");
            builder.AppendLine("Fields:");
            foreach (StructuredTypeField field in Fields)
            {
                builder.AppendLine($"\t{field.ToString()}");
            }

            builder.AppendLine("References:");

            foreach (var reference in ReferencesToThis)
            {
                builder.AppendLine($"\t{reference.ToString()}");
            }

            return builder.ToString();
        }
    }
}
