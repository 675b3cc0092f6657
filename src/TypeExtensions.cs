/*
 * Maps CLR types to PolicyValueType so that values can be used as policy attributes.
 * TryGetPolicyAttributeType first unwraps arrays, single-argument generic enumerables and Nullable
 * to their inner type through GetUnderlyingType, then looks that type up in a fixed table. Types
 * missing from the table report false. Each listed integer type, signed or unsigned, maps to
 * Integer, decimal maps to Money and TimeSpan maps to Duration.
 */
using Cydetra.Enforcer.PolicyModels;
using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer
{
    internal static class TypeExtensions
    {
        private static readonly Dictionary<Type, PolicyValueType> supportedAttributeTypes = new()
        {
            { typeof(Int64), PolicyValueType.Integer },
            { typeof(int), PolicyValueType.Integer },
            { typeof(short), PolicyValueType.Integer },
            { typeof(byte), PolicyValueType.Integer },
            { typeof(sbyte), PolicyValueType.Integer },
            { typeof(UInt64), PolicyValueType.Integer },
            { typeof(uint), PolicyValueType.Integer },
            { typeof(ushort), PolicyValueType.Integer },
            { typeof(string), PolicyValueType.String },
            { typeof(double), PolicyValueType.Double },
            { typeof(decimal), PolicyValueType.Money },
            { typeof(DateTime), PolicyValueType.DateTime },
            { typeof(Date), PolicyValueType.Date },
            { typeof(Time), PolicyValueType.Time },
            { typeof(bool), PolicyValueType.Boolean },
            { typeof(TimeSpan), PolicyValueType.Duration }
        };

        /// <summary>
        /// Returns the element or wrapped type, string itself, or null for any other type. For
        /// example, int[] and List&lt;int&gt; give int, int? gives int, and
        /// Dictionary&lt;string,int&gt; gives null.
        /// </summary>
        public static Type GetUnderlyingType(this Type type)
        {
            if (type == typeof(string))
            {
                return type;
            }
            else if (type.IsArray)
            {
                return type.GetElementType();
            }

            if (type.IsGenericType)
            {
                Type gtd = type.GetGenericTypeDefinition();
                // Only one level is unwrapped, so IEnumerable<int?> gives int?, which is not in
                // the table and makes TryGetPolicyAttributeType return false.
                if (type.IsEnumerableGenericType() || (gtd == typeof(Nullable<>)))
                {
                    return type.GenericTypeArguments[0];
                }
            }

            return null;
        }

        public static bool IsEnumerableGenericType(this Type type)
        {
            if (!type.IsGenericType)
            {
                return false;
            }

            Type enumerableType = typeof(IEnumerable<>);

            // Not supporting for example dictionaries
            if (type.GenericTypeArguments.Length > 1)
            {
                return false;
            }

            // Checks that the type is an IEnumerable of its own single type argument. List<int>
            // passes because it is an IEnumerable<int>, while a type such as Task<int> fails.
            return enumerableType.MakeGenericType(type.GenericTypeArguments).IsAssignableFrom(type);
        }

        public static bool TryGetPolicyAttributeType(this Type type, out PolicyValueType valueType)
        {            
            // On a miss, TryGetValue overwrites this with the enum default, so this starting value
            // is not what callers see when the method returns false.
            valueType = PolicyValueType.String;

            // If the type is an IEnumerable for example, this method would return the type of its element
            // If the type is a Nullable, this method would return the underlying type
            // A bare scalar such as int is its own underlying type
            Type t = type.GetUnderlyingType() ?? type;
            return supportedAttributeTypes.TryGetValue(t, out valueType);
        }
    }
}
