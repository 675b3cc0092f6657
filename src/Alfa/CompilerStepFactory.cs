/*
 * Creates the compiler parts for conditions, let expressions, obligation and advice value
 * collections, rules and obligation and advice blocks. Every part gets the same compiler services,
 * and four of the five also get the shared AlfaCompilerState, so they report errors and resolve
 * symbols within one compilation.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;

using System;

namespace Cydetra.Enforcer.Alfa;

class CompilerStepFactory : ICompilerStepFactory
{
    private readonly IAlfaCompilerServices compilerServices;
    private readonly IPolicyBuilderFactory builderFactory;
    private readonly AlfaCompilerState state;

    public CompilerStepFactory(
        IAlfaCompilerServices compilerServices,
        IPolicyBuilderFactory builderFactory,
        AlfaCompilerState alfaCompilerState)
    {
        this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
        this.builderFactory = builderFactory ?? throw new ArgumentNullException(nameof(builderFactory));
        this.state = alfaCompilerState ?? throw new ArgumentNullException(nameof(alfaCompilerState));
    }

    public IConditionCompiler CreateConditionCompiler(string sourceFileName)
        => new OasisConditionCompiler(compilerServices, state, sourceFileName);

    /// <summary>
    /// The result type is only known at run time, so the closed generic is built by reflection:
    /// bool gives LetExpressionCompiler&lt;bool&gt;, whose constructor is chosen by the arguments
    /// services, state and file name, and the result is cast to ILetExpressionCompiler.
    /// </summary>
    public ILetExpressionCompiler CreateLetExpressionCompiler(string sourceFileName, Type resultType)
        => (ILetExpressionCompiler)Activator.CreateInstance(typeof(LetExpressionCompiler<>).MakeGenericType(resultType),
            compilerServices, state, sourceFileName);

    public PolicyOutcomeActions.IPolicyAttributeValueCollectionCompiler CreateAttributeValueCollectionCompiler(string sourceFileName, ObligationOrAdviceSymbol sourceSymbol)
        => new PolicyOutcomeActions.PolicyAttributeValueCollectionCompiler(this.compilerServices, this.state, sourceFileName, sourceSymbol);

    /// <summary>
    /// The rule visitor gets the builder factory and the target builder instead of the shared
    /// state.
    /// </summary>
    public IAlfaRuleVisitor CreateRuleVisitor(NamespaceInfo namespaceInfo, string sourceFileName, IPolicyBuilder ruleBuilder, string ruleName, RuleSymbol ruleSymbol)
        => new AlfaRuleVisitor(this.builderFactory, this.compilerServices, sourceFileName, namespaceInfo, ruleBuilder, ruleName, ruleSymbol);

    public IAlfaObligationAndAdviceVisitor CreateObligationAndAdviceVisitor(NamespaceInfo namespaceInfo, string sourceFileName, Symbol sourceSymbol)
        => new AlfaObligationAndAdviceVisitor(this.compilerServices, this.state, namespaceInfo, sourceFileName, sourceSymbol);
}
