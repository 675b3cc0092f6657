/*
 * Adds the fully qualified Alfa name to a policy attribute and refuses to build one whose
 * qualified name is null, empty or whitespace, or whose Name set by the base constructor is blank.
 * ToString puts the quoted qualified name before the base text.
 */
using System;
using System.Linq;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler
{
    /// <summary>
    /// Represents an attribute extracted from an Alfa file
    /// </summary>
    class AlfaPolicyAttribute : PolicyAttribute
    {
        internal AlfaPolicyAttribute(string name, PolicyValueType type, string category, string fullyQualifiedAlfaName) : base(name, type, category)
        {
            // A null name fails here with ArgumentNullException; an empty or whitespace name fails
            // with the check below.
            FullyQualifiedAlfaName = fullyQualifiedAlfaName ?? throw new ArgumentNullException(nameof(fullyQualifiedAlfaName));

            if (string.IsNullOrWhiteSpace(this.Name))
            {
                throw new ArgumentOutOfRangeException("name can't be empty");
            }

            if (string.IsNullOrWhiteSpace(FullyQualifiedAlfaName))
            {
                throw new ArgumentOutOfRangeException("FullyQualifiedAlfaName can't be empty");
            }
        }

        public string FullyQualifiedAlfaName { get; }

        public override string ToString()
        {
            return $"'{FullyQualifiedAlfaName}' ({base.ToString()})";
        }
    }
}
