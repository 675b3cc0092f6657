/*
 * Translates the token id of an ALFA type keyword into a PolicyValueType through a fixed table.
 * The identifier token maps to Structured, so a user-defined type name is treated as a structured
 * type. Ids not in the table make TryGetValue return false, with valueType left at its default.
 */
using System.Collections.Generic;
using Alfa.Parser;
using Antlr4.Runtime.Misc;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Maps parser token ids for type keywords to policy value types.
    /// </summary>
    internal static class TokenToValueTypeHelper
    {
        public static bool TryGetValue(int alfaTokenId, out PolicyValueType valueType)
        {
            return TokenToValuePairs.TryGetValue(alfaTokenId, out valueType);
        }

        internal static IReadOnlyDictionary<int, PolicyValueType> TokenToValuePairs = new Dictionary<int, PolicyValueType>
            {
                { AlfaParser.BOOLEAN, PolicyValueType.Boolean },
                { AlfaParser.DOUBLE, PolicyValueType.Double },
                { AlfaParser.STRING, PolicyValueType.String },
                { AlfaParser.INTEGER, PolicyValueType.Integer },
                { AlfaParser.DATE, PolicyValueType.Date },
                { AlfaParser.DATETIME, PolicyValueType.DateTime },
                { AlfaParser.TIME, PolicyValueType.Time },
                { AlfaParser.DURATION, PolicyValueType.Duration },
                { AlfaParser.MONEY, PolicyValueType.Money },
                { AlfaParser.IDENTIFIER, PolicyValueType.Structured },
            };
    }
}
