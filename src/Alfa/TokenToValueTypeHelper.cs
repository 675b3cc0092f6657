using System.Collections.Generic;
using Antlr4.Runtime.Misc;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Maps parser token ids for type keywords to policy value types; the ids must match the
    /// generated parser.
    /// </summary>
    internal static class TokenToValueTypeHelper
    {
        public static bool TryGetValue(int alfaTokenId, out PolicyValueType valueType)
        {
            return TokenToValuePairs.TryGetValue(alfaTokenId, out valueType);
        }

        internal static IReadOnlyDictionary<int, PolicyValueType> TokenToValuePairs = new Dictionary<int, PolicyValueType>
            {
                { 34, PolicyValueType.Boolean },
                { 36, PolicyValueType.Double },
                { 33, PolicyValueType.String },
                { 35, PolicyValueType.Integer },
                { 38, PolicyValueType.Date },
                { 37, PolicyValueType.DateTime },
                { 39, PolicyValueType.Time },
                { 40, PolicyValueType.Duration },
                { 41, PolicyValueType.Money },
                { 75, PolicyValueType.Structured },
            };
    }
}
