/*
 * Creates the per-construct compiler steps for conditions, let expressions, attribute value
 * collections, rules, and obligations or advice. Every method takes the source file name.
 */
using Alfa.Parser;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Alfa.PolicyOutcomeActions;
using Cydetra.Enforcer.Oasis.PolicyModel;
using System;

namespace Cydetra.Enforcer.Alfa;

internal interface ICompilerStepFactory
{
    IConditionCompiler CreateConditionCompiler(string sourceFileName);
    /// <summary>
    /// resultType is a System.Type passed alongside the source file name.
    /// </summary>
    ILetExpressionCompiler CreateLetExpressionCompiler(string sourceFileName, Type resultType);
    IPolicyAttributeValueCollectionCompiler CreateAttributeValueCollectionCompiler(string sourceFileName, ObligationOrAdviceSymbol sourceSymbol);
    /// <summary>
    /// Also receives the rule builder, the rule name and its RuleSymbol.
    /// </summary>
    IAlfaRuleVisitor CreateRuleVisitor(NamespaceInfo namespaceInfo, string sourceFileName, IPolicyBuilder ruleBuilder, string ruleName, RuleSymbol ruleSymbol);
    IAlfaObligationAndAdviceVisitor CreateObligationAndAdviceVisitor(NamespaceInfo namespaceInfo, string sourceFileName, Compiler.Symbols.Symbol sourceSymbol);
}
