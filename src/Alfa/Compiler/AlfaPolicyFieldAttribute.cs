using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler
{
    /// <summary>
    /// Represents a field inside a <see cref="PolicyValueType.Structured"/> attribute extracted
    /// from an Alfa file.
    /// </summary>
    class AlfaPolicyFieldAttribute : AlfaPolicyAttribute
    {
        /// <summary>
        /// Every field attribute gets this fixed category instead of its parent's category.
        /// </summary>
        public static readonly string FieldCategory = "urn:structured-type-field";

        /// <summary>
        /// The field reuses the parent's FullyQualifiedAlfaName, so only Name tells sibling fields
        /// apart. Both parent and field must be non-null.
        /// </summary>
        internal AlfaPolicyFieldAttribute(
            AlfaPolicyStructuredAttribute parent,
            StructuredTypeField field)
            : base(field.Name, field.Type, FieldCategory, parent.FullyQualifiedAlfaName)
        {
            Parent = parent;
            FieldSymbol = field;
        }

        /// <summary>
        /// The <see cref="PolicyValueType.Structured"/> attribute top-level field where the
        /// current attribute belong.
        /// </summary>
        public AlfaPolicyStructuredAttribute Parent { get; }

        /// <summary>
        /// Complex type information inside a <see cref="AlfaPolicyStructuredAttribute"/>.
        /// </summary>
        internal StructuredTypeField FieldSymbol { get; }

        public override string ToString()
        {
            // E.g. parent "customer" named "ns.customer" with field "petsName" gives
            // "'ns.customer.petsName' (customer <category>).(petsName <type>)".
            return $"'{FullyQualifiedAlfaName}.{Name}' ({Parent.Name} {Parent.Category}).({Name} {Type})";
        }
    }
}
