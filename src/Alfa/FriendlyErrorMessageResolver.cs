/*
 * Turns ANTLR parser diagnostics into wording aimed at policy authors. TryResolveRuleName walks
 * from a failing parser rule context up through its parents until it reaches a rule that has a
 * readable label in a static table, so errors deep inside the grammar are reported as the
 * construct the author actually wrote. TryResolveErrorMessage rewrites ANTLR's extraneous-input
 * and mismatched-input messages into a short "Unexpected input" text that keeps only the offending
 * token and drops the list of expected tokens. The two methods share nothing but the read-only
 * table and the string constants, so either can be called on its own.
 */
using System;
using System.Collections.Generic;
using Alfa.Parser;
using Antlr4.Runtime;

namespace Cydetra.Enforcer.Alfa
{
    internal class FriendlyErrorMessageResolver : IFriendlyErrorMessageResolver
    {
        /// <summary>
        /// Sentinel label for rules that have no readable name of their own. TryResolveRuleName
        /// compares against it by value, and on a match it moves on to the parent context instead
        /// of reporting the rule.
        /// </summary>
        private const string NO_MAP_DEFINED = "NOT MAPPED - USE PARENT";
        /// <summary>
        /// This and the next prefix start the two ANTLR message forms that TryResolveErrorMessage
        /// rewrites. Each one ends at the opening quote around the offending text.
        /// </summary>
        private const string EXTRANEOUS_INPUT_START = "extraneous input '";
        private const string MISMATCHED_INPUT_START = "mismatched input '";
        /// <summary>
        /// Marks where the offending text ends: the closing quote, then the list of tokens the
        /// parser expected.
        /// </summary>
        private const string BAD_INPUT_EXPECTING = "' expecting ";

