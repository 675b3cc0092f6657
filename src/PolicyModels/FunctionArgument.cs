/*
 * Describes one parameter or return slot of a policy function by three enums (how many values it
 * takes, whether it is a single value or a bag, and the element value type), plus an optional
 * name. Static presets give the single-quantity value and bag forms of nine value types; other
 * shapes come from the constructors. Equality and hashing use only the three enums, so the name
 * matters only to ToString.
 */
using System;

namespace Cydetra.Enforcer.PolicyModels
{
    internal class FunctionArgument : IEquatable<FunctionArgument>
    {
        /// <summary>
        /// The presets use Single quantity, carry no name and are shared instances; every property
        /// is get-only, so sharing them cannot leak changes.
        /// </summary>
        public static readonly FunctionArgument String =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.String);

        public static readonly FunctionArgument Integer =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Integer);

        public static readonly FunctionArgument Double =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Double);

        public static readonly FunctionArgument Date =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Date);

        public static readonly FunctionArgument Time =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Time);

        public static readonly FunctionArgument DateTime =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.DateTime);

        public static readonly FunctionArgument Duration =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Duration);

        public static readonly FunctionArgument Boolean =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Boolean);

        public static readonly FunctionArgument Money =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.Value,
                PolicyValueType.Money);

        /// <summary>
        /// Bag presets keep Single quantity: the bag is one argument holding many values, while
        /// Multiple quantity is a separate setting that ToString shows as a trailing '*'.
        /// </summary>
        public static readonly FunctionArgument BagOfStrings =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.String);

        public static readonly FunctionArgument BagOfIntegers =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Integer);

        public static readonly FunctionArgument BagOfDoubles =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Double);

        public static readonly FunctionArgument BagOfMoney =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Money);

        public static readonly FunctionArgument BagOfDates =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Date);

        public static readonly FunctionArgument BagOfTimes =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Time);

        public static readonly FunctionArgument BagOfDateTimes =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.DateTime);

        public static readonly FunctionArgument BagOfBooleans =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Boolean);

        public static readonly FunctionArgument BagOfDurations =
            new FunctionArgument(FunctionArgumentQuantity.Single, FunctionArgumentType.BagOf,
                PolicyValueType.Duration);

        /// <summary>
        /// Single quantity and no name.
        /// </summary>
        public FunctionArgument(FunctionArgumentType argumentType, PolicyValueType valueType)
            : this(FunctionArgumentQuantity.Single, argumentType, valueType)
        {
        }

        public FunctionArgument(FunctionArgumentQuantity argumentQuantity, FunctionArgumentType argumentType,
            PolicyValueType valueType)
        {
            ArgumentQuantity = argumentQuantity;
            ValueType = valueType;
            ArgumentType = argumentType;
        }

        /// <summary>
        /// The only constructor that sets Name; the others leave it null, so HasName is false for
        /// them.
        /// </summary>
        public FunctionArgument(FunctionArgumentQuantity argumentQuantity, FunctionArgumentType argumentType,
            PolicyValueType valueType, string name)
        {
            ArgumentQuantity = argumentQuantity;
            ValueType = valueType;
            ArgumentType = argumentType;
            Name = name;
        }

        public FunctionArgumentQuantity ArgumentQuantity { get; }
        public FunctionArgumentType ArgumentType { get; }
        public PolicyValueType ValueType { get; }

        /// <summary>
        /// Whitespace-only names count as absent, so ToString omits them.
        /// </summary>
        public bool HasName
        {
            get { return !string.IsNullOrWhiteSpace(Name); }
        }

        public string Name { get; }


        #region Equality

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the three enums with multiply-by-397 and XOR in unchecked arithmetic,
                // leaving Name out to agree with Equals, which ignores it.
                int hashCode = (int) ArgumentQuantity;
                hashCode = (hashCode * 397) ^ (int) ArgumentType;
                hashCode = (hashCode * 397) ^ (int) ValueType;
                return hashCode;
            }
        }

        /// <summary>
        /// Arguments differing only in Name are equal, e.g. a named single String value argument
        /// equals the String preset.
        /// </summary>
        public bool Equals(FunctionArgument other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return ArgumentQuantity == other.ArgumentQuantity && ArgumentType == other.ArgumentType &&
                   ValueType == other.ValueType;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a FunctionArgument through this overload.
            if (obj.GetType() != GetType()) return false;
            return Equals((FunctionArgument) obj);
        }

        #endregion

        public override string ToString()
        {
            var result = new System.Text.StringBuilder();
            // Appends the value type's enum name inside optional bag brackets, then ":name", then
            // '*' for Multiple quantity, e.g. a BagOf Integer named limit with Multiple quantity
            // gives "bag[Integer]:limit*".
            if (ArgumentType == FunctionArgumentType.BagOf)
            {
                result.Append("bag[");
            }

            result.Append(ValueType);
            if (ArgumentType == FunctionArgumentType.BagOf)
            {
                result.Append(']');
            }

            if (HasName)
            {
                result.Append(':')
                    .Append(Name);
            }

            if (ArgumentQuantity == FunctionArgumentQuantity.Multiple)
            {
                result.Append('*');
            }

            return result.ToString();
        }
    }
}
