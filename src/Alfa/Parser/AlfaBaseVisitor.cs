namespace Alfa.Parser {
using System;
using System.Diagnostics;
using Antlr4.Runtime;
using IToken = Antlr4.Runtime.IToken;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using System.CodeDom.Compiler;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.2")]
[System.Diagnostics.DebuggerNonUserCode]
[System.CLSCompliant(false)]
internal class AlfaBaseVisitor<Result> : Antlr4.Runtime.Tree.AbstractParseTreeVisitor<Result>, IAlfaVisitor<Result> {
	public virtual Result VisitBody([NotNull] AlfaParser.BodyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitNamespace([NotNull] AlfaParser.NamespaceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitImportNamespace([NotNull] AlfaParser.ImportNamespaceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStructuredTypeField([NotNull] AlfaParser.StructuredTypeFieldContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStructuredType([NotNull] AlfaParser.StructuredTypeContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeCategoryAssignment([NotNull] AlfaParser.AttributeCategoryAssignmentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeIdAssignment([NotNull] AlfaParser.AttributeIdAssignmentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeTypeAssignment([NotNull] AlfaParser.AttributeTypeAssignmentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPrimitiveTypes([NotNull] AlfaParser.PrimitiveTypesContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitTypeName([NotNull] AlfaParser.TypeNameContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitMultipleParamsOfTypeName([NotNull] AlfaParser.MultipleParamsOfTypeNameContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBagOfTypeName([NotNull] AlfaParser.BagOfTypeNameContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionDeclaration([NotNull] AlfaParser.FunctionDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureDeclarations([NotNull] AlfaParser.FunctionSignatureDeclarationsContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureDeclaration([NotNull] AlfaParser.FunctionSignatureDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureInputs([NotNull] AlfaParser.FunctionSignatureInputsContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureOutputs([NotNull] AlfaParser.FunctionSignatureOutputsContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureArgument([NotNull] AlfaParser.FunctionSignatureArgumentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureAnonymousArgument([NotNull] AlfaParser.FunctionSignatureAnonymousArgumentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionSignatureNamedArgument([NotNull] AlfaParser.FunctionSignatureNamedArgumentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeDeclaration([NotNull] AlfaParser.AttributeDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeBody([NotNull] AlfaParser.AttributeBodyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPermitDenyRule([NotNull] AlfaParser.PermitDenyRuleContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPermitDenyRuleReference([NotNull] AlfaParser.PermitDenyRuleReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitRuleEffect([NotNull] AlfaParser.RuleEffectContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitInlineRuleDefinition([NotNull] AlfaParser.InlineRuleDefinitionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitOnPermit([NotNull] AlfaParser.OnPermitContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitOnDeny([NotNull] AlfaParser.OnDenyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitObligation([NotNull] AlfaParser.ObligationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAdvice([NotNull] AlfaParser.AdviceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeAssignments([NotNull] AlfaParser.AttributeAssignmentsContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeAssignment([NotNull] AlfaParser.AttributeAssignmentContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeDesignator([NotNull] AlfaParser.AttributeDesignatorContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeDesignatorWithFilter([NotNull] AlfaParser.AttributeDesignatorWithFilterContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeFilterWithoutDesignator([NotNull] AlfaParser.AttributeFilterWithoutDesignatorContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFilterBooleanExpression([NotNull] AlfaParser.FilterBooleanExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicyset([NotNull] AlfaParser.PolicysetContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicysetBody([NotNull] AlfaParser.PolicysetBodyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicysetPolicy([NotNull] AlfaParser.PolicysetPolicyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitTarget([NotNull] AlfaParser.TargetContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicyCombinator([NotNull] AlfaParser.PolicyCombinatorContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicy([NotNull] AlfaParser.PolicyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicyBody([NotNull] AlfaParser.PolicyBodyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPermitDenyRuleCondition([NotNull] AlfaParser.PermitDenyRuleConditionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitClause([NotNull] AlfaParser.ClauseContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAll([NotNull] AlfaParser.AllContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionParameters([NotNull] AlfaParser.FunctionParametersContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunction([NotNull] AlfaParser.FunctionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStringToDateTime([NotNull] AlfaParser.StringToDateTimeContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStringToDate([NotNull] AlfaParser.StringToDateContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStringToTime([NotNull] AlfaParser.StringToTimeContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStringToDuration([NotNull] AlfaParser.StringToDurationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStringToError([NotNull] AlfaParser.StringToErrorContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLiteralString([NotNull] AlfaParser.LiteralStringContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLiteralInteger([NotNull] AlfaParser.LiteralIntegerContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLiteralDouble([NotNull] AlfaParser.LiteralDoubleContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitDoubleToMoney([NotNull] AlfaParser.DoubleToMoneyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIntegerToMoney([NotNull] AlfaParser.IntegerToMoneyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLiteralBoolean([NotNull] AlfaParser.LiteralBooleanContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitExpression([NotNull] AlfaParser.ExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitUnaryExpression([NotNull] AlfaParser.UnaryExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLiteralBooleanTrue([NotNull] AlfaParser.LiteralBooleanTrueContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLiteralBooleanFalse([NotNull] AlfaParser.LiteralBooleanFalseContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitInverseBooleanExpression([NotNull] AlfaParser.InverseBooleanExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitConditionDefinition([NotNull] AlfaParser.ConditionDefinitionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBooleanFunction([NotNull] AlfaParser.BooleanFunctionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBooleanAll([NotNull] AlfaParser.BooleanAllContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBooleanExpressionIdentifierReference([NotNull] AlfaParser.BooleanExpressionIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBooleanExpression([NotNull] AlfaParser.BooleanExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitSingularBooleanLetExpression([NotNull] AlfaParser.SingularBooleanLetExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitRegularLetExpression([NotNull] AlfaParser.RegularLetExpressionContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitNonBooleanPrimitiveTypes([NotNull] AlfaParser.NonBooleanPrimitiveTypesContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBagOfPrimitiveType([NotNull] AlfaParser.BagOfPrimitiveTypeContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitSingularBooleanType([NotNull] AlfaParser.SingularBooleanTypeContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBagOfStructuredType([NotNull] AlfaParser.BagOfStructuredTypeContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLetExpressionBody([NotNull] AlfaParser.LetExpressionBodyContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitObligationNameDeclaration([NotNull] AlfaParser.ObligationNameDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAdviceNameDeclaration([NotNull] AlfaParser.AdviceNameDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeCategoryNameDeclaration([NotNull] AlfaParser.AttributeCategoryNameDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStatement([NotNull] AlfaParser.StatementContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCategoryIdentifierDeclaration([NotNull] AlfaParser.CategoryIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAdviceIdentifierDeclaration([NotNull] AlfaParser.AdviceIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitObligationIdentifierDeclaration([NotNull] AlfaParser.ObligationIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicyIdentifierDeclaration([NotNull] AlfaParser.PolicyIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeIdentifierDeclaration([NotNull] AlfaParser.AttributeIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitNamespaceIdentifierDeclaration([NotNull] AlfaParser.NamespaceIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitRuleIdentifierDeclaration([NotNull] AlfaParser.RuleIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.FunctionArgumentIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionIdentifierDeclaration([NotNull] AlfaParser.FunctionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitConditionIdentifierDeclaration([NotNull] AlfaParser.ConditionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeFieldIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLetExpressionIdentifierDeclaration([NotNull] AlfaParser.LetExpressionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionIdentifierReference([NotNull] AlfaParser.FunctionIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitNamespaceIdentifierReference([NotNull] AlfaParser.NamespaceIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCategoryIdentifierReference([NotNull] AlfaParser.CategoryIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicyIdentifierReference([NotNull] AlfaParser.PolicyIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitObligationIdentifierReference([NotNull] AlfaParser.ObligationIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeIdentifierReference([NotNull] AlfaParser.AttributeIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAdviceIdentifierReference([NotNull] AlfaParser.AdviceIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitRuleIdentifierReference([NotNull] AlfaParser.RuleIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBooleanIdentifierReference([NotNull] AlfaParser.BooleanIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStructuredTypeIdentifierReference([NotNull] AlfaParser.StructuredTypeIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.StructuredTypeFieldIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.CompleteCategoryIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.CompleteAdviceIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteObligationIdentifierDeclaration([NotNull] AlfaParser.CompleteObligationIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompletePolicyIdentifierDeclaration([NotNull] AlfaParser.CompletePolicyIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.CompleteAttributeIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.CompleteNamespaceIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteRuleIdentifierDeclaration([NotNull] AlfaParser.CompleteRuleIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionArgumentIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteConditionIdentifierDeclaration([NotNull] AlfaParser.CompleteConditionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.CompleteLetExpressionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteFunctionIdentifierReference([NotNull] AlfaParser.CompleteFunctionIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteNamespaceIdentifierReference([NotNull] AlfaParser.CompleteNamespaceIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteCategoryIdentifierReference([NotNull] AlfaParser.CompleteCategoryIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompletePolicyIdentifierReference([NotNull] AlfaParser.CompletePolicyIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteObligationIdentifierReference([NotNull] AlfaParser.CompleteObligationIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteAttributeIdentifierReference([NotNull] AlfaParser.CompleteAttributeIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteAdviceIdentifierReference([NotNull] AlfaParser.CompleteAdviceIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteRuleIdentifierReference([NotNull] AlfaParser.CompleteRuleIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteBooleanIdentifierReference([NotNull] AlfaParser.CompleteBooleanIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitCompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.IncompleteCategoryIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.IncompleteAdviceIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteObligationIdentifierDeclaration([NotNull] AlfaParser.IncompleteObligationIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompletePolicyIdentifierDeclaration([NotNull] AlfaParser.IncompletePolicyIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.IncompleteAttributeIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.IncompleteNamespaceIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteRuleIdentifierDeclaration([NotNull] AlfaParser.IncompleteRuleIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionArgumentIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteConditionIdentifierDeclaration([NotNull] AlfaParser.IncompleteConditionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.IncompleteLetExpressionIdentifierDeclarationContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteFunctionIdentifierReference([NotNull] AlfaParser.IncompleteFunctionIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteNamespaceIdentifierReference([NotNull] AlfaParser.IncompleteNamespaceIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteCategoryIdentifierReference([NotNull] AlfaParser.IncompleteCategoryIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompletePolicyIdentifierReference([NotNull] AlfaParser.IncompletePolicyIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteObligationIdentifierReference([NotNull] AlfaParser.IncompleteObligationIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteAttributeIdentifierReference([NotNull] AlfaParser.IncompleteAttributeIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteAdviceIdentifierReference([NotNull] AlfaParser.IncompleteAdviceIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteRuleIdentifierReference([NotNull] AlfaParser.IncompleteRuleIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteBooleanIdentifierReference([NotNull] AlfaParser.IncompleteBooleanIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierReferenceContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitIncompleteIdentifier([NotNull] AlfaParser.IncompleteIdentifierContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitNamespaceToEOF([NotNull] AlfaParser.NamespaceToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeDeclarationToEOF([NotNull] AlfaParser.AttributeDeclarationToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitObligationNameDeclarationToEOF([NotNull] AlfaParser.ObligationNameDeclarationToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAdviceNameDeclarationToEOF([NotNull] AlfaParser.AdviceNameDeclarationToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeCategoryNameDeclarationToEOF([NotNull] AlfaParser.AttributeCategoryNameDeclarationToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitImportNamespaceToEOF([NotNull] AlfaParser.ImportNamespaceToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitAttributeDesignatorToEOF([NotNull] AlfaParser.AttributeDesignatorToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPermitDenyRuleToEOF([NotNull] AlfaParser.PermitDenyRuleToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicyToEOF([NotNull] AlfaParser.PolicyToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitPolicysetToEOF([NotNull] AlfaParser.PolicysetToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitBooleanExpressionToEOF([NotNull] AlfaParser.BooleanExpressionToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitExpressionToEOF([NotNull] AlfaParser.ExpressionToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionToEOF([NotNull] AlfaParser.FunctionToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitFunctionDeclarationToEOF([NotNull] AlfaParser.FunctionDeclarationToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitConditionDefinitionToEOF([NotNull] AlfaParser.ConditionDefinitionToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitInlineRuleDefinitionToEOF([NotNull] AlfaParser.InlineRuleDefinitionToEOFContext context) {
		return VisitChildren(context);
	}

	public virtual Result VisitLetExpressionToEOF([NotNull] AlfaParser.LetExpressionToEOFContext context) {
		return VisitChildren(context);
	}
}
} // namespace Alfa.Parser