        /// <summary>
        /// Maps each AlfaParser rule index to the label shown to authors, or to NO_MAP_DEFINED to
        /// defer to the enclosing rule. Several rules share a label on purpose: for example,
        /// functionDeclaration, functionSignatureDeclarations and functionSignatureDeclaration all
        /// read "function declaration", so an error in any sub-part names the whole construct. A
        /// rule index missing from this table makes TryResolveRuleName give up rather than keep
        /// climbing, so a rule added to the grammar needs an entry here. Listing the same rule
        /// twice throws while the type is initialized, because the collection initializer calls
        /// Add.
        /// </summary>
        private static readonly Dictionary<int, string> parserRuleNameMap = new Dictionary<int, string>() {
            {AlfaParser.RULE_namespaceToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeDeclarationToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_obligationNameDeclarationToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_adviceNameDeclarationToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeCategoryNameDeclarationToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_importNamespaceToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeDesignatorToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_permitDenyRuleToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_policyToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_policysetToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_booleanExpressionToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_expressionToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionDeclarationToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_conditionDefinitionToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_inlineRuleDefinitionToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_letExpressionToEOF, NO_MAP_DEFINED},
            {AlfaParser.RULE_body, "file"},
            {AlfaParser.RULE_namespace, "namespace"},
            {AlfaParser.RULE_importNamespace, "import statement"},
            {AlfaParser.RULE_attributeCategoryAssignment, "attribute category assignment"},
            {AlfaParser.RULE_attributeIdAssignment, "attribute id assignment"},
            {AlfaParser.RULE_attributeTypeAssignment, "attribute type assignment"},
            {AlfaParser.RULE_typeName, NO_MAP_DEFINED},
            {AlfaParser.RULE_multipleParamsOfTypeName, NO_MAP_DEFINED},
            {AlfaParser.RULE_bagOfTypeName, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionDeclaration, "function declaration"},
            {AlfaParser.RULE_functionSignatureDeclarations, "function declaration"},
            {AlfaParser.RULE_functionSignatureDeclaration, "function declaration"},
            {AlfaParser.RULE_functionSignatureInputs, "function input argument"},
            {AlfaParser.RULE_functionSignatureOutputs, "function return argument"},
            {AlfaParser.RULE_functionSignatureArgument, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionSignatureNamedArgument, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionSignatureAnonymousArgument, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeDeclaration, "attribute declaration"},
            {AlfaParser.RULE_attributeBody, "attribute declaration"},
            {AlfaParser.RULE_permitDenyRule, "rule"},
            {AlfaParser.RULE_inlineRuleDefinition, "inline rule"},
            {AlfaParser.RULE_ruleEffect, "rule"},
            {AlfaParser.RULE_onPermit, "on permit block"},
            {AlfaParser.RULE_onDeny, "on deny block"},
            {AlfaParser.RULE_obligation, "obligation definition"},
            {AlfaParser.RULE_advice, "advice definition"},
            {AlfaParser.RULE_attributeAssignments, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeAssignment, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeDesignator, NO_MAP_DEFINED},
            {AlfaParser.RULE_policyset, "policy set"},
            {AlfaParser.RULE_policysetBody, NO_MAP_DEFINED},
            {AlfaParser.RULE_policysetPolicy, NO_MAP_DEFINED},
            {AlfaParser.RULE_target, "target clause"},
            {AlfaParser.RULE_policyCombinator, "policy combinator"},
            {AlfaParser.RULE_policy, "policy"},
            {AlfaParser.RULE_policyBody, NO_MAP_DEFINED},
            {AlfaParser.RULE_permitDenyRuleCondition, "condition expression"},
            {AlfaParser.RULE_clause, NO_MAP_DEFINED},
            {AlfaParser.RULE_all, NO_MAP_DEFINED},
            {AlfaParser.RULE_booleanAll, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionParameters, NO_MAP_DEFINED},
            {AlfaParser.RULE_function, "function invocation"},
            {AlfaParser.RULE_literal, NO_MAP_DEFINED},
            {AlfaParser.RULE_literalBoolean, NO_MAP_DEFINED},
            {AlfaParser.RULE_expression, "expression"},
            {AlfaParser.RULE_booleanLiterals, NO_MAP_DEFINED},
            {AlfaParser.RULE_inverseBooleanExpression, NO_MAP_DEFINED},
            {AlfaParser.RULE_booleanExpressionIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_booleanFunction, NO_MAP_DEFINED},
            {AlfaParser.RULE_booleanExpression, "boolean expression"},
            {AlfaParser.RULE_obligationNameDeclaration, "obligation name declaration"},
            {AlfaParser.RULE_adviceNameDeclaration, "advice name declaration"},
            {AlfaParser.RULE_attributeCategoryNameDeclaration, "category name declaration"},
            {AlfaParser.RULE_conditionDefinition, "condition name declaration"},
            {AlfaParser.RULE_statement, NO_MAP_DEFINED},
            {AlfaParser.RULE_structuredType, "structured type name declaration"},
            {AlfaParser.RULE_structuredTypeField, "structured type field"},
            {AlfaParser.RULE_primitiveTypes, "primitive type (string,integer,double,datetime,time,duration)"},
            {AlfaParser.RULE_unaryExpression, NO_MAP_DEFINED},
            {AlfaParser.RULE_letExpression, "let expression"},
            {AlfaParser.RULE_attributeFilterWithoutDesignator, NO_MAP_DEFINED},
            {AlfaParser.RULE_letExpressionBody, "let expression"},
            {AlfaParser.RULE_nonBooleanPrimitiveTypes, NO_MAP_DEFINED},
            {AlfaParser.RULE_singularBooleanType, NO_MAP_DEFINED},
            {AlfaParser.RULE_bagOfStructuredType, NO_MAP_DEFINED},
            {AlfaParser.RULE_bagOfPrimitiveType, NO_MAP_DEFINED},
            {AlfaParser.RULE_categoryIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_adviceIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_obligationIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_policyIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_policyIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_obligationIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_adviceIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_namespaceIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_namespaceIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_categoryIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_ruleIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_ruleIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionArgumentIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_functionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_permitDenyRuleReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_conditionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_booleanIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_structuredTypeIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_structuredTypeFieldIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_structuredTypeIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_structuredTypeFieldIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_letExpressionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteIdentifier, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteCategoryIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteAdviceIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteObligationIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteFunctionIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompletePolicyIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompletePolicyIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteObligationIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteAttributeIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteAdviceIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteAttributeIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteNamespaceIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteNamespaceIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteCategoryIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteRuleIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteFunctionArgumentIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteFunctionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteRuleIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeCategoryIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeAdviceIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeObligationIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeFunctionIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completePolicyIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completePolicyIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeObligationIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeAttributeIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeAdviceIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeAttributeIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeNamespaceIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeNamespaceIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeCategoryIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeRuleIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeFunctionArgumentIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeFunctionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeRuleIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeConditionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteConditionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeBooleanIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteBooleanIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_attributeDesignatorWithFilter, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeStructuredTypeIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeStructuredTypeFieldIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteStructuredTypeIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteStructuredTypeFieldIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteStructuredTypeIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteStructuredTypeFieldIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeStructuredTypeIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeStructuredTypeFieldIdentifierReference, NO_MAP_DEFINED},
            {AlfaParser.RULE_filterBooleanExpression, NO_MAP_DEFINED},
            {AlfaParser.RULE_incompleteLetExpressionIdentifierDeclaration, NO_MAP_DEFINED},
            {AlfaParser.RULE_completeLetExpressionIdentifierDeclaration, NO_MAP_DEFINED},
        };

