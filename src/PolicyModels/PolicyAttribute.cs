/*
 * Identifies a policy attribute by category, name and value type, with value equality over all
 * three. PolicyAttributeValue derives from it to carry assigned values, and New builds such a
 * value from a definition.
 */
using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.PolicyModels
{
    public class PolicyAttribute
    {
        public PolicyAttribute(string name, PolicyValueType type, string category)
        {
            Name = name ?? throw new ArgumentNullException("name");
            Type = type;
            Category = category ?? throw new ArgumentNullException("category");

            // Runs after both null checks, so a blank name with a null category raises
            // ArgumentNullException for the category.
            if (string.IsNullOrWhiteSpace(Name))
            {
                throw new ArgumentOutOfRangeException("name can't be empty");
            }
        }

        public string Name { get; }
        public PolicyValueType Type { get; }
        /// <summary>
        /// Looked up on each read through PolicyValueMapper; a value type missing from its map
        /// throws KeyNotFoundException.
        /// </summary>
        public Type RuntimeType => PolicyValueMapper.FromPolicyValueType(Type);

        public string Category { get; }

        public override string ToString()
        {
            return $"{Category},{Name},{Type}";
        }

        #region Equality

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // The as-cast accepts subclasses, so a PolicyAttributeValue equals a definition with
            // the same triple whatever values it holds.
            var otherAttributeDef = obj as PolicyAttribute;

            if (otherAttributeDef == null) return false;

            return Name.Equals(otherAttributeDef.Name, StringComparison.Ordinal) &&
                   Type == otherAttributeDef.Type &&
                   Category.Equals(otherAttributeDef.Category, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // Summing the ordinal string hashes and the enum hash stays consistent with Equals,
            // since equal triples give equal sums.
            return Name.GetHashCode() + Type.GetHashCode() + Category.GetHashCode();
        }

        public static bool operator ==(PolicyAttribute lhs, PolicyAttribute rhs)
        {
            // The same reference, including both null, is equal; a null left side with a non-null
            // right is not; otherwise Equals handles a null right side.
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null)) return false;
            return lhs.Equals(rhs);
        }

        public static bool operator !=(PolicyAttribute lhs, PolicyAttribute rhs)
        {
            return !(lhs == rhs);
        }

        #endregion

        public PolicyAttributeValue New(IReadOnlyCollection<object> assignmentValue)
        {
            // Copies the triple, so the result IsValueFor this attribute.
            return new PolicyAttributeValue(Name, Type, Category, assignmentValue);
        }
    }
}
