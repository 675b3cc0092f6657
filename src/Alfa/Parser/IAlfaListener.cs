using System;

using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using IToken = Antlr4.Runtime.IToken;

namespace Alfa.Parser
{
	/// <summary>
	/// This interface defines a complete listener for a parse tree produced by
	/// <see cref="AlfaParser"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.2")]
	[System.CLSCompliant(false)]
	internal partial interface IAlfaListener : IParseTreeListener {
		#region Enter and exit methods for rule contexts

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.body"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBody([NotNull] AlfaParser.BodyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.body"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBody([NotNull] AlfaParser.BodyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.namespace"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNamespace([NotNull] AlfaParser.NamespaceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.namespace"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNamespace([NotNull] AlfaParser.NamespaceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.importNamespace"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterImportNamespace([NotNull] AlfaParser.ImportNamespaceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.importNamespace"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitImportNamespace([NotNull] AlfaParser.ImportNamespaceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeField"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStructuredTypeField([NotNull] AlfaParser.StructuredTypeFieldContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeField"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStructuredTypeField([NotNull] AlfaParser.StructuredTypeFieldContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.structuredType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStructuredType([NotNull] AlfaParser.StructuredTypeContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.structuredType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStructuredType([NotNull] AlfaParser.StructuredTypeContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeCategoryAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeCategoryAssignment([NotNull] AlfaParser.AttributeCategoryAssignmentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeCategoryAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeCategoryAssignment([NotNull] AlfaParser.AttributeCategoryAssignmentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeIdAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeIdAssignment([NotNull] AlfaParser.AttributeIdAssignmentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeIdAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeIdAssignment([NotNull] AlfaParser.AttributeIdAssignmentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeTypeAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeTypeAssignment([NotNull] AlfaParser.AttributeTypeAssignmentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeTypeAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeTypeAssignment([NotNull] AlfaParser.AttributeTypeAssignmentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.primitiveTypes"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPrimitiveTypes([NotNull] AlfaParser.PrimitiveTypesContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.primitiveTypes"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPrimitiveTypes([NotNull] AlfaParser.PrimitiveTypesContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.typeName"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterTypeName([NotNull] AlfaParser.TypeNameContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.typeName"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitTypeName([NotNull] AlfaParser.TypeNameContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.multipleParamsOfTypeName"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMultipleParamsOfTypeName([NotNull] AlfaParser.MultipleParamsOfTypeNameContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.multipleParamsOfTypeName"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMultipleParamsOfTypeName([NotNull] AlfaParser.MultipleParamsOfTypeNameContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.bagOfTypeName"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBagOfTypeName([NotNull] AlfaParser.BagOfTypeNameContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.bagOfTypeName"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBagOfTypeName([NotNull] AlfaParser.BagOfTypeNameContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionDeclaration([NotNull] AlfaParser.FunctionDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionDeclaration([NotNull] AlfaParser.FunctionDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureDeclarations"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureDeclarations([NotNull] AlfaParser.FunctionSignatureDeclarationsContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureDeclarations"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureDeclarations([NotNull] AlfaParser.FunctionSignatureDeclarationsContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureDeclaration([NotNull] AlfaParser.FunctionSignatureDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureDeclaration([NotNull] AlfaParser.FunctionSignatureDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureInputs"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureInputs([NotNull] AlfaParser.FunctionSignatureInputsContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureInputs"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureInputs([NotNull] AlfaParser.FunctionSignatureInputsContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureOutputs"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureOutputs([NotNull] AlfaParser.FunctionSignatureOutputsContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureOutputs"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureOutputs([NotNull] AlfaParser.FunctionSignatureOutputsContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureArgument"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureArgument([NotNull] AlfaParser.FunctionSignatureArgumentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureArgument"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureArgument([NotNull] AlfaParser.FunctionSignatureArgumentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureAnonymousArgument"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureAnonymousArgument([NotNull] AlfaParser.FunctionSignatureAnonymousArgumentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureAnonymousArgument"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureAnonymousArgument([NotNull] AlfaParser.FunctionSignatureAnonymousArgumentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionSignatureNamedArgument"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionSignatureNamedArgument([NotNull] AlfaParser.FunctionSignatureNamedArgumentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionSignatureNamedArgument"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionSignatureNamedArgument([NotNull] AlfaParser.FunctionSignatureNamedArgumentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeDeclaration([NotNull] AlfaParser.AttributeDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeDeclaration([NotNull] AlfaParser.AttributeDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeBody([NotNull] AlfaParser.AttributeBodyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeBody([NotNull] AlfaParser.AttributeBodyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRule"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPermitDenyRule([NotNull] AlfaParser.PermitDenyRuleContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRule"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPermitDenyRule([NotNull] AlfaParser.PermitDenyRuleContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRuleReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPermitDenyRuleReference([NotNull] AlfaParser.PermitDenyRuleReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRuleReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPermitDenyRuleReference([NotNull] AlfaParser.PermitDenyRuleReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.ruleEffect"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRuleEffect([NotNull] AlfaParser.RuleEffectContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.ruleEffect"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRuleEffect([NotNull] AlfaParser.RuleEffectContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.inlineRuleDefinition"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterInlineRuleDefinition([NotNull] AlfaParser.InlineRuleDefinitionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.inlineRuleDefinition"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitInlineRuleDefinition([NotNull] AlfaParser.InlineRuleDefinitionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.onPermit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterOnPermit([NotNull] AlfaParser.OnPermitContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.onPermit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitOnPermit([NotNull] AlfaParser.OnPermitContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.onDeny"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterOnDeny([NotNull] AlfaParser.OnDenyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.onDeny"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitOnDeny([NotNull] AlfaParser.OnDenyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.obligation"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterObligation([NotNull] AlfaParser.ObligationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.obligation"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitObligation([NotNull] AlfaParser.ObligationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.advice"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAdvice([NotNull] AlfaParser.AdviceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.advice"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAdvice([NotNull] AlfaParser.AdviceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeAssignments"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeAssignments([NotNull] AlfaParser.AttributeAssignmentsContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeAssignments"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeAssignments([NotNull] AlfaParser.AttributeAssignmentsContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeAssignment([NotNull] AlfaParser.AttributeAssignmentContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeAssignment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeAssignment([NotNull] AlfaParser.AttributeAssignmentContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeDesignator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeDesignator([NotNull] AlfaParser.AttributeDesignatorContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeDesignator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeDesignator([NotNull] AlfaParser.AttributeDesignatorContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeDesignatorWithFilter"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeDesignatorWithFilter([NotNull] AlfaParser.AttributeDesignatorWithFilterContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeDesignatorWithFilter"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeDesignatorWithFilter([NotNull] AlfaParser.AttributeDesignatorWithFilterContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeFilterWithoutDesignator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeFilterWithoutDesignator([NotNull] AlfaParser.AttributeFilterWithoutDesignatorContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeFilterWithoutDesignator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeFilterWithoutDesignator([NotNull] AlfaParser.AttributeFilterWithoutDesignatorContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.filterBooleanExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFilterBooleanExpression([NotNull] AlfaParser.FilterBooleanExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.filterBooleanExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFilterBooleanExpression([NotNull] AlfaParser.FilterBooleanExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policyset"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicyset([NotNull] AlfaParser.PolicysetContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policyset"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicyset([NotNull] AlfaParser.PolicysetContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policysetBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicysetBody([NotNull] AlfaParser.PolicysetBodyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policysetBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicysetBody([NotNull] AlfaParser.PolicysetBodyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policysetPolicy"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicysetPolicy([NotNull] AlfaParser.PolicysetPolicyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policysetPolicy"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicysetPolicy([NotNull] AlfaParser.PolicysetPolicyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.target"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterTarget([NotNull] AlfaParser.TargetContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.target"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitTarget([NotNull] AlfaParser.TargetContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policyCombinator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicyCombinator([NotNull] AlfaParser.PolicyCombinatorContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policyCombinator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicyCombinator([NotNull] AlfaParser.PolicyCombinatorContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policy"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicy([NotNull] AlfaParser.PolicyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policy"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicy([NotNull] AlfaParser.PolicyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policyBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicyBody([NotNull] AlfaParser.PolicyBodyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policyBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicyBody([NotNull] AlfaParser.PolicyBodyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRuleCondition"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPermitDenyRuleCondition([NotNull] AlfaParser.PermitDenyRuleConditionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRuleCondition"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPermitDenyRuleCondition([NotNull] AlfaParser.PermitDenyRuleConditionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.clause"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterClause([NotNull] AlfaParser.ClauseContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.clause"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitClause([NotNull] AlfaParser.ClauseContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.all"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAll([NotNull] AlfaParser.AllContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.all"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAll([NotNull] AlfaParser.AllContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionParameters"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionParameters([NotNull] AlfaParser.FunctionParametersContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionParameters"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionParameters([NotNull] AlfaParser.FunctionParametersContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.function"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunction([NotNull] AlfaParser.FunctionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.function"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunction([NotNull] AlfaParser.FunctionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.stringToDateTime"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStringToDateTime([NotNull] AlfaParser.StringToDateTimeContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.stringToDateTime"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStringToDateTime([NotNull] AlfaParser.StringToDateTimeContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.stringToDate"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStringToDate([NotNull] AlfaParser.StringToDateContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.stringToDate"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStringToDate([NotNull] AlfaParser.StringToDateContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.stringToTime"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStringToTime([NotNull] AlfaParser.StringToTimeContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.stringToTime"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStringToTime([NotNull] AlfaParser.StringToTimeContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.stringToDuration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStringToDuration([NotNull] AlfaParser.StringToDurationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.stringToDuration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStringToDuration([NotNull] AlfaParser.StringToDurationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.stringToError"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStringToError([NotNull] AlfaParser.StringToErrorContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.stringToError"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStringToError([NotNull] AlfaParser.StringToErrorContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.literalString"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLiteralString([NotNull] AlfaParser.LiteralStringContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.literalString"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLiteralString([NotNull] AlfaParser.LiteralStringContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.literalInteger"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLiteralInteger([NotNull] AlfaParser.LiteralIntegerContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.literalInteger"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLiteralInteger([NotNull] AlfaParser.LiteralIntegerContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.literalDouble"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLiteralDouble([NotNull] AlfaParser.LiteralDoubleContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.literalDouble"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLiteralDouble([NotNull] AlfaParser.LiteralDoubleContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.doubleToMoney"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDoubleToMoney([NotNull] AlfaParser.DoubleToMoneyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.doubleToMoney"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDoubleToMoney([NotNull] AlfaParser.DoubleToMoneyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.integerToMoney"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIntegerToMoney([NotNull] AlfaParser.IntegerToMoneyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.integerToMoney"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIntegerToMoney([NotNull] AlfaParser.IntegerToMoneyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.literalBoolean"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLiteralBoolean([NotNull] AlfaParser.LiteralBooleanContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.literalBoolean"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLiteralBoolean([NotNull] AlfaParser.LiteralBooleanContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.expression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterExpression([NotNull] AlfaParser.ExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.expression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitExpression([NotNull] AlfaParser.ExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.unaryExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterUnaryExpression([NotNull] AlfaParser.UnaryExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.unaryExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitUnaryExpression([NotNull] AlfaParser.UnaryExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.literalBooleanTrue"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLiteralBooleanTrue([NotNull] AlfaParser.LiteralBooleanTrueContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.literalBooleanTrue"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLiteralBooleanTrue([NotNull] AlfaParser.LiteralBooleanTrueContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.literalBooleanFalse"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLiteralBooleanFalse([NotNull] AlfaParser.LiteralBooleanFalseContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.literalBooleanFalse"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLiteralBooleanFalse([NotNull] AlfaParser.LiteralBooleanFalseContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.inverseBooleanExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterInverseBooleanExpression([NotNull] AlfaParser.InverseBooleanExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.inverseBooleanExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitInverseBooleanExpression([NotNull] AlfaParser.InverseBooleanExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.conditionDefinition"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterConditionDefinition([NotNull] AlfaParser.ConditionDefinitionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.conditionDefinition"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitConditionDefinition([NotNull] AlfaParser.ConditionDefinitionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.booleanFunction"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBooleanFunction([NotNull] AlfaParser.BooleanFunctionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.booleanFunction"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBooleanFunction([NotNull] AlfaParser.BooleanFunctionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.booleanAll"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBooleanAll([NotNull] AlfaParser.BooleanAllContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.booleanAll"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBooleanAll([NotNull] AlfaParser.BooleanAllContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.booleanExpressionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBooleanExpressionIdentifierReference([NotNull] AlfaParser.BooleanExpressionIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.booleanExpressionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBooleanExpressionIdentifierReference([NotNull] AlfaParser.BooleanExpressionIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.booleanExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBooleanExpression([NotNull] AlfaParser.BooleanExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.booleanExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBooleanExpression([NotNull] AlfaParser.BooleanExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.singularBooleanLetExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSingularBooleanLetExpression([NotNull] AlfaParser.SingularBooleanLetExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.singularBooleanLetExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSingularBooleanLetExpression([NotNull] AlfaParser.SingularBooleanLetExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.regularLetExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRegularLetExpression([NotNull] AlfaParser.RegularLetExpressionContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.regularLetExpression"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRegularLetExpression([NotNull] AlfaParser.RegularLetExpressionContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.nonBooleanPrimitiveTypes"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNonBooleanPrimitiveTypes([NotNull] AlfaParser.NonBooleanPrimitiveTypesContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.nonBooleanPrimitiveTypes"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNonBooleanPrimitiveTypes([NotNull] AlfaParser.NonBooleanPrimitiveTypesContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.bagOfPrimitiveType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBagOfPrimitiveType([NotNull] AlfaParser.BagOfPrimitiveTypeContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.bagOfPrimitiveType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBagOfPrimitiveType([NotNull] AlfaParser.BagOfPrimitiveTypeContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.singularBooleanType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSingularBooleanType([NotNull] AlfaParser.SingularBooleanTypeContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.singularBooleanType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSingularBooleanType([NotNull] AlfaParser.SingularBooleanTypeContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.bagOfStructuredType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBagOfStructuredType([NotNull] AlfaParser.BagOfStructuredTypeContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.bagOfStructuredType"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBagOfStructuredType([NotNull] AlfaParser.BagOfStructuredTypeContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.letExpressionBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLetExpressionBody([NotNull] AlfaParser.LetExpressionBodyContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.letExpressionBody"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLetExpressionBody([NotNull] AlfaParser.LetExpressionBodyContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.obligationNameDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterObligationNameDeclaration([NotNull] AlfaParser.ObligationNameDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.obligationNameDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitObligationNameDeclaration([NotNull] AlfaParser.ObligationNameDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.adviceNameDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAdviceNameDeclaration([NotNull] AlfaParser.AdviceNameDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.adviceNameDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAdviceNameDeclaration([NotNull] AlfaParser.AdviceNameDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeCategoryNameDeclaration([NotNull] AlfaParser.AttributeCategoryNameDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeCategoryNameDeclaration([NotNull] AlfaParser.AttributeCategoryNameDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.statement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStatement([NotNull] AlfaParser.StatementContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.statement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStatement([NotNull] AlfaParser.StatementContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.categoryIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCategoryIdentifierDeclaration([NotNull] AlfaParser.CategoryIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.categoryIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCategoryIdentifierDeclaration([NotNull] AlfaParser.CategoryIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.adviceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAdviceIdentifierDeclaration([NotNull] AlfaParser.AdviceIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.adviceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAdviceIdentifierDeclaration([NotNull] AlfaParser.AdviceIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.obligationIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterObligationIdentifierDeclaration([NotNull] AlfaParser.ObligationIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.obligationIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitObligationIdentifierDeclaration([NotNull] AlfaParser.ObligationIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policyIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicyIdentifierDeclaration([NotNull] AlfaParser.PolicyIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policyIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicyIdentifierDeclaration([NotNull] AlfaParser.PolicyIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeIdentifierDeclaration([NotNull] AlfaParser.AttributeIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeIdentifierDeclaration([NotNull] AlfaParser.AttributeIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.namespaceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNamespaceIdentifierDeclaration([NotNull] AlfaParser.NamespaceIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.namespaceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNamespaceIdentifierDeclaration([NotNull] AlfaParser.NamespaceIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.ruleIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRuleIdentifierDeclaration([NotNull] AlfaParser.RuleIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.ruleIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRuleIdentifierDeclaration([NotNull] AlfaParser.RuleIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionArgumentIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.FunctionArgumentIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionArgumentIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.FunctionArgumentIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionIdentifierDeclaration([NotNull] AlfaParser.FunctionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionIdentifierDeclaration([NotNull] AlfaParser.FunctionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.conditionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterConditionIdentifierDeclaration([NotNull] AlfaParser.ConditionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.conditionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitConditionIdentifierDeclaration([NotNull] AlfaParser.ConditionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeFieldIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeFieldIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.letExpressionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLetExpressionIdentifierDeclaration([NotNull] AlfaParser.LetExpressionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.letExpressionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLetExpressionIdentifierDeclaration([NotNull] AlfaParser.LetExpressionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionIdentifierReference([NotNull] AlfaParser.FunctionIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionIdentifierReference([NotNull] AlfaParser.FunctionIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.namespaceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNamespaceIdentifierReference([NotNull] AlfaParser.NamespaceIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.namespaceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNamespaceIdentifierReference([NotNull] AlfaParser.NamespaceIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.categoryIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCategoryIdentifierReference([NotNull] AlfaParser.CategoryIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.categoryIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCategoryIdentifierReference([NotNull] AlfaParser.CategoryIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policyIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicyIdentifierReference([NotNull] AlfaParser.PolicyIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policyIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicyIdentifierReference([NotNull] AlfaParser.PolicyIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.obligationIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterObligationIdentifierReference([NotNull] AlfaParser.ObligationIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.obligationIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitObligationIdentifierReference([NotNull] AlfaParser.ObligationIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeIdentifierReference([NotNull] AlfaParser.AttributeIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeIdentifierReference([NotNull] AlfaParser.AttributeIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.adviceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAdviceIdentifierReference([NotNull] AlfaParser.AdviceIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.adviceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAdviceIdentifierReference([NotNull] AlfaParser.AdviceIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.ruleIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRuleIdentifierReference([NotNull] AlfaParser.RuleIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.ruleIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRuleIdentifierReference([NotNull] AlfaParser.RuleIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.booleanIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBooleanIdentifierReference([NotNull] AlfaParser.BooleanIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.booleanIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBooleanIdentifierReference([NotNull] AlfaParser.BooleanIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStructuredTypeIdentifierReference([NotNull] AlfaParser.StructuredTypeIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStructuredTypeIdentifierReference([NotNull] AlfaParser.StructuredTypeIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.StructuredTypeFieldIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.StructuredTypeFieldIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.CompleteCategoryIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.CompleteCategoryIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.CompleteAdviceIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.CompleteAdviceIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteObligationIdentifierDeclaration([NotNull] AlfaParser.CompleteObligationIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteObligationIdentifierDeclaration([NotNull] AlfaParser.CompleteObligationIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompletePolicyIdentifierDeclaration([NotNull] AlfaParser.CompletePolicyIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompletePolicyIdentifierDeclaration([NotNull] AlfaParser.CompletePolicyIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.CompleteAttributeIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.CompleteAttributeIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.CompleteNamespaceIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.CompleteNamespaceIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteRuleIdentifierDeclaration([NotNull] AlfaParser.CompleteRuleIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteRuleIdentifierDeclaration([NotNull] AlfaParser.CompleteRuleIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeFunctionArgumentIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionArgumentIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeFunctionArgumentIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionArgumentIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeConditionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteConditionIdentifierDeclaration([NotNull] AlfaParser.CompleteConditionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeConditionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteConditionIdentifierDeclaration([NotNull] AlfaParser.CompleteConditionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeLetExpressionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.CompleteLetExpressionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeLetExpressionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.CompleteLetExpressionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteFunctionIdentifierReference([NotNull] AlfaParser.CompleteFunctionIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteFunctionIdentifierReference([NotNull] AlfaParser.CompleteFunctionIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteNamespaceIdentifierReference([NotNull] AlfaParser.CompleteNamespaceIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteNamespaceIdentifierReference([NotNull] AlfaParser.CompleteNamespaceIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteCategoryIdentifierReference([NotNull] AlfaParser.CompleteCategoryIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteCategoryIdentifierReference([NotNull] AlfaParser.CompleteCategoryIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompletePolicyIdentifierReference([NotNull] AlfaParser.CompletePolicyIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompletePolicyIdentifierReference([NotNull] AlfaParser.CompletePolicyIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteObligationIdentifierReference([NotNull] AlfaParser.CompleteObligationIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteObligationIdentifierReference([NotNull] AlfaParser.CompleteObligationIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteAttributeIdentifierReference([NotNull] AlfaParser.CompleteAttributeIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteAttributeIdentifierReference([NotNull] AlfaParser.CompleteAttributeIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteAdviceIdentifierReference([NotNull] AlfaParser.CompleteAdviceIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteAdviceIdentifierReference([NotNull] AlfaParser.CompleteAdviceIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteRuleIdentifierReference([NotNull] AlfaParser.CompleteRuleIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteRuleIdentifierReference([NotNull] AlfaParser.CompleteRuleIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeBooleanIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteBooleanIdentifierReference([NotNull] AlfaParser.CompleteBooleanIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeBooleanIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteBooleanIdentifierReference([NotNull] AlfaParser.CompleteBooleanIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.IncompleteCategoryIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.IncompleteCategoryIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.IncompleteAdviceIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.IncompleteAdviceIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteObligationIdentifierDeclaration([NotNull] AlfaParser.IncompleteObligationIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteObligationIdentifierDeclaration([NotNull] AlfaParser.IncompleteObligationIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompletePolicyIdentifierDeclaration([NotNull] AlfaParser.IncompletePolicyIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompletePolicyIdentifierDeclaration([NotNull] AlfaParser.IncompletePolicyIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.IncompleteAttributeIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.IncompleteAttributeIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.IncompleteNamespaceIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.IncompleteNamespaceIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteRuleIdentifierDeclaration([NotNull] AlfaParser.IncompleteRuleIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteRuleIdentifierDeclaration([NotNull] AlfaParser.IncompleteRuleIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteFunctionArgumentIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionArgumentIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteFunctionArgumentIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionArgumentIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteConditionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteConditionIdentifierDeclaration([NotNull] AlfaParser.IncompleteConditionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteConditionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteConditionIdentifierDeclaration([NotNull] AlfaParser.IncompleteConditionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteLetExpressionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.IncompleteLetExpressionIdentifierDeclarationContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteLetExpressionIdentifierDeclaration"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.IncompleteLetExpressionIdentifierDeclarationContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteFunctionIdentifierReference([NotNull] AlfaParser.IncompleteFunctionIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteFunctionIdentifierReference([NotNull] AlfaParser.IncompleteFunctionIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteNamespaceIdentifierReference([NotNull] AlfaParser.IncompleteNamespaceIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteNamespaceIdentifierReference([NotNull] AlfaParser.IncompleteNamespaceIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteCategoryIdentifierReference([NotNull] AlfaParser.IncompleteCategoryIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteCategoryIdentifierReference([NotNull] AlfaParser.IncompleteCategoryIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompletePolicyIdentifierReference([NotNull] AlfaParser.IncompletePolicyIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompletePolicyIdentifierReference([NotNull] AlfaParser.IncompletePolicyIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteObligationIdentifierReference([NotNull] AlfaParser.IncompleteObligationIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteObligationIdentifierReference([NotNull] AlfaParser.IncompleteObligationIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteAttributeIdentifierReference([NotNull] AlfaParser.IncompleteAttributeIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteAttributeIdentifierReference([NotNull] AlfaParser.IncompleteAttributeIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteAdviceIdentifierReference([NotNull] AlfaParser.IncompleteAdviceIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteAdviceIdentifierReference([NotNull] AlfaParser.IncompleteAdviceIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteRuleIdentifierReference([NotNull] AlfaParser.IncompleteRuleIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteRuleIdentifierReference([NotNull] AlfaParser.IncompleteRuleIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteBooleanIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteBooleanIdentifierReference([NotNull] AlfaParser.IncompleteBooleanIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteBooleanIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteBooleanIdentifierReference([NotNull] AlfaParser.IncompleteBooleanIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierReferenceContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierReference"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierReferenceContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.incompleteIdentifier"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIncompleteIdentifier([NotNull] AlfaParser.IncompleteIdentifierContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.incompleteIdentifier"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIncompleteIdentifier([NotNull] AlfaParser.IncompleteIdentifierContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.namespaceToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNamespaceToEOF([NotNull] AlfaParser.NamespaceToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.namespaceToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNamespaceToEOF([NotNull] AlfaParser.NamespaceToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeDeclarationToEOF([NotNull] AlfaParser.AttributeDeclarationToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeDeclarationToEOF([NotNull] AlfaParser.AttributeDeclarationToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.obligationNameDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterObligationNameDeclarationToEOF([NotNull] AlfaParser.ObligationNameDeclarationToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.obligationNameDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitObligationNameDeclarationToEOF([NotNull] AlfaParser.ObligationNameDeclarationToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.adviceNameDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAdviceNameDeclarationToEOF([NotNull] AlfaParser.AdviceNameDeclarationToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.adviceNameDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAdviceNameDeclarationToEOF([NotNull] AlfaParser.AdviceNameDeclarationToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeCategoryNameDeclarationToEOF([NotNull] AlfaParser.AttributeCategoryNameDeclarationToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeCategoryNameDeclarationToEOF([NotNull] AlfaParser.AttributeCategoryNameDeclarationToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.importNamespaceToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterImportNamespaceToEOF([NotNull] AlfaParser.ImportNamespaceToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.importNamespaceToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitImportNamespaceToEOF([NotNull] AlfaParser.ImportNamespaceToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.attributeDesignatorToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttributeDesignatorToEOF([NotNull] AlfaParser.AttributeDesignatorToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.attributeDesignatorToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttributeDesignatorToEOF([NotNull] AlfaParser.AttributeDesignatorToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.permitDenyRuleToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPermitDenyRuleToEOF([NotNull] AlfaParser.PermitDenyRuleToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.permitDenyRuleToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPermitDenyRuleToEOF([NotNull] AlfaParser.PermitDenyRuleToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policyToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicyToEOF([NotNull] AlfaParser.PolicyToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policyToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicyToEOF([NotNull] AlfaParser.PolicyToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.policysetToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPolicysetToEOF([NotNull] AlfaParser.PolicysetToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.policysetToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPolicysetToEOF([NotNull] AlfaParser.PolicysetToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.booleanExpressionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBooleanExpressionToEOF([NotNull] AlfaParser.BooleanExpressionToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.booleanExpressionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBooleanExpressionToEOF([NotNull] AlfaParser.BooleanExpressionToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.expressionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterExpressionToEOF([NotNull] AlfaParser.ExpressionToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.expressionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitExpressionToEOF([NotNull] AlfaParser.ExpressionToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionToEOF([NotNull] AlfaParser.FunctionToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionToEOF([NotNull] AlfaParser.FunctionToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.functionDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunctionDeclarationToEOF([NotNull] AlfaParser.FunctionDeclarationToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.functionDeclarationToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunctionDeclarationToEOF([NotNull] AlfaParser.FunctionDeclarationToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.conditionDefinitionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterConditionDefinitionToEOF([NotNull] AlfaParser.ConditionDefinitionToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.conditionDefinitionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitConditionDefinitionToEOF([NotNull] AlfaParser.ConditionDefinitionToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.inlineRuleDefinitionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterInlineRuleDefinitionToEOF([NotNull] AlfaParser.InlineRuleDefinitionToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.inlineRuleDefinitionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitInlineRuleDefinitionToEOF([NotNull] AlfaParser.InlineRuleDefinitionToEOFContext context);

		/// <summary>
		/// Enter a parse tree produced by <see cref="AlfaParser.letExpressionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLetExpressionToEOF([NotNull] AlfaParser.LetExpressionToEOFContext context);

		/// <summary>
		/// Exit a parse tree produced by <see cref="AlfaParser.letExpressionToEOF"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLetExpressionToEOF([NotNull] AlfaParser.LetExpressionToEOFContext context);
		#endregion
	}
} // namespace Alfa.Parser
