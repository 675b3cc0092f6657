namespace Alfa.Parser {
using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using IToken = Antlr4.Runtime.IToken;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;

/// <summary>
/// This class provides an empty implementation of <see cref="IAlfaListener"/>,
/// which can be extended to create a listener which only needs to handle a subset
/// of the available methods.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.2")]
[System.Diagnostics.DebuggerNonUserCode]
[System.CLSCompliant(false)]
internal class AlfaBaseListener : IAlfaListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.body"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBody([NotNull] AlfaParser.BodyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.body"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBody([NotNull] AlfaParser.BodyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.@namespace"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNamespace([NotNull] AlfaParser.NamespaceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.@namespace"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNamespace([NotNull] AlfaParser.NamespaceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.importNamespace"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterImportNamespace([NotNull] AlfaParser.ImportNamespaceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.importNamespace"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitImportNamespace([NotNull] AlfaParser.ImportNamespaceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeField"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStructuredTypeField([NotNull] AlfaParser.StructuredTypeFieldContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeField"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStructuredTypeField([NotNull] AlfaParser.StructuredTypeFieldContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.structuredType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStructuredType([NotNull] AlfaParser.StructuredTypeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.structuredType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStructuredType([NotNull] AlfaParser.StructuredTypeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeCategoryAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeCategoryAssignment([NotNull] AlfaParser.AttributeCategoryAssignmentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeCategoryAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeCategoryAssignment([NotNull] AlfaParser.AttributeCategoryAssignmentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeIdAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeIdAssignment([NotNull] AlfaParser.AttributeIdAssignmentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeIdAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeIdAssignment([NotNull] AlfaParser.AttributeIdAssignmentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeTypeAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeTypeAssignment([NotNull] AlfaParser.AttributeTypeAssignmentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeTypeAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeTypeAssignment([NotNull] AlfaParser.AttributeTypeAssignmentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.primitiveTypes"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPrimitiveTypes([NotNull] AlfaParser.PrimitiveTypesContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.primitiveTypes"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPrimitiveTypes([NotNull] AlfaParser.PrimitiveTypesContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.typeName"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTypeName([NotNull] AlfaParser.TypeNameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.typeName"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTypeName([NotNull] AlfaParser.TypeNameContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.multipleParamsOfTypeName"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterMultipleParamsOfTypeName([NotNull] AlfaParser.MultipleParamsOfTypeNameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.multipleParamsOfTypeName"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitMultipleParamsOfTypeName([NotNull] AlfaParser.MultipleParamsOfTypeNameContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.bagOfTypeName"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBagOfTypeName([NotNull] AlfaParser.BagOfTypeNameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.bagOfTypeName"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBagOfTypeName([NotNull] AlfaParser.BagOfTypeNameContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionDeclaration([NotNull] AlfaParser.FunctionDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionDeclaration([NotNull] AlfaParser.FunctionDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureDeclarations"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureDeclarations([NotNull] AlfaParser.FunctionSignatureDeclarationsContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureDeclarations"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureDeclarations([NotNull] AlfaParser.FunctionSignatureDeclarationsContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureDeclaration([NotNull] AlfaParser.FunctionSignatureDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureDeclaration([NotNull] AlfaParser.FunctionSignatureDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureInputs"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureInputs([NotNull] AlfaParser.FunctionSignatureInputsContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureInputs"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureInputs([NotNull] AlfaParser.FunctionSignatureInputsContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureOutputs"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureOutputs([NotNull] AlfaParser.FunctionSignatureOutputsContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureOutputs"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureOutputs([NotNull] AlfaParser.FunctionSignatureOutputsContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureArgument"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureArgument([NotNull] AlfaParser.FunctionSignatureArgumentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureArgument"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureArgument([NotNull] AlfaParser.FunctionSignatureArgumentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureAnonymousArgument"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureAnonymousArgument([NotNull] AlfaParser.FunctionSignatureAnonymousArgumentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureAnonymousArgument"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureAnonymousArgument([NotNull] AlfaParser.FunctionSignatureAnonymousArgumentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureNamedArgument"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionSignatureNamedArgument([NotNull] AlfaParser.FunctionSignatureNamedArgumentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureNamedArgument"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionSignatureNamedArgument([NotNull] AlfaParser.FunctionSignatureNamedArgumentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeDeclaration([NotNull] AlfaParser.AttributeDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeDeclaration([NotNull] AlfaParser.AttributeDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeBody([NotNull] AlfaParser.AttributeBodyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeBody([NotNull] AlfaParser.AttributeBodyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRule"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPermitDenyRule([NotNull] AlfaParser.PermitDenyRuleContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRule"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPermitDenyRule([NotNull] AlfaParser.PermitDenyRuleContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRuleReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPermitDenyRuleReference([NotNull] AlfaParser.PermitDenyRuleReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRuleReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPermitDenyRuleReference([NotNull] AlfaParser.PermitDenyRuleReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.ruleEffect"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRuleEffect([NotNull] AlfaParser.RuleEffectContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.ruleEffect"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRuleEffect([NotNull] AlfaParser.RuleEffectContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.inlineRuleDefinition"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterInlineRuleDefinition([NotNull] AlfaParser.InlineRuleDefinitionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.inlineRuleDefinition"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitInlineRuleDefinition([NotNull] AlfaParser.InlineRuleDefinitionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.onPermit"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOnPermit([NotNull] AlfaParser.OnPermitContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.onPermit"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOnPermit([NotNull] AlfaParser.OnPermitContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.onDeny"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOnDeny([NotNull] AlfaParser.OnDenyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.onDeny"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOnDeny([NotNull] AlfaParser.OnDenyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.obligation"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterObligation([NotNull] AlfaParser.ObligationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.obligation"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitObligation([NotNull] AlfaParser.ObligationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.advice"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAdvice([NotNull] AlfaParser.AdviceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.advice"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAdvice([NotNull] AlfaParser.AdviceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeAssignments"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeAssignments([NotNull] AlfaParser.AttributeAssignmentsContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeAssignments"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeAssignments([NotNull] AlfaParser.AttributeAssignmentsContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeAssignment([NotNull] AlfaParser.AttributeAssignmentContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeAssignment"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">a parse tree</param>
	public virtual void ExitAttributeAssignment([NotNull] AlfaParser.AttributeAssignmentContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeDesignator"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeDesignator([NotNull] AlfaParser.AttributeDesignatorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeDesignator"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeDesignator([NotNull] AlfaParser.AttributeDesignatorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeDesignatorWithFilter"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeDesignatorWithFilter([NotNull] AlfaParser.AttributeDesignatorWithFilterContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeDesignatorWithFilter"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeDesignatorWithFilter([NotNull] AlfaParser.AttributeDesignatorWithFilterContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeFilterWithoutDesignator"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeFilterWithoutDesignator([NotNull] AlfaParser.AttributeFilterWithoutDesignatorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeFilterWithoutDesignator"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeFilterWithoutDesignator([NotNull] AlfaParser.AttributeFilterWithoutDesignatorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.filterBooleanExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFilterBooleanExpression([NotNull] AlfaParser.FilterBooleanExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.filterBooleanExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFilterBooleanExpression([NotNull] AlfaParser.FilterBooleanExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policyset"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicyset([NotNull] AlfaParser.PolicysetContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policyset"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicyset([NotNull] AlfaParser.PolicysetContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policysetBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicysetBody([NotNull] AlfaParser.PolicysetBodyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policysetBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicysetBody([NotNull] AlfaParser.PolicysetBodyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policysetPolicy"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicysetPolicy([NotNull] AlfaParser.PolicysetPolicyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policysetPolicy"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicysetPolicy([NotNull] AlfaParser.PolicysetPolicyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.target"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTarget([NotNull] AlfaParser.TargetContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.target"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTarget([NotNull] AlfaParser.TargetContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policyCombinator"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicyCombinator([NotNull] AlfaParser.PolicyCombinatorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policyCombinator"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicyCombinator([NotNull] AlfaParser.PolicyCombinatorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policy"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicy([NotNull] AlfaParser.PolicyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policy"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicy([NotNull] AlfaParser.PolicyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policyBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicyBody([NotNull] AlfaParser.PolicyBodyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policyBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicyBody([NotNull] AlfaParser.PolicyBodyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRuleCondition"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPermitDenyRuleCondition([NotNull] AlfaParser.PermitDenyRuleConditionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRuleCondition"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPermitDenyRuleCondition([NotNull] AlfaParser.PermitDenyRuleConditionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.clause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterClause([NotNull] AlfaParser.ClauseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.clause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitClause([NotNull] AlfaParser.ClauseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.all"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAll([NotNull] AlfaParser.AllContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.all"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAll([NotNull] AlfaParser.AllContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionParameters"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionParameters([NotNull] AlfaParser.FunctionParametersContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionParameters"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionParameters([NotNull] AlfaParser.FunctionParametersContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.function"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunction([NotNull] AlfaParser.FunctionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.function"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunction([NotNull] AlfaParser.FunctionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>stringToDateTime</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStringToDateTime([NotNull] AlfaParser.StringToDateTimeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>stringToDateTime</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStringToDateTime([NotNull] AlfaParser.StringToDateTimeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>stringToDate</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStringToDate([NotNull] AlfaParser.StringToDateContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>stringToDate</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStringToDate([NotNull] AlfaParser.StringToDateContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>stringToTime</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStringToTime([NotNull] AlfaParser.StringToTimeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>stringToTime</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStringToTime([NotNull] AlfaParser.StringToTimeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>stringToDuration</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStringToDuration([NotNull] AlfaParser.StringToDurationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>stringToDuration</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStringToDuration([NotNull] AlfaParser.StringToDurationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>stringToError</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStringToError([NotNull] AlfaParser.StringToErrorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>stringToError</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStringToError([NotNull] AlfaParser.StringToErrorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>literalString</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLiteralString([NotNull] AlfaParser.LiteralStringContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>literalString</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLiteralString([NotNull] AlfaParser.LiteralStringContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>literalInteger</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLiteralInteger([NotNull] AlfaParser.LiteralIntegerContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>literalInteger</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLiteralInteger([NotNull] AlfaParser.LiteralIntegerContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>literalDouble</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLiteralDouble([NotNull] AlfaParser.LiteralDoubleContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>literalDouble</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLiteralDouble([NotNull] AlfaParser.LiteralDoubleContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>doubleToMoney</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDoubleToMoney([NotNull] AlfaParser.DoubleToMoneyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>doubleToMoney</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDoubleToMoney([NotNull] AlfaParser.DoubleToMoneyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>integerToMoney</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIntegerToMoney([NotNull] AlfaParser.IntegerToMoneyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>integerToMoney</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIntegerToMoney([NotNull] AlfaParser.IntegerToMoneyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>literalBoolean</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLiteralBoolean([NotNull] AlfaParser.LiteralBooleanContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>literalBoolean</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLiteralBoolean([NotNull] AlfaParser.LiteralBooleanContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.expression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExpression([NotNull] AlfaParser.ExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.expression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExpression([NotNull] AlfaParser.ExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>unaryExpression</c>
	/// labeled alternative in <see cref="AlfaParser.orExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterUnaryExpression([NotNull] AlfaParser.UnaryExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>unaryExpression</c>
	/// labeled alternative in <see cref="AlfaParser.orExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitUnaryExpression([NotNull] AlfaParser.UnaryExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>literalBooleanTrue</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLiteralBooleanTrue([NotNull] AlfaParser.LiteralBooleanTrueContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>literalBooleanTrue</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLiteralBooleanTrue([NotNull] AlfaParser.LiteralBooleanTrueContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>literalBooleanFalse</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLiteralBooleanFalse([NotNull] AlfaParser.LiteralBooleanFalseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>literalBooleanFalse</c>
	/// labeled alternative in <see cref="AlfaParser.literal"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLiteralBooleanFalse([NotNull] AlfaParser.LiteralBooleanFalseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>inverseBooleanExpression</c>
	/// labeled alternative in <see cref="AlfaParser.booleanExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterInverseBooleanExpression([NotNull] AlfaParser.InverseBooleanExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>inverseBooleanExpression</c>
	/// labeled alternative in <see cref="AlfaParser.booleanExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitInverseBooleanExpression([NotNull] AlfaParser.InverseBooleanExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.conditionDefinition"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConditionDefinition([NotNull] AlfaParser.ConditionDefinitionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.conditionDefinition"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConditionDefinition([NotNull] AlfaParser.ConditionDefinitionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.booleanFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBooleanFunction([NotNull] AlfaParser.BooleanFunctionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.booleanFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBooleanFunction([NotNull] AlfaParser.BooleanFunctionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.booleanAll"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBooleanAll([NotNull] AlfaParser.BooleanAllContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.booleanAll"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBooleanAll([NotNull] AlfaParser.BooleanAllContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.booleanExpressionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBooleanExpressionIdentifierReference([NotNull] AlfaParser.BooleanExpressionIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.booleanExpressionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBooleanExpressionIdentifierReference([NotNull] AlfaParser.BooleanExpressionIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.booleanExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBooleanExpression([NotNull] AlfaParser.BooleanExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.booleanExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBooleanExpression([NotNull] AlfaParser.BooleanExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.singularBooleanLetExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSingularBooleanLetExpression([NotNull] AlfaParser.SingularBooleanLetExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.singularBooleanLetExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSingularBooleanLetExpression([NotNull] AlfaParser.SingularBooleanLetExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.regularLetExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRegularLetExpression([NotNull] AlfaParser.RegularLetExpressionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.regularLetExpression"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRegularLetExpression([NotNull] AlfaParser.RegularLetExpressionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.nonBooleanPrimitiveTypes"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNonBooleanPrimitiveTypes([NotNull] AlfaParser.NonBooleanPrimitiveTypesContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.nonBooleanPrimitiveTypes"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNonBooleanPrimitiveTypes([NotNull] AlfaParser.NonBooleanPrimitiveTypesContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>bagOfPrimitiveType</c>
	/// labeled alternative in <see cref="AlfaParser.returnType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBagOfPrimitiveType([NotNull] AlfaParser.BagOfPrimitiveTypeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>bagOfPrimitiveType</c>
	/// labeled alternative in <see cref="AlfaParser.returnType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBagOfPrimitiveType([NotNull] AlfaParser.BagOfPrimitiveTypeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>singularBooleanType</c>
	/// labeled alternative in <see cref="AlfaParser.returnType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSingularBooleanType([NotNull] AlfaParser.SingularBooleanTypeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>singularBooleanType</c>
	/// labeled alternative in <see cref="AlfaParser.returnType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSingularBooleanType([NotNull] AlfaParser.SingularBooleanTypeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.bagOfStructuredType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBagOfStructuredType([NotNull] AlfaParser.BagOfStructuredTypeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.bagOfStructuredType"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBagOfStructuredType([NotNull] AlfaParser.BagOfStructuredTypeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.letExpressionBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLetExpressionBody([NotNull] AlfaParser.LetExpressionBodyContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.letExpressionBody"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLetExpressionBody([NotNull] AlfaParser.LetExpressionBodyContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.obligationNameDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterObligationNameDeclaration([NotNull] AlfaParser.ObligationNameDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.obligationNameDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitObligationNameDeclaration([NotNull] AlfaParser.ObligationNameDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.adviceNameDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAdviceNameDeclaration([NotNull] AlfaParser.AdviceNameDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.adviceNameDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAdviceNameDeclaration([NotNull] AlfaParser.AdviceNameDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeCategoryNameDeclaration([NotNull] AlfaParser.AttributeCategoryNameDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeCategoryNameDeclaration([NotNull] AlfaParser.AttributeCategoryNameDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.statement"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStatement([NotNull] AlfaParser.StatementContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.statement"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStatement([NotNull] AlfaParser.StatementContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.categoryIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCategoryIdentifierDeclaration([NotNull] AlfaParser.CategoryIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.categoryIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCategoryIdentifierDeclaration([NotNull] AlfaParser.CategoryIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.adviceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAdviceIdentifierDeclaration([NotNull] AlfaParser.AdviceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.adviceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAdviceIdentifierDeclaration([NotNull] AlfaParser.AdviceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.obligationIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterObligationIdentifierDeclaration([NotNull] AlfaParser.ObligationIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.obligationIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitObligationIdentifierDeclaration([NotNull] AlfaParser.ObligationIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policyIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicyIdentifierDeclaration([NotNull] AlfaParser.PolicyIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policyIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicyIdentifierDeclaration([NotNull] AlfaParser.PolicyIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeIdentifierDeclaration([NotNull] AlfaParser.AttributeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeIdentifierDeclaration([NotNull] AlfaParser.AttributeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.namespaceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNamespaceIdentifierDeclaration([NotNull] AlfaParser.NamespaceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.namespaceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNamespaceIdentifierDeclaration([NotNull] AlfaParser.NamespaceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.ruleIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRuleIdentifierDeclaration([NotNull] AlfaParser.RuleIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.ruleIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRuleIdentifierDeclaration([NotNull] AlfaParser.RuleIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionArgumentIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.FunctionArgumentIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionArgumentIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.FunctionArgumentIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionIdentifierDeclaration([NotNull] AlfaParser.FunctionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionIdentifierDeclaration([NotNull] AlfaParser.FunctionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.conditionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConditionIdentifierDeclaration([NotNull] AlfaParser.ConditionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.conditionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConditionIdentifierDeclaration([NotNull] AlfaParser.ConditionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeFieldIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeFieldIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.letExpressionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLetExpressionIdentifierDeclaration([NotNull] AlfaParser.LetExpressionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.letExpressionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLetExpressionIdentifierDeclaration([NotNull] AlfaParser.LetExpressionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionIdentifierReference([NotNull] AlfaParser.FunctionIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionIdentifierReference([NotNull] AlfaParser.FunctionIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.namespaceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNamespaceIdentifierReference([NotNull] AlfaParser.NamespaceIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.namespaceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNamespaceIdentifierReference([NotNull] AlfaParser.NamespaceIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.categoryIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCategoryIdentifierReference([NotNull] AlfaParser.CategoryIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.categoryIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCategoryIdentifierReference([NotNull] AlfaParser.CategoryIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policyIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicyIdentifierReference([NotNull] AlfaParser.PolicyIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policyIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicyIdentifierReference([NotNull] AlfaParser.PolicyIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.obligationIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterObligationIdentifierReference([NotNull] AlfaParser.ObligationIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.obligationIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitObligationIdentifierReference([NotNull] AlfaParser.ObligationIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeIdentifierReference([NotNull] AlfaParser.AttributeIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeIdentifierReference([NotNull] AlfaParser.AttributeIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.adviceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAdviceIdentifierReference([NotNull] AlfaParser.AdviceIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.adviceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAdviceIdentifierReference([NotNull] AlfaParser.AdviceIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.ruleIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRuleIdentifierReference([NotNull] AlfaParser.RuleIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.ruleIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRuleIdentifierReference([NotNull] AlfaParser.RuleIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.booleanIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBooleanIdentifierReference([NotNull] AlfaParser.BooleanIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.booleanIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBooleanIdentifierReference([NotNull] AlfaParser.BooleanIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStructuredTypeIdentifierReference([NotNull] AlfaParser.StructuredTypeIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStructuredTypeIdentifierReference([NotNull] AlfaParser.StructuredTypeIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.StructuredTypeFieldIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.StructuredTypeFieldIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.CompleteCategoryIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.CompleteCategoryIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.CompleteAdviceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.CompleteAdviceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteObligationIdentifierDeclaration([NotNull] AlfaParser.CompleteObligationIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteObligationIdentifierDeclaration([NotNull] AlfaParser.CompleteObligationIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompletePolicyIdentifierDeclaration([NotNull] AlfaParser.CompletePolicyIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompletePolicyIdentifierDeclaration([NotNull] AlfaParser.CompletePolicyIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.CompleteAttributeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.CompleteAttributeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.CompleteNamespaceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.CompleteNamespaceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteRuleIdentifierDeclaration([NotNull] AlfaParser.CompleteRuleIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteRuleIdentifierDeclaration([NotNull] AlfaParser.CompleteRuleIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeFunctionArgumentIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionArgumentIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeFunctionArgumentIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionArgumentIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeConditionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteConditionIdentifierDeclaration([NotNull] AlfaParser.CompleteConditionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeConditionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteConditionIdentifierDeclaration([NotNull] AlfaParser.CompleteConditionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeLetExpressionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.CompleteLetExpressionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeLetExpressionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.CompleteLetExpressionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteFunctionIdentifierReference([NotNull] AlfaParser.CompleteFunctionIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteFunctionIdentifierReference([NotNull] AlfaParser.CompleteFunctionIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteNamespaceIdentifierReference([NotNull] AlfaParser.CompleteNamespaceIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteNamespaceIdentifierReference([NotNull] AlfaParser.CompleteNamespaceIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteCategoryIdentifierReference([NotNull] AlfaParser.CompleteCategoryIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteCategoryIdentifierReference([NotNull] AlfaParser.CompleteCategoryIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompletePolicyIdentifierReference([NotNull] AlfaParser.CompletePolicyIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompletePolicyIdentifierReference([NotNull] AlfaParser.CompletePolicyIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteObligationIdentifierReference([NotNull] AlfaParser.CompleteObligationIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteObligationIdentifierReference([NotNull] AlfaParser.CompleteObligationIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteAttributeIdentifierReference([NotNull] AlfaParser.CompleteAttributeIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteAttributeIdentifierReference([NotNull] AlfaParser.CompleteAttributeIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteAdviceIdentifierReference([NotNull] AlfaParser.CompleteAdviceIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteAdviceIdentifierReference([NotNull] AlfaParser.CompleteAdviceIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteRuleIdentifierReference([NotNull] AlfaParser.CompleteRuleIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteRuleIdentifierReference([NotNull] AlfaParser.CompleteRuleIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeBooleanIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteBooleanIdentifierReference([NotNull] AlfaParser.CompleteBooleanIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeBooleanIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteBooleanIdentifierReference([NotNull] AlfaParser.CompleteBooleanIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.IncompleteCategoryIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.IncompleteCategoryIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.IncompleteAdviceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.IncompleteAdviceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteObligationIdentifierDeclaration([NotNull] AlfaParser.IncompleteObligationIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteObligationIdentifierDeclaration([NotNull] AlfaParser.IncompleteObligationIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompletePolicyIdentifierDeclaration([NotNull] AlfaParser.IncompletePolicyIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompletePolicyIdentifierDeclaration([NotNull] AlfaParser.IncompletePolicyIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.IncompleteAttributeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.IncompleteAttributeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.IncompleteNamespaceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.IncompleteNamespaceIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteRuleIdentifierDeclaration([NotNull] AlfaParser.IncompleteRuleIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteRuleIdentifierDeclaration([NotNull] AlfaParser.IncompleteRuleIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteFunctionArgumentIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionArgumentIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteFunctionArgumentIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionArgumentIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteConditionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteConditionIdentifierDeclaration([NotNull] AlfaParser.IncompleteConditionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteConditionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteConditionIdentifierDeclaration([NotNull] AlfaParser.IncompleteConditionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteLetExpressionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.IncompleteLetExpressionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteLetExpressionIdentifierDeclaration"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.IncompleteLetExpressionIdentifierDeclarationContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteFunctionIdentifierReference([NotNull] AlfaParser.IncompleteFunctionIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteFunctionIdentifierReference([NotNull] AlfaParser.IncompleteFunctionIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteNamespaceIdentifierReference([NotNull] AlfaParser.IncompleteNamespaceIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteNamespaceIdentifierReference([NotNull] AlfaParser.IncompleteNamespaceIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteCategoryIdentifierReference([NotNull] AlfaParser.IncompleteCategoryIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteCategoryIdentifierReference([NotNull] AlfaParser.IncompleteCategoryIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompletePolicyIdentifierReference([NotNull] AlfaParser.IncompletePolicyIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompletePolicyIdentifierReference([NotNull] AlfaParser.IncompletePolicyIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteObligationIdentifierReference([NotNull] AlfaParser.IncompleteObligationIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteObligationIdentifierReference([NotNull] AlfaParser.IncompleteObligationIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteAttributeIdentifierReference([NotNull] AlfaParser.IncompleteAttributeIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteAttributeIdentifierReference([NotNull] AlfaParser.IncompleteAttributeIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteAdviceIdentifierReference([NotNull] AlfaParser.IncompleteAdviceIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteAdviceIdentifierReference([NotNull] AlfaParser.IncompleteAdviceIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteRuleIdentifierReference([NotNull] AlfaParser.IncompleteRuleIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteRuleIdentifierReference([NotNull] AlfaParser.IncompleteRuleIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteBooleanIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteBooleanIdentifierReference([NotNull] AlfaParser.IncompleteBooleanIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteBooleanIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteBooleanIdentifierReference([NotNull] AlfaParser.IncompleteBooleanIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierReferenceContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierReference"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierReferenceContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.incompleteIdentifier"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIncompleteIdentifier([NotNull] AlfaParser.IncompleteIdentifierContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.incompleteIdentifier"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIncompleteIdentifier([NotNull] AlfaParser.IncompleteIdentifierContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.namespaceToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNamespaceToEOF([NotNull] AlfaParser.NamespaceToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.namespaceToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNamespaceToEOF([NotNull] AlfaParser.NamespaceToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeDeclarationToEOF([NotNull] AlfaParser.AttributeDeclarationToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeDeclarationToEOF([NotNull] AlfaParser.AttributeDeclarationToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.obligationNameDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterObligationNameDeclarationToEOF([NotNull] AlfaParser.ObligationNameDeclarationToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.obligationNameDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitObligationNameDeclarationToEOF([NotNull] AlfaParser.ObligationNameDeclarationToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.adviceNameDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAdviceNameDeclarationToEOF([NotNull] AlfaParser.AdviceNameDeclarationToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.adviceNameDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAdviceNameDeclarationToEOF([NotNull] AlfaParser.AdviceNameDeclarationToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeCategoryNameDeclarationToEOF([NotNull] AlfaParser.AttributeCategoryNameDeclarationToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeCategoryNameDeclarationToEOF([NotNull] AlfaParser.AttributeCategoryNameDeclarationToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.importNamespaceToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterImportNamespaceToEOF([NotNull] AlfaParser.ImportNamespaceToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.importNamespaceToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitImportNamespaceToEOF([NotNull] AlfaParser.ImportNamespaceToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.attributeDesignatorToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAttributeDesignatorToEOF([NotNull] AlfaParser.AttributeDesignatorToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.attributeDesignatorToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAttributeDesignatorToEOF([NotNull] AlfaParser.AttributeDesignatorToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRuleToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPermitDenyRuleToEOF([NotNull] AlfaParser.PermitDenyRuleToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRuleToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPermitDenyRuleToEOF([NotNull] AlfaParser.PermitDenyRuleToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policyToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicyToEOF([NotNull] AlfaParser.PolicyToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policyToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicyToEOF([NotNull] AlfaParser.PolicyToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.policysetToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPolicysetToEOF([NotNull] AlfaParser.PolicysetToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.policysetToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPolicysetToEOF([NotNull] AlfaParser.PolicysetToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.booleanExpressionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBooleanExpressionToEOF([NotNull] AlfaParser.BooleanExpressionToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.booleanExpressionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBooleanExpressionToEOF([NotNull] AlfaParser.BooleanExpressionToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.expressionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExpressionToEOF([NotNull] AlfaParser.ExpressionToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.expressionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExpressionToEOF([NotNull] AlfaParser.ExpressionToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionToEOF([NotNull] AlfaParser.FunctionToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionToEOF([NotNull] AlfaParser.FunctionToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.functionDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionDeclarationToEOF([NotNull] AlfaParser.FunctionDeclarationToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.functionDeclarationToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionDeclarationToEOF([NotNull] AlfaParser.FunctionDeclarationToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.conditionDefinitionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConditionDefinitionToEOF([NotNull] AlfaParser.ConditionDefinitionToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.conditionDefinitionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConditionDefinitionToEOF([NotNull] AlfaParser.ConditionDefinitionToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.inlineRuleDefinitionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterInlineRuleDefinitionToEOF([NotNull] AlfaParser.InlineRuleDefinitionToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.inlineRuleDefinitionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitInlineRuleDefinitionToEOF([NotNull] AlfaParser.InlineRuleDefinitionToEOFContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="AlfaParser.letExpressionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLetExpressionToEOF([NotNull] AlfaParser.LetExpressionToEOFContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="AlfaParser.letExpressionToEOF"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLetExpressionToEOF([NotNull] AlfaParser.LetExpressionToEOFContext context) { }

	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
} // namespace Alfa.Parser
