/*
 * Two-way mapping between policy value types and the CLR types that hold their values, e.g.
 * Integer to long and Money to decimal. The forward dictionary is the single source; the reverse
 * map and SupportedRuntimeTypes are derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.PolicyModels.StructuredAttributes;

namespace Cydetra.Enforcer.PolicyModels
{
    internal static class PolicyValueMapper
    {
        private static readonly Dictionary<PolicyValueType, Type> policyAttributeTypeMap =
            new Dictionary<PolicyValueType, Type>
            {
                {PolicyValueType.Boolean, typeof(bool)},
                {PolicyValueType.Integer, typeof(long)},
                {PolicyValueType.Double, typeof(double)},
                {PolicyValueType.String, typeof(string)},
                {PolicyValueType.Money, typeof(decimal)},
                {PolicyValueType.DateTime, typeof(DateTime)},
                {PolicyValueType.Time, typeof(Time)},
                {PolicyValueType.Date, typeof(Date)},
                {PolicyValueType.Duration, typeof(TimeSpan)},
                {PolicyValueType.Structured, typeof(StructuredAttribute)},
            };

        /// <summary>
        /// Static initializers run in textual order, so this must stay below the forward map;
        /// ToDictionary throws if two value types ever share one CLR type.
        /// </summary>
        private static readonly Dictionary<Type, PolicyValueType> runtimeTypeToAttributeTypeMap =
            policyAttributeTypeMap.ToDictionary(kv => kv.Value, kv => kv.Key);

        public static Type[] SupportedRuntimeTypes { get; } = policyAttributeTypeMap.Values.ToArray();

        public static bool TryFromRuntimeType(Type type, out PolicyValueType policyValueType)
        {
            // Exact type match only: typeof(int) finds nothing and returns false, while
            // FromRuntimeType throws KeyNotFoundException for it.
            return runtimeTypeToAttributeTypeMap.TryGetValue(type, out policyValueType);
        }

        public static PolicyValueType FromRuntimeType(Type type)
        {
            return runtimeTypeToAttributeTypeMap[type];
        }

        public static Type FromPolicyValueType(PolicyValueType type)
        {
            return policyAttributeTypeMap[type];
        }
    }
}