        /// <summary>
        /// Returns true with the first readable label found while walking up from context through
        /// Parent. It returns false as soon as the walk hits an empty context or a rule missing
        /// from the table, and also when the root is passed without any label being found. For
        /// example, if an error sits in a typeName context (NO_MAP_DEFINED) whose parent is an
        /// attributeTypeAssignment context, the loop skips typeName, moves to the parent and
        /// returns "attribute type assignment".
        /// </summary>
        public bool TryResolveRuleName(ParserRuleContext context, out string ruleName)
        {
            // The out value is set before any early return, so callers always receive a non-null
            // string, which is empty when the method fails.
            ruleName = "";
            if (context == null) return false;

            // The walk uses the RuleContext base type because Parent is typed that way.
            RuleContext tempContext = context;
            string currentMapResult;
            while (tempContext != null)
            {
                // A context whose RuleIndex equals that of the shared empty context stands for no
                // grammar rule, so nothing can be named from it or from anything above it.
                if (tempContext.RuleIndex == ParserRuleContext.EmptyContext.RuleIndex ||
                    !parserRuleNameMap.TryGetValue(tempContext.RuleIndex, out currentMapResult))
                {
                    return false;
                }

                // Mapped labels end the walk at the innermost named rule, so a nested rule such as
                // booleanExpression wins over an enclosing policy.
                if (currentMapResult != NO_MAP_DEFINED)
                {
                    ruleName = currentMapResult;
                    return true;
                }
                // Reaching a context with no parent ends the loop and falls through to the final
                // false. This happens, for example, with a "ToEOF" entry rule that is itself
                // unlabelled.
                tempContext = tempContext.Parent;
            }

            return false;
        }

        /// <summary>
        /// Rewrites a raw ANTLR message into "Unexpected input '&lt;text&gt;'" and returns true, or
        /// returns false and leaves the message to the caller. For example, "mismatched input 'foo'
        /// expecting {';', '}'}": the first quote is at index 17, so the text starts at 18. The
        /// last "' expecting " starts at 21, so the length is 21 - 18 = 3. That gives "foo" and the
        /// result "Unexpected input 'foo'". The rule context argument plays no part in the result.
        /// </summary>
        public bool TryResolveErrorMessage(Antlr4.Runtime.ParserRuleContext ruleContext, string sourceErrorMessage, out string improvedErrorMessage)
        {
            improvedErrorMessage = "";
            // Null, empty or whitespace-only messages are rejected before any index arithmetic
            // runs.
            if (String.IsNullOrWhiteSpace(sourceErrorMessage)) return false;

            // Both prefixes produce the same rewrite, so the order in which they are tried does
            // not change the result.
            string[] knownErrorsTypes = new string[] { EXTRANEOUS_INPUT_START, MISMATCHED_INPUT_START };
            foreach (var errorType in knownErrorsTypes)
            {
                // The prefix may appear anywhere in the message, not only at its start.
                if (sourceErrorMessage.Contains(errorType))
                {
                    // The search starts at the first quote in the whole message, and one is added
                    // to skip past the quote itself.
                    var valueStartIndex = sourceErrorMessage.IndexOf("'", System.StringComparison.InvariantCulture) + 1;
                    // Using the last occurrence of the closing marker keeps any quotes inside the
                    // offending text as part of the captured value.
                    var stringLength = sourceErrorMessage.LastIndexOf(BAD_INPUT_EXPECTING, System.StringComparison.InvariantCulture) - valueStartIndex;
                    var badInputString = sourceErrorMessage.Substring(valueStartIndex, stringLength);

                    improvedErrorMessage = $"Unexpected input '{badInputString}'";
                    return true;
                }
            }

            // Messages of any other form, such as "no viable alternative", are not rewritten.
            return false;
        }
    }
}
