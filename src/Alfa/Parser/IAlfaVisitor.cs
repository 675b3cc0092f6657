namespace Alfa.Parser {
#pragma warning disable 0162
using System;
using System.CodeDom.Compiler;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.2")]
[System.CLSCompliant(false)]
internal interface IAlfaVisitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.body"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBody([NotNull] AlfaParser.BodyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.@namespace"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNamespace([NotNull] AlfaParser.NamespaceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.importNamespace"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitImportNamespace([NotNull] AlfaParser.ImportNamespaceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.structuredTypeField"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructuredTypeField([NotNull] AlfaParser.StructuredTypeFieldContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.structuredType"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructuredType([NotNull] AlfaParser.StructuredTypeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeCategoryAssignment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeCategoryAssignment([NotNull] AlfaParser.AttributeCategoryAssignmentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeIdAssignment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeIdAssignment([NotNull] AlfaParser.AttributeIdAssignmentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeTypeAssignment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeTypeAssignment([NotNull] AlfaParser.AttributeTypeAssignmentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.primitiveTypes"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPrimitiveTypes([NotNull] AlfaParser.PrimitiveTypesContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.typeName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTypeName([NotNull] AlfaParser.TypeNameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.multipleParamsOfTypeName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMultipleParamsOfTypeName([NotNull] AlfaParser.MultipleParamsOfTypeNameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.bagOfTypeName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBagOfTypeName([NotNull] AlfaParser.BagOfTypeNameContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionDeclaration([NotNull] AlfaParser.FunctionDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureDeclarations"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureDeclarations([NotNull] AlfaParser.FunctionSignatureDeclarationsContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureDeclaration([NotNull] AlfaParser.FunctionSignatureDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureInputs"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureInputs([NotNull] AlfaParser.FunctionSignatureInputsContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureOutputs"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureOutputs([NotNull] AlfaParser.FunctionSignatureOutputsContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureArgument"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureArgument([NotNull] AlfaParser.FunctionSignatureArgumentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureAnonymousArgument"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureAnonymousArgument([NotNull] AlfaParser.FunctionSignatureAnonymousArgumentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionSignatureNamedArgument"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionSignatureNamedArgument([NotNull] AlfaParser.FunctionSignatureNamedArgumentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeDeclaration([NotNull] AlfaParser.AttributeDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeBody([NotNull] AlfaParser.AttributeBodyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.permitDenyRule"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPermitDenyRule([NotNull] AlfaParser.PermitDenyRuleContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.permitDenyRuleReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPermitDenyRuleReference([NotNull] AlfaParser.PermitDenyRuleReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.ruleEffect"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitRuleEffect([NotNull] AlfaParser.RuleEffectContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.inlineRuleDefinition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitInlineRuleDefinition([NotNull] AlfaParser.InlineRuleDefinitionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.onPermit"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitOnPermit([NotNull] AlfaParser.OnPermitContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.onDeny"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitOnDeny([NotNull] AlfaParser.OnDenyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.obligation"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitObligation([NotNull] AlfaParser.ObligationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.advice"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAdvice([NotNull] AlfaParser.AdviceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeAssignments"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeAssignments([NotNull] AlfaParser.AttributeAssignmentsContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeAssignment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeAssignment([NotNull] AlfaParser.AttributeAssignmentContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeDesignator"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeDesignator([NotNull] AlfaParser.AttributeDesignatorContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeDesignatorWithFilter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeDesignatorWithFilter([NotNull] AlfaParser.AttributeDesignatorWithFilterContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeFilterWithoutDesignator"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeFilterWithoutDesignator([NotNull] AlfaParser.AttributeFilterWithoutDesignatorContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.filterBooleanExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFilterBooleanExpression([NotNull] AlfaParser.FilterBooleanExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policyset"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicyset([NotNull] AlfaParser.PolicysetContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policysetBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicysetBody([NotNull] AlfaParser.PolicysetBodyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policysetPolicy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicysetPolicy([NotNull] AlfaParser.PolicysetPolicyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.target"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTarget([NotNull] AlfaParser.TargetContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policyCombinator"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicyCombinator([NotNull] AlfaParser.PolicyCombinatorContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicy([NotNull] AlfaParser.PolicyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policyBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicyBody([NotNull] AlfaParser.PolicyBodyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.permitDenyRuleCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPermitDenyRuleCondition([NotNull] AlfaParser.PermitDenyRuleConditionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.clause"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitClause([NotNull] AlfaParser.ClauseContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.all"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAll([NotNull] AlfaParser.AllContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionParameters"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionParameters([NotNull] AlfaParser.FunctionParametersContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.function"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunction([NotNull] AlfaParser.FunctionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.stringToDateTime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStringToDateTime([NotNull] AlfaParser.StringToDateTimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.stringToDate"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStringToDate([NotNull] AlfaParser.StringToDateContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.stringToTime"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStringToTime([NotNull] AlfaParser.StringToTimeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.stringToDuration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStringToDuration([NotNull] AlfaParser.StringToDurationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.stringToError"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStringToError([NotNull] AlfaParser.StringToErrorContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.literalString"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLiteralString([NotNull] AlfaParser.LiteralStringContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.literalInteger"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLiteralInteger([NotNull] AlfaParser.LiteralIntegerContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.literalDouble"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLiteralDouble([NotNull] AlfaParser.LiteralDoubleContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.doubleToMoney"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDoubleToMoney([NotNull] AlfaParser.DoubleToMoneyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.integerToMoney"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIntegerToMoney([NotNull] AlfaParser.IntegerToMoneyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.literalBoolean"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLiteralBoolean([NotNull] AlfaParser.LiteralBooleanContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.expression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExpression([NotNull] AlfaParser.ExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.unaryExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitUnaryExpression([NotNull] AlfaParser.UnaryExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.literalBooleanTrue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLiteralBooleanTrue([NotNull] AlfaParser.LiteralBooleanTrueContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.literalBooleanFalse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLiteralBooleanFalse([NotNull] AlfaParser.LiteralBooleanFalseContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.inverseBooleanExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitInverseBooleanExpression([NotNull] AlfaParser.InverseBooleanExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.conditionDefinition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConditionDefinition([NotNull] AlfaParser.ConditionDefinitionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.booleanFunction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBooleanFunction([NotNull] AlfaParser.BooleanFunctionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.booleanAll"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBooleanAll([NotNull] AlfaParser.BooleanAllContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.booleanExpressionIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBooleanExpressionIdentifierReference([NotNull] AlfaParser.BooleanExpressionIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.booleanExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBooleanExpression([NotNull] AlfaParser.BooleanExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.singularBooleanLetExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSingularBooleanLetExpression([NotNull] AlfaParser.SingularBooleanLetExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.regularLetExpression"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitRegularLetExpression([NotNull] AlfaParser.RegularLetExpressionContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.nonBooleanPrimitiveTypes"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNonBooleanPrimitiveTypes([NotNull] AlfaParser.NonBooleanPrimitiveTypesContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.bagOfPrimitiveType"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBagOfPrimitiveType([NotNull] AlfaParser.BagOfPrimitiveTypeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.singularBooleanType"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSingularBooleanType([NotNull] AlfaParser.SingularBooleanTypeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.bagOfStructuredType"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBagOfStructuredType([NotNull] AlfaParser.BagOfStructuredTypeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.letExpressionBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLetExpressionBody([NotNull] AlfaParser.LetExpressionBodyContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.obligationNameDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitObligationNameDeclaration([NotNull] AlfaParser.ObligationNameDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.adviceNameDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAdviceNameDeclaration([NotNull] AlfaParser.AdviceNameDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeCategoryNameDeclaration([NotNull] AlfaParser.AttributeCategoryNameDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.statement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStatement([NotNull] AlfaParser.StatementContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.categoryIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCategoryIdentifierDeclaration([NotNull] AlfaParser.CategoryIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.adviceIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAdviceIdentifierDeclaration([NotNull] AlfaParser.AdviceIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.obligationIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitObligationIdentifierDeclaration([NotNull] AlfaParser.ObligationIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policyIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicyIdentifierDeclaration([NotNull] AlfaParser.PolicyIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeIdentifierDeclaration([NotNull] AlfaParser.AttributeIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.namespaceIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNamespaceIdentifierDeclaration([NotNull] AlfaParser.NamespaceIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.ruleIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitRuleIdentifierDeclaration([NotNull] AlfaParser.RuleIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionArgumentIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.FunctionArgumentIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionIdentifierDeclaration([NotNull] AlfaParser.FunctionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.conditionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConditionIdentifierDeclaration([NotNull] AlfaParser.ConditionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.StructuredTypeFieldIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.letExpressionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLetExpressionIdentifierDeclaration([NotNull] AlfaParser.LetExpressionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionIdentifierReference([NotNull] AlfaParser.FunctionIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.namespaceIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNamespaceIdentifierReference([NotNull] AlfaParser.NamespaceIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.categoryIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCategoryIdentifierReference([NotNull] AlfaParser.CategoryIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policyIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicyIdentifierReference([NotNull] AlfaParser.PolicyIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.obligationIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitObligationIdentifierReference([NotNull] AlfaParser.ObligationIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeIdentifierReference([NotNull] AlfaParser.AttributeIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.adviceIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAdviceIdentifierReference([NotNull] AlfaParser.AdviceIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.ruleIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitRuleIdentifierReference([NotNull] AlfaParser.RuleIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.booleanIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBooleanIdentifierReference([NotNull] AlfaParser.BooleanIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.structuredTypeIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructuredTypeIdentifierReference([NotNull] AlfaParser.StructuredTypeIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.structuredTypeFieldIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.StructuredTypeFieldIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.CompleteCategoryIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.CompleteAdviceIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteObligationIdentifierDeclaration([NotNull] AlfaParser.CompleteObligationIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompletePolicyIdentifierDeclaration([NotNull] AlfaParser.CompletePolicyIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.CompleteAttributeIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.CompleteNamespaceIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteRuleIdentifierDeclaration([NotNull] AlfaParser.CompleteRuleIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeFunctionArgumentIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionArgumentIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.CompleteFunctionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeConditionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteConditionIdentifierDeclaration([NotNull] AlfaParser.CompleteConditionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeLetExpressionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.CompleteLetExpressionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeFunctionIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteFunctionIdentifierReference([NotNull] AlfaParser.CompleteFunctionIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeNamespaceIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteNamespaceIdentifierReference([NotNull] AlfaParser.CompleteNamespaceIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeCategoryIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteCategoryIdentifierReference([NotNull] AlfaParser.CompleteCategoryIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completePolicyIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompletePolicyIdentifierReference([NotNull] AlfaParser.CompletePolicyIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeObligationIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteObligationIdentifierReference([NotNull] AlfaParser.CompleteObligationIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeAttributeIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteAttributeIdentifierReference([NotNull] AlfaParser.CompleteAttributeIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeAdviceIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteAdviceIdentifierReference([NotNull] AlfaParser.CompleteAdviceIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeRuleIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteRuleIdentifierReference([NotNull] AlfaParser.CompleteRuleIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeBooleanIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteBooleanIdentifierReference([NotNull] AlfaParser.CompleteBooleanIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.completeStructuredTypeFieldIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitCompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.CompleteStructuredTypeFieldIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteCategoryIdentifierDeclaration([NotNull] AlfaParser.IncompleteCategoryIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteAdviceIdentifierDeclaration([NotNull] AlfaParser.IncompleteAdviceIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteObligationIdentifierDeclaration([NotNull] AlfaParser.IncompleteObligationIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompletePolicyIdentifierDeclaration([NotNull] AlfaParser.IncompletePolicyIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteAttributeIdentifierDeclaration([NotNull] AlfaParser.IncompleteAttributeIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteNamespaceIdentifierDeclaration([NotNull] AlfaParser.IncompleteNamespaceIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteRuleIdentifierDeclaration([NotNull] AlfaParser.IncompleteRuleIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteFunctionArgumentIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteFunctionArgumentIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionArgumentIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteFunctionIdentifierDeclaration([NotNull] AlfaParser.IncompleteFunctionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteConditionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteConditionIdentifierDeclaration([NotNull] AlfaParser.IncompleteConditionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteStructuredTypeIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteStructuredTypeFieldIdentifierDeclaration([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteLetExpressionIdentifierDeclaration"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteLetExpressionIdentifierDeclaration([NotNull] AlfaParser.IncompleteLetExpressionIdentifierDeclarationContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteFunctionIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteFunctionIdentifierReference([NotNull] AlfaParser.IncompleteFunctionIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteNamespaceIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteNamespaceIdentifierReference([NotNull] AlfaParser.IncompleteNamespaceIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteCategoryIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteCategoryIdentifierReference([NotNull] AlfaParser.IncompleteCategoryIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompletePolicyIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompletePolicyIdentifierReference([NotNull] AlfaParser.IncompletePolicyIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteObligationIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteObligationIdentifierReference([NotNull] AlfaParser.IncompleteObligationIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteAttributeIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteAttributeIdentifierReference([NotNull] AlfaParser.IncompleteAttributeIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteAdviceIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteAdviceIdentifierReference([NotNull] AlfaParser.IncompleteAdviceIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteRuleIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteRuleIdentifierReference([NotNull] AlfaParser.IncompleteRuleIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteBooleanIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteBooleanIdentifierReference([NotNull] AlfaParser.IncompleteBooleanIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteStructuredTypeIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteStructuredTypeFieldIdentifierReference"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteStructuredTypeFieldIdentifierReference([NotNull] AlfaParser.IncompleteStructuredTypeFieldIdentifierReferenceContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.incompleteIdentifier"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIncompleteIdentifier([NotNull] AlfaParser.IncompleteIdentifierContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.namespaceToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNamespaceToEOF([NotNull] AlfaParser.NamespaceToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeDeclarationToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeDeclarationToEOF([NotNull] AlfaParser.AttributeDeclarationToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.obligationNameDeclarationToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitObligationNameDeclarationToEOF([NotNull] AlfaParser.ObligationNameDeclarationToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.adviceNameDeclarationToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAdviceNameDeclarationToEOF([NotNull] AlfaParser.AdviceNameDeclarationToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeCategoryNameDeclarationToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeCategoryNameDeclarationToEOF([NotNull] AlfaParser.AttributeCategoryNameDeclarationToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.importNamespaceToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitImportNamespaceToEOF([NotNull] AlfaParser.ImportNamespaceToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.attributeDesignatorToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAttributeDesignatorToEOF([NotNull] AlfaParser.AttributeDesignatorToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.permitDenyRuleToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPermitDenyRuleToEOF([NotNull] AlfaParser.PermitDenyRuleToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policyToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicyToEOF([NotNull] AlfaParser.PolicyToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.policysetToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPolicysetToEOF([NotNull] AlfaParser.PolicysetToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.booleanExpressionToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBooleanExpressionToEOF([NotNull] AlfaParser.BooleanExpressionToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.expressionToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExpressionToEOF([NotNull] AlfaParser.ExpressionToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionToEOF([NotNull] AlfaParser.FunctionToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.functionDeclarationToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFunctionDeclarationToEOF([NotNull] AlfaParser.FunctionDeclarationToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.conditionDefinitionToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConditionDefinitionToEOF([NotNull] AlfaParser.ConditionDefinitionToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.inlineRuleDefinitionToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitInlineRuleDefinitionToEOF([NotNull] AlfaParser.InlineRuleDefinitionToEOFContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AlfaParser.letExpressionToEOF"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitLetExpressionToEOF([NotNull] AlfaParser.LetExpressionToEOFContext context);
}
} // namespace Alfa.Parser
