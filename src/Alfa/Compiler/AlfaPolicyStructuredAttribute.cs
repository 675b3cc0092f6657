using System.Collections.Generic;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler
{
    /// <summary>
    /// Represents a <see cref="PolicyValueType.Structured"/> attribute extracted from an Alfa
    /// file.
    /// </summary>
    class AlfaPolicyStructuredAttribute : AlfaPolicyAttribute
    {
        /// <summary>
        /// The value type is always Structured; callers supply only the fields.
        /// </summary>
        internal AlfaPolicyStructuredAttribute(
            string name,
            IReadOnlyList<StructuredTypeField> fields,
            string category,
            string fullyQualifiedAlfaName)
            : base(name, PolicyValueType.Structured, category, fullyQualifiedAlfaName)
        {
            // Stored as given, with no null check and no copy, so later changes to the caller's
            // list show through.
            Fields = fields;
        }

        /// <summary>
        /// Fields of the structured attribute, which is represented by a complex type.
        /// </summary>
        public IReadOnlyList<StructuredTypeField> Fields { get; }

        /// <summary>
        /// Complex type information, as defined in the <see cref="AlfaCompiler"/>.
        /// </summary>
        public StructuredTypeSymbol TypeSymbol { get; internal set; }
    }
}
