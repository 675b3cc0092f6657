using System;
using System.Collections.Generic;
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa
{
    internal class FriendlyErrorMessageResolver : IFriendlyErrorMessageResolver
    {
        /// <summary>
        /// A marker meaning the rule has no friendly name of its own, so resolution keeps walking
        /// to the parent rule.
        /// </summary>
        private const string NO_MAP_DEFINED = "NOT MAPPED - USE PARENT";
        private const string EXTRANEOUS_INPUT_START = "extraneous input '";
        private const string MISMATCHED_INPUT_START = "mismatched input '";
        private const string BAD_INPUT_EXPECTING = "' expecting ";

        /// <summary>
        /// Keys are parser rule indices; a rule index missing from this map stops name resolution
        /// with no result.
        /// </summary>
        private static readonly Dictionary<int, string> parserRuleNameMap = new Dictionary<int, string>() {
            {142, NO_MAP_DEFINED},
            {143, NO_MAP_DEFINED},
            {144, NO_MAP_DEFINED},
            {145, NO_MAP_DEFINED},
            {146, NO_MAP_DEFINED},
            {147, NO_MAP_DEFINED},
            {148, NO_MAP_DEFINED},
            {149, NO_MAP_DEFINED},
            {150, NO_MAP_DEFINED},
            {151, NO_MAP_DEFINED},
            {152, NO_MAP_DEFINED},
            {153, NO_MAP_DEFINED},
            {154, NO_MAP_DEFINED},
            {155, NO_MAP_DEFINED},
            {156, NO_MAP_DEFINED},
            {157, NO_MAP_DEFINED},
            {158, NO_MAP_DEFINED},
            {0, "file"},
            {1, "namespace"},
            {2, "import statement"},
            {5, "attribute category assignment"},
            {6, "attribute id assignment"},
            {7, "attribute type assignment"},
            {9, NO_MAP_DEFINED},
            {10, NO_MAP_DEFINED},
            {11, NO_MAP_DEFINED},
            {12, "function declaration"},
            {13, "function declaration"},
            {14, "function declaration"},
            {15, "function input argument"},
            {16, "function return argument"},
            {17, NO_MAP_DEFINED},
            {19, NO_MAP_DEFINED},
            {18, NO_MAP_DEFINED},
            {20, "attribute declaration"},
            {21, "attribute declaration"},
            {22, "rule"},
            {25, "inline rule"},
            {24, "rule"},
            {26, "on permit block"},
            {27, "on deny block"},
            {28, "obligation definition"},
            {29, "advice definition"},
            {30, NO_MAP_DEFINED},
            {31, NO_MAP_DEFINED},
            {32, NO_MAP_DEFINED},
            {36, "policy set"},
            {37, NO_MAP_DEFINED},
            {38, NO_MAP_DEFINED},
            {39, "target clause"},
            {40, "policy combinator"},
            {41, "policy"},
            {42, NO_MAP_DEFINED},
            {43, "condition expression"},
            {44, NO_MAP_DEFINED},
            {45, NO_MAP_DEFINED},
            {56, NO_MAP_DEFINED},
            {46, NO_MAP_DEFINED},
            {47, "function invocation"},
            {48, NO_MAP_DEFINED},
            {49, NO_MAP_DEFINED},
            {50, "expression"},
            {52, NO_MAP_DEFINED},
            {53, NO_MAP_DEFINED},
            {57, NO_MAP_DEFINED},
            {55, NO_MAP_DEFINED},
            {58, "boolean expression"},
            {65, "obligation name declaration"},
            {66, "advice name declaration"},
            {67, "category name declaration"},
            {54, "condition name declaration"},
            {68, NO_MAP_DEFINED},
            {4, "structured type name declaration"},
            {3, "structured type field"},
            {8, "primitive type (string,integer,double,datetime,time,duration)"},
            {51, NO_MAP_DEFINED},
            {59, "let expression"},
            {34, NO_MAP_DEFINED},
            {64, "let expression"},
            {60, NO_MAP_DEFINED},
            {62, NO_MAP_DEFINED},
            {63, NO_MAP_DEFINED},
            {61, NO_MAP_DEFINED},
            {69, NO_MAP_DEFINED},
            {70, NO_MAP_DEFINED},
            {71, NO_MAP_DEFINED},
            {82, NO_MAP_DEFINED},
            {72, NO_MAP_DEFINED},
            {85, NO_MAP_DEFINED},
            {86, NO_MAP_DEFINED},
            {87, NO_MAP_DEFINED},
            {88, NO_MAP_DEFINED},
            {73, NO_MAP_DEFINED},
            {74, NO_MAP_DEFINED},
            {83, NO_MAP_DEFINED},
            {84, NO_MAP_DEFINED},
            {75, NO_MAP_DEFINED},
            {89, NO_MAP_DEFINED},
            {76, NO_MAP_DEFINED},
            {77, NO_MAP_DEFINED},
            {23, NO_MAP_DEFINED},
            {78, NO_MAP_DEFINED},
            {90, NO_MAP_DEFINED},
            {79, NO_MAP_DEFINED},
            {80, NO_MAP_DEFINED},
            {91, NO_MAP_DEFINED},
            {92, NO_MAP_DEFINED},
            {81, NO_MAP_DEFINED},
            {141, NO_MAP_DEFINED},
            {117, NO_MAP_DEFINED},
            {118, NO_MAP_DEFINED},
            {119, NO_MAP_DEFINED},
            {130, NO_MAP_DEFINED},
            {120, NO_MAP_DEFINED},
            {133, NO_MAP_DEFINED},
            {134, NO_MAP_DEFINED},
            {135, NO_MAP_DEFINED},
            {136, NO_MAP_DEFINED},
            {121, NO_MAP_DEFINED},
            {122, NO_MAP_DEFINED},
            {131, NO_MAP_DEFINED},
            {132, NO_MAP_DEFINED},
            {123, NO_MAP_DEFINED},
            {124, NO_MAP_DEFINED},
            {125, NO_MAP_DEFINED},
            {137, NO_MAP_DEFINED},
            {93, NO_MAP_DEFINED},
            {94, NO_MAP_DEFINED},
            {95, NO_MAP_DEFINED},
            {106, NO_MAP_DEFINED},
            {96, NO_MAP_DEFINED},
            {109, NO_MAP_DEFINED},
            {110, NO_MAP_DEFINED},
            {111, NO_MAP_DEFINED},
            {112, NO_MAP_DEFINED},
            {97, NO_MAP_DEFINED},
            {98, NO_MAP_DEFINED},
            {107, NO_MAP_DEFINED},
            {108, NO_MAP_DEFINED},
            {99, NO_MAP_DEFINED},
            {100, NO_MAP_DEFINED},
            {101, NO_MAP_DEFINED},
            {113, NO_MAP_DEFINED},
            {102, NO_MAP_DEFINED},
            {126, NO_MAP_DEFINED},
            {114, NO_MAP_DEFINED},
            {138, NO_MAP_DEFINED},
            {33, NO_MAP_DEFINED},
            {103, NO_MAP_DEFINED},
            {104, NO_MAP_DEFINED},
            {127, NO_MAP_DEFINED},
            {128, NO_MAP_DEFINED},
            {139, NO_MAP_DEFINED},
            {140, NO_MAP_DEFINED},
            {115, NO_MAP_DEFINED},
            {116, NO_MAP_DEFINED},
            {35, NO_MAP_DEFINED},
            {129, NO_MAP_DEFINED},
            {105, NO_MAP_DEFINED},
        };

        public bool TryResolveRuleName(ParserRuleContext context, out string ruleName)
        {
            ruleName = "";
            // A null context yields false with an empty name.
            if (context == null) return false;

            RuleContext tempContext = context;
            string currentMapResult;
            while (tempContext != null)
            {
                // Reaching the empty context, or a rule index that has no entry, ends resolution
                // without a name.
                if (tempContext.RuleIndex == ParserRuleContext.EmptyContext.RuleIndex ||
                    !parserRuleNameMap.TryGetValue(tempContext.RuleIndex, out currentMapResult))
                {
                    return false;
                }

                // The first ancestor with a real name wins, so an inner unnamed rule reports its
                // nearest named enclosing rule.
                if (currentMapResult != NO_MAP_DEFINED)
                {
                    ruleName = currentMapResult;
                    return true;
                }
                tempContext = tempContext.Parent;
            }

            // Reached only if the parent chain ends before a named rule is found.
            return false;
        }

        public bool TryResolveErrorMessage(Antlr4.Runtime.ParserRuleContext ruleContext, string sourceErrorMessage, out string improvedErrorMessage)
        {
            improvedErrorMessage = "";
            // Empty or whitespace messages are never rewritten.
            if (String.IsNullOrWhiteSpace(sourceErrorMessage)) return false;

            string[] knownErrorsTypes = new string[] { EXTRANEOUS_INPUT_START, MISMATCHED_INPUT_START };
            foreach (var errorType in knownErrorsTypes)
            {
                if (sourceErrorMessage.Contains(errorType))
                {
                    // The quoted input is taken from the first quote up to the last "' expecting
                    // ", e.g. "mismatched input 'x' expecting ';'" gives "x".
                    var valueStartIndex = sourceErrorMessage.IndexOf("'", System.StringComparison.InvariantCulture) + 1;
                    // If the message lacks "' expecting ", LastIndexOf returns -1, the length
                    // becomes negative and Substring throws.
                    var stringLength = sourceErrorMessage.LastIndexOf(BAD_INPUT_EXPECTING, System.StringComparison.InvariantCulture) - valueStartIndex;
                    var badInputString = sourceErrorMessage.Substring(valueStartIndex, stringLength);

                    improvedErrorMessage = $"Unexpected input '{badInputString}'";
                    return true;
                }
            }

            return false;
        }
    }
}
