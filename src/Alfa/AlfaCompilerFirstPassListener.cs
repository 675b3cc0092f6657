/*
 * Walks the parse tree of one policy source file as a first compiler pass and registers each
 * declaration it finds (policy sets, policies, named rules, conditions, attributes, obligations,
 * advice, categories, functions, structured types and let expressions) as a symbol in SymbolTable.
 * Structural problems are reported to compilerServices as errors or warnings, and many of them
 * keep the declaration out of the table. The base listener tracks the namespace path: entering a
 * policy set or policy pushes its name and the matching exit pops it, so NamespaceInfo() and
 * CurrentIdentifierPath reflect the nesting of whatever is declared inside. Every symbol except
 * structured types also receives the imports that are in force at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alfa.Parser;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Alfa.Extensions;
using Cydetra.Enforcer.Alfa.Printing;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

internal class AlfaCompilerFirstPassListener(
    IFirstPassAlfaCompilerServices compilerServices,
    string sourceFileName,
    bool isUserCode) : AlfaNamespaceTrackingListener, IAlfaCompilerFirstPassListener
{
    /// <summary>
    /// Token type id that the generated lexer assigns to an identifier, compared against Type on
    /// the let expression's type token.
    /// </summary>
    private const int StructuredTypeTokenType = AlfaParser.IDENTIFIER;

    /// <summary>
    /// Checked here as well as in SymbolTable's initializer, so that blank file names are rejected
    /// even though the primary constructor parameter is captured before this field exists.
    /// </summary>
    private readonly string sourceFileName = string.IsNullOrWhiteSpace(sourceFileName) ? throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName)) : sourceFileName;

    private readonly IFirstPassAlfaCompilerServices compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));

    /// <summary>
    /// Built from the raw constructor arguments and filled by the Enter methods below; callers read
    /// it after the walk has finished.
    /// </summary>
    public SymbolTable SymbolTable { get; } = new SymbolTable(compilerServices, sourceFileName);

    /// <summary>
    /// Called by the base listener for each namespace it records, so the table knows the namespace
    /// even when it declares nothing.
    /// </summary>
    protected override void OnNamespaceFound(string ns)
    {
        SymbolTable.AddNamespace(ns);
    }

    protected override void VerifyNamespace(AlfaParser.NamespaceContext context)
    {
        // The null-conditional chain turns a missing identifier node into null text, which
        // IsNullOrWhiteSpace treats as missing, so a partially parsed namespace reports an error
        // rather than throwing.
        if (string.IsNullOrWhiteSpace(context.namespaceIdentifierDeclaration()?.completeNamespaceIdentifierDeclaration()?.GetText()))
        {
            compilerServices.AddError(this.sourceFileName, context, "Missing namespace identifier");
        }
    }

    protected override void VerifyNamespaceImport(AlfaParser.ImportNamespaceContext context)
    {
        // Same approach as the namespace check: an absent reference node yields null text and is
        // reported as an error.
        if (string.IsNullOrWhiteSpace(context.namespaceIdentifierReference()?.GetText()))
        {
            compilerServices.AddError(this.sourceFileName, context, "import must be followed by a namespace path");
        }
    }

    public override void EnterPolicyset(AlfaParser.PolicysetContext context)
    {
        // Runs before naming so that malformed on-permit or on-deny blocks inside nested policy
        // entries are reported even when the policy set itself is anonymous.
        VerifyPolicySetIsNotMalformed(context);
        string policySetName = context.policyIdentifierDeclaration()?.completePolicyIdentifierDeclaration()?.IDENTIFIER()?.GetText();
        if (string.IsNullOrEmpty(policySetName))
        {
            // The warning is only for a policy set placed directly in a namespace statement;
            // anonymous policy sets nested in another policy set get a generated name without any
            // diagnostic.
            if (context.Parent is AlfaParser.StatementContext && context.Parent.Parent is AlfaParser.NamespaceContext)
            {
                compilerServices.AddWarning(this.sourceFileName, context, "A root level policyset is declared without a name");
            }

            var identifierPath = identifierPathStack.Peek();

            // The suffix is a per-scope counter on the top of identifierPathStack, so anonymous
            // siblings get distinct names: if the counter is 0, the first becomes <>PolicySet0 and
            // the next <>PolicySet1. The leading <> keeps the generated name out of what the
            // identifier grammar can produce.
            policySetName = $"<>PolicySet{identifierPath.NextAnonymousPolicySetSuffix}";
            identifierPath.NextAnonymousPolicySetSuffix++;
        }

        // An anonymous policy set has no identifier token, so its start token stands in as the
        // symbol's source position for diagnostics.
        var symbol = new PolicySetSymbol(policySetName, NamespaceInfo(), context.policyIdentifierDeclaration()?.completePolicyIdentifierDeclaration()?.IDENTIFIER()?.Symbol ?? context.Start, sourceFileName, isUserCode);
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);

        // Pushed after the symbol is added, so the policy set lives in its enclosing scope while
        // its children are nested under its name; ExitPolicyset must pop it again to keep scopes
        // balanced.
        PushNamespaceStack(policySetName, false);

        base.EnterPolicyset(context);
    }

    private void VerifyPolicySetIsNotMalformed(AlfaParser.PolicysetContext context)
    {
        // Each policyset entry can carry at most one on-permit and one on-deny block, so each is
        // wrapped in a one-element array to reuse the same checks that policies apply to their
        // block arrays.
        var policysetPolicies = context?.policysetBody()?.policysetPolicy();
        if (policysetPolicies != null)
        {
            foreach (var policysetPolicy in policysetPolicies)
            {
                var onPermitBlock = policysetPolicy.onPermit();
                var onDenyBlock = policysetPolicy.onDeny();
                if (onPermitBlock != null)
                {
                    VerifyOnPermitBlocksFullyFormed([onPermitBlock]);
                }

                if (onDenyBlock != null)
                {
                    VerifyOnDenyBlocksFullyFormed([onDenyBlock]);
                }
            }
        }
    }

    public override void ExitPolicyset(AlfaParser.PolicysetContext context)
    {
        PopNamespaceStack();
        base.ExitPolicyset(context);
    }

    public override void EnterPolicysetBody(AlfaParser.PolicysetBodyContext context)
    {
        var targets = context.target();
        // With two or more targets every one of them is flagged, not only the extras, so each
        // location is marked in the editor.
        if (targets != null && targets.Length > 1)
        {
            foreach (var targetWord in targets)
            {
                compilerServices.AddError(this.sourceFileName, targetWord.TARGET(), "Policyset declared with multiple targets");
            }
        }

        // A missing combinator array is treated as empty. The zero-combinator error is placed on
        // the parent's POLICYSET keyword because the body has no combinator token to point at.
        var ruleCombinator = context.policyCombinator() ?? [];
        if (ruleCombinator.Length == 0)
        {
            var parent = ((AlfaParser.PolicysetContext)context.Parent);
            compilerServices.AddError(this.sourceFileName, parent.POLICYSET(), "Policyset declared without a rule combinator");
        }

        // The zero and many cases exclude each other, so a body gets at most one kind of
        // combinator error.
        if (ruleCombinator.Length > 1)
        {
            foreach (var combinator in ruleCombinator)
            {
                compilerServices.AddError(this.sourceFileName, combinator, "Policyset has multiple rule combinators");
            }
        }

        base.EnterPolicysetBody(context);
    }

    public override void EnterPolicy(AlfaParser.PolicyContext context)
    {
        string policyName = context.policyIdentifierDeclaration()?.completePolicyIdentifierDeclaration()?.IDENTIFIER()?.GetText();
        if (string.IsNullOrEmpty(policyName))
        {
            if (context.Parent is AlfaParser.StatementContext && context.Parent.Parent is AlfaParser.NamespaceContext)
            {
                compilerServices.AddWarning(this.sourceFileName, context, "A root level policy is declared without a name");
            }

            var identifierPath = identifierPathStack.Peek();

            policyName = $"<>Policy{identifierPath.NextAnonymousPolicySuffix}";
            identifierPath.NextAnonymousPolicySuffix++;
        }

        var symbol = new PolicySymbol(policyName, NamespaceInfo(), context.policyIdentifierDeclaration()?.completePolicyIdentifierDeclaration()?.IDENTIFIER()?.Symbol ?? context.Start, sourceFileName, isUserCode);
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);

        PushNamespaceStack(policyName, false);

        base.EnterPolicy(context);
    }

    public override void ExitPolicy(AlfaParser.PolicyContext context)
    {
        PopNamespaceStack();
        base.ExitPolicy(context);
    }

    public override void EnterPolicyBody(AlfaParser.PolicyBodyContext context)
    {
        var targets = context.target();
        if (targets != null && targets.Length > 1)
        {
            foreach (var targetWord in targets)
            {
                compilerServices.AddError(this.sourceFileName, targetWord.TARGET(), "Policy declared with multiple targets");
            }
        }

        if (targets != null && targets.Length == 1)
        {
            // With exactly one target, the last token of the target node is checked: if parsing
            // stopped at the keyword itself, no boolean expression followed it.
            var targetToken = targets[0].Stop;
            if (targetToken.Text is "target" or "clause")
            {
                compilerServices.AddError(this.sourceFileName, targets[0], "Missing boolean expression for target clause");
            }
        }

        // Same combinator rules as policy sets, except that the zero case is reported on the
        // parent's POLICY keyword.
        var ruleCombinator = context.policyCombinator() ?? [];
        if (ruleCombinator.Length == 0)
        {
            var parent = ((AlfaParser.PolicyContext)context.Parent);
            compilerServices.AddError(this.sourceFileName, parent.POLICY(), "Policy declared without a rule combinator");
        }

        if (ruleCombinator.Length > 1)
        {
            foreach (var combinator in ruleCombinator)
            {
                compilerServices.AddError(this.sourceFileName, combinator, "Policy has multiple rule combinators");
            }
        }

        // Unlike policy sets, a policy body can hold several on-permit and on-deny blocks, and
        // each one is checked.
        var permitBlocks = context.onPermit();
        var denyBlocks = context.onDeny();
        VerifyOnPermitBlocksFullyFormed(permitBlocks);
        VerifyOnDenyBlocksFullyFormed(denyBlocks);

        base.EnterPolicyBody(context);
    }

    private void VerifyOnDenyBlocksFullyFormed(AlfaParser.OnDenyContext[] denyBlocks)
    {
        if (denyBlocks != null)
        {
            foreach (var onDenyBlock in denyBlocks)
            {
                // A block counts as empty only when both obligation and advice counts are zero; a
                // missing array is counted as zero.
                if ((onDenyBlock.obligation()?.Length ?? 0) == 0 && (onDenyBlock.advice()?.Length ?? 0) == 0)
                {
                    compilerServices.AddError(this.sourceFileName, onDenyBlock, "on deny must contain at least one piece of advice or obligation");
                }
            }
        }
    }

    private void VerifyOnPermitBlocksFullyFormed(AlfaParser.OnPermitContext[] permitBlocks)
    {
        if (permitBlocks != null)
        {
            foreach (var onPermitBlock in permitBlocks)
            {
                // Mirrors the on-deny check for on-permit blocks.
                if ((onPermitBlock.obligation()?.Length ?? 0) == 0 && (onPermitBlock.advice()?.Length ?? 0) == 0)
                {
                    compilerServices.AddError(this.sourceFileName, onPermitBlock, "on permit must contain at least one piece of advice or obligation");
                }
            }
        }
    }

    public override void EnterPermitDenyRule(AlfaParser.PermitDenyRuleContext context)
    {
        var ruleName = context.ruleIdentifierDeclaration()?.completeRuleIdentifierDeclaration()?.IDENTIFIER()?.GetText();
        // Only named rules become symbols; an anonymous rule is still checked below but nothing
        // can refer to it, so it is not registered.
        if (!string.IsNullOrWhiteSpace(ruleName))
        {
            // The kind of enclosing construct is recorded on the symbol along with the name and
            // position.
            var ruleParentType = context.GetRuleParentType();
            var symbol = new RuleSymbol(ruleName, NamespaceInfo(), context.ruleIdentifierDeclaration()?.completeRuleIdentifierDeclaration()?.IDENTIFIER()?.Symbol ?? context.Start, sourceFileName, isUserCode, ruleParentType);
            symbol.AddNamespaceImports(CurrentNamespaceImports);
            SymbolTable.Add(symbol);
        }

        var ruleConditions = context.permitDenyRuleCondition();

        // Matches exactly one condition clause whose first and last tokens are the same token,
        // which means the clause has nothing after its opening token. Several clauses, or one
        // clause that has an expression, do not match.
        if (ruleConditions is [{ Start: { } start, Stop: { } stop }] && start == stop)
        {
            compilerServices.AddError(this.sourceFileName, context, "Condition must have a boolean expression");
        }

        base.EnterPermitDenyRule(context);
    }

    public override void EnterConditionDefinition(AlfaParser.ConditionDefinitionContext context)
    {
        var conditionName = context.conditionIdentifierDeclaration()?.completeConditionIdentifierDeclaration()?.IDENTIFIER()?.GetText();
        // Both early exits still call the base method, so only registration is skipped when the
        // name or the expression is missing.
        if (string.IsNullOrWhiteSpace(conditionName))
        {
            compilerServices.AddError(this.sourceFileName, context, "Condition definition must have an identifier");
            base.EnterConditionDefinition(context);
            return;
        }

        var expression = context.booleanExpression();
        if (expression == null)
        {
            compilerServices.AddError(this.sourceFileName, context, "Condition definition must have a boolean expression");
            base.EnterConditionDefinition(context);
            return;
        }

        // The expression is printed back to source text by ExpressionPrinter and stored on the
        // symbol as a string instead of as the parse tree.
        var symbol = new ConditionSymbol(conditionName, NamespaceInfo(), context.conditionIdentifierDeclaration()?.completeConditionIdentifierDeclaration()?.IDENTIFIER()?.Symbol ?? context.Start, sourceFileName, isUserCode, new ExpressionPrinter().Visit(expression));
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);
        base.EnterConditionDefinition(context);
    }

    public override void EnterAttributeDeclaration(AlfaParser.AttributeDeclarationContext context)
    {
        var attributeName = context.attributeIdentifierDeclaration()
                                                    ?.completeAttributeIdentifierDeclaration()?.IDENTIFIER().GetText();

        // The validation reports at most one error, so a failing declaration produces a single
        // diagnostic and no symbol.
        if (!CanCompileAttributeDeclaration(context))
        {
            base.EnterAttributeDeclaration(context);
            return;
        }

        var attributeBody = context.attributeBody();
        // Validation guarantees exactly one category assignment here, so SingleOrDefault finds it.
        // The category's source range is kept separately so later passes can point at the
        // reference.
        var category = attributeBody.attributeCategoryAssignment()
            .SingleOrDefault()
            ?.categoryIdentifierReference()
            ?.completeCategoryIdentifierReference()
            ?.IDENTIFIER();
        var categoryName = category?.GetText();
        var categoryReference = category is not null ? new SourceRange(category.Symbol.StartPosition(), category.Symbol.EndPosition()) : SourceRange.Zero;
        // With no explicit id, the id is the scope path plus the attribute name; for example, path
        // a.b and name role give a.b.role. An explicit id has its surrounding quotes trimmed.
        var id = attributeBody.attributeIdAssignment().SingleOrDefault()
            ?.LITERAL_STRING()
            ?.GetText().TrimQuotes() ?? $"{CurrentIdentifierPath}.{attributeName}";

        AttributeSymbol attributeSymbol = null;
        // A type that is not primitive is taken to be a structured type reference, which
        // CanCompileAttributeDeclaration has already ensured is complete.
        if (attributeBody.attributeTypeAssignment().Single().typeName().primitiveTypes() != null)
        {
            attributeSymbol = DeclarePrimitiveTypeAttribute(context, attributeBody, attributeName, categoryName, id, categoryReference);
        }
        else
        {
            var typeName = attributeBody.attributeTypeAssignment().Single().typeName().structuredTypeIdentifierReference().completeStructuredTypeIdentifierReference().IDENTIFIER();
            var typeReferenceRange = new SourceRange(typeName.Symbol.StartPosition(), typeName.Symbol.EndPosition());
            // The structured symbol is given a NamespaceInfo built from CurrentIdentifierPath
            // alone, and keeps the type name text and its source range for resolution in a later
            // pass.
            attributeSymbol = new StructuredAttributeSymbol(attributeName, new NamespaceInfo(CurrentIdentifierPath, null), context.attributeIdentifierDeclaration().completeAttributeIdentifierDeclaration().IDENTIFIER().Symbol,
                                                            categoryName, categoryReference, id, typeName.GetText(), typeReferenceRange, sourceFileName, isUserCode);
        }

        attributeSymbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(attributeSymbol);

        base.EnterAttributeDeclaration(context);
    }

    private AttributeSymbol DeclarePrimitiveTypeAttribute(AlfaParser.AttributeDeclarationContext context, AlfaParser.AttributeBodyContext attributeBody,
                        string attributeName, string categoryName, string id, SourceRange categoryReferenceRange)
    {
        // The last child of the primitive type node is its keyword token, and the token's type id,
        // not its text, is stored as the attribute's type.
        var primitiveType = (IToken)attributeBody.attributeTypeAssignment().Single().typeName().primitiveTypes().children.Last().Payload;
        return new AttributeSymbol(attributeName, NamespaceInfo(),
                context.attributeIdentifierDeclaration().completeAttributeIdentifierDeclaration().IDENTIFIER().Symbol,
                categoryName, categoryReferenceRange, id, primitiveType.Type, sourceFileName, isUserCode);
    }

    private bool CanCompileAttributeDeclaration(AlfaParser.AttributeDeclarationContext context)
    {
        var attributeBody = context.attributeBody();

        if (attributeBody == null)
        {
            compilerServices.AddError(sourceFileName, context, "Incomplete attribute declaration");
            return false;
        }

        var attributeIds = attributeBody.attributeIdAssignment();
        var categoryAssignments = attributeBody.attributeCategoryAssignment();
        var typeAssignments = attributeBody.attributeTypeAssignment();

        // Each later check is gated on noErrors, so the checks run in a fixed order and the first
        // failure suppresses the rest. Zero id assignments is allowed, because a default id is
        // built later.
        var noErrors = true;

        // The name is read through the body's parent, which is the same declaration node passed in
        // as context.
        var name = ((AlfaParser.AttributeDeclarationContext)attributeBody.Parent).attributeIdentifierDeclaration()?.completeAttributeIdentifierDeclaration()?.IDENTIFIER();
        if (name == null)
        {
            compilerServices.AddError(sourceFileName, context, "Incomplete attribute declaration");
            noErrors = false;
        }

        if(noErrors && attributeIds.Length > 1)
        {
            compilerServices.AddError(sourceFileName, name, "Attribute declared with multiple ids");
            noErrors = false;
        }

        if(noErrors && categoryAssignments.Length == 0)
        {
            compilerServices.AddError(sourceFileName, name, "Attribute declared without a category");
            noErrors = false;
        }

        if(noErrors && categoryAssignments.Length > 1)
        {
            compilerServices.AddError(sourceFileName, name, "Attribute declared with multiple categories");
            noErrors = false;
        }

        if(noErrors && typeAssignments.Length == 0)
        {
            compilerServices.AddError(sourceFileName, name, "Attribute declared without a type");
            noErrors = false;
        }

        if(noErrors && typeAssignments.Length > 1)
        {
            compilerServices.AddError(sourceFileName, name, "Attribute declared with multiple types");
            noErrors = false;
        }

        // These lambdas are only reached when exactly one type assignment exists, so Single()
        // always sees one element. A type counts only if it is primitive or a complete structured
        // type reference.
        Func<AlfaParser.AttributeTypeAssignmentContext[], bool> isPrimitiveType = contexts => contexts.Single()?.typeName()?.primitiveTypes() != null;
        Func<AlfaParser.AttributeTypeAssignmentContext[], bool> isStructuredType = contexts => contexts.Single()?.typeName()?.structuredTypeIdentifierReference()?.completeStructuredTypeIdentifierReference() != null;
        if (noErrors && !isPrimitiveType(typeAssignments) && !isStructuredType(typeAssignments))
        {
            compilerServices.AddError(sourceFileName, name, "Attribute declared without a type");
            noErrors = false;
        }

        return noErrors;
    }

    public override void EnterObligationNameDeclaration(AlfaParser.ObligationNameDeclarationContext context)
    {
        // An incomplete identifier declaration is skipped without an error and without calling the
        // base method; any diagnostic for it is left to other code.
        if (context.obligationIdentifierDeclaration()?.completeObligationIdentifierDeclaration() is null)
        {
            return;
        }
        var obligationIdentifier = context.obligationIdentifierDeclaration().completeObligationIdentifierDeclaration().IDENTIFIER().GetText();
        // The quoted string literal is stored with its quotes trimmed as the obligation's name,
        // beside the identifier used in source.
        var nameOfObligation = context.LITERAL_STRING().GetText().TrimQuotes();
        var symbol = new ObligationSymbol(obligationIdentifier, NamespaceInfo(), context.obligationIdentifierDeclaration().completeObligationIdentifierDeclaration().IDENTIFIER().Symbol, nameOfObligation, sourceFileName, isUserCode);
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);

        base.EnterObligationNameDeclaration(context);
    }

    public override void EnterAdviceNameDeclaration(AlfaParser.AdviceNameDeclarationContext context)
    {
        // Same handling as obligations: an incomplete identifier is skipped silently.
        if (context.adviceIdentifierDeclaration()?.completeAdviceIdentifierDeclaration() is null)
        {
            return;
        }
        var adviceIdentifier = context.adviceIdentifierDeclaration().completeAdviceIdentifierDeclaration().IDENTIFIER().GetText();
        var nameOfAdvice = context.LITERAL_STRING().GetText().TrimQuotes();
        var symbol = new AdviceSymbol(adviceIdentifier, NamespaceInfo(), context.adviceIdentifierDeclaration().completeAdviceIdentifierDeclaration().IDENTIFIER().Symbol, nameOfAdvice, sourceFileName, isUserCode);
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);

        base.EnterAdviceNameDeclaration(context);
    }

    public override void EnterAttributeCategoryNameDeclaration(AlfaParser.AttributeCategoryNameDeclarationContext context)
    {
        var categoryIdentifier = context?.categoryIdentifierDeclaration()?.completeCategoryIdentifierDeclaration()?.IDENTIFIER().GetText();
        var nameOfCategory = context?.LITERAL_STRING()?.GetText().TrimQuotes();

        // If the identifier or the literal is missing there is nothing to register, and the walk
        // does not descend into this node.
        if (categoryIdentifier is null || nameOfCategory is null)
        {
            return;
        }

        // The true argument marks this category as declared in source, unlike the other
        // CategorySymbol uses that the constructor allows.
        var symbol = new CategorySymbol(categoryIdentifier, true, NamespaceInfo(), context.categoryIdentifierDeclaration().completeCategoryIdentifierDeclaration().IDENTIFIER().Symbol, nameOfCategory, sourceFileName, isUserCode);
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);

        base.EnterAttributeCategoryNameDeclaration(context);
    }

    public override void EnterFunctionDeclaration(AlfaParser.FunctionDeclarationContext context)
    {
        var functionIdentifier = context.functionIdentifierDeclaration()?.completeFunctionIdentifierDeclaration()?.IDENTIFIER()?.GetText();
        var nameOfFunction = context.LITERAL_STRING()?.GetText().TrimQuotes();

        // Without both an identifier and a quoted name, the declaration is skipped without an
        // error.
        if (nameOfFunction is null || functionIdentifier is null)
        {
            return;
        }

        var symbol = new FunctionSymbol(functionIdentifier, NamespaceInfo(), context.functionIdentifierDeclaration().completeFunctionIdentifierDeclaration().IDENTIFIER().Symbol, nameOfFunction, sourceFileName, isUserCode);

        var hasDuplicateNamedArguments = false;
        var signatureDeclarations = context.functionSignatureDeclarations().functionSignatureDeclaration();
        // With no signatures, the error is reported and the function is not registered.
        if (signatureDeclarations.Length == 0)
        {
            compilerServices.AddError(sourceFileName, context, "Function declaration has no valid signatures");
            return;
        }
        // Every signature is added and checked, even after a duplicate argument name is found, so
        // all duplicates are reported at once.
        foreach (var signature in signatureDeclarations)
        {
            AddSignatureToFunction(signature, symbol);
            hasDuplicateNamedArguments |= SignatureHasDuplicateNamedArguments(signature);
        }
        symbol.AddNamespaceImports(CurrentNamespaceImports);

        // Overloads are compared by input arguments only, using the comparer. For example, three
        // signatures where two share inputs give 2 unique out of 3, which reports an error and
        // keeps the function out of the table.
        var uniqueSignatures = symbol.Signatures.Distinct(new FunctionInputArgumentEqualityComparer()).Count();
        if (uniqueSignatures != symbol.Signatures.Count)
        {
            compilerServices.AddError(sourceFileName, context, "One or more function overloads have the same input arguments");
        }

        // Registration needs at least one signature, no overloads with matching inputs, and no
        // repeated argument names in any signature.
        if (symbol.Signatures.Count > 0 && uniqueSignatures == symbol.Signatures.Count && !hasDuplicateNamedArguments)
        {
            SymbolTable.Add(symbol);
        }

        base.EnterFunctionDeclaration(context);
    }

    public override void EnterStructuredType(AlfaParser.StructuredTypeContext context)
    {
        var typeNameNode = context.structuredTypeIdentifierDeclaration()?.completeStructuredTypeIdentifierDeclaration()?.IDENTIFIER();

        if (typeNameNode is null)
        {
            compilerServices.AddError(sourceFileName, context, "Incomplete type definition");
            return;
        }

        var typeName = typeNameNode.GetText();
        // CurrentIdentifierPath is read once and used as the namespace for the type symbol.
        var ns = CurrentIdentifierPath;

        var fields = context.structuredTypeField();
        if (fields is null || fields is [])
        {
            compilerServices.AddError(sourceFileName, context, "Incomplete type definition");
            return;
        }

        var symbol = new StructuredTypeSymbol(typeName, new NamespaceInfo(ns, null), typeNameNode.Symbol, sourceFileName, isUserCode);
        var hasErrors = false;

        // A bad field is reported and skipped, while the remaining fields are still checked, so
        // several errors can come from one type; any error keeps the whole type out of the table.
        foreach (var field in fields)
        {
            // Fields must have a primitive type; the last child token of that node identifies it.
            var type = field.primitiveTypes()?.children?.Last()?.Payload as IToken;
            if (type is null)
            {
                compilerServices.AddError(sourceFileName, context, "Incomplete type definition");
                hasErrors = true;
                continue;
            }

            TokenToValueTypeHelper.TryGetValue(type.Type, out var valueType);

            var identifier = field.structuredTypeFieldIdentifierDeclaration()?.completeStructuredTypeFieldIdentifierDeclaration()?.IDENTIFIER();
            if (identifier is null)
            {
                compilerServices.AddError(sourceFileName, context, "Incomplete type definition");
                hasErrors = true;
                continue;
            }

            symbol.AddField(identifier.GetText(), valueType, identifier.Symbol);
        }

        if (hasErrors)
        {
            return;
        }

        SymbolTable.Add(symbol);

        base.EnterStructuredType(context);
    }

    private bool SignatureHasDuplicateNamedArguments(AlfaParser.FunctionSignatureDeclarationContext signature)
    {
        // Names map to every token that declares them, so a duplicated name keeps all of its
        // locations for reporting.
        var nameOccurrences = new Dictionary<string, List<IToken>>();

        foreach (var input in signature.functionSignatureInputs().functionSignatureArgument())
        {
            // Have to check this because anonymous params will not have a name
            if (input.functionSignatureAnonymousArgument() is null)
            {
                var identifier = input.functionSignatureNamedArgument().functionArgumentIdentifierDeclaration().completeFunctionArgumentIdentifierDeclaration().IDENTIFIER();
                var name = identifier.GetText();
                UpdateNameOccurrences(nameOccurrences, name, identifier);
            }
        }

        // The params argument and the return argument share the same name space as the ordinary
        // inputs, so an output named like an input also counts as a duplicate.
        var multipleParams = signature.functionSignatureInputs().multipleParamsOfTypeName();
        var multipleArgs = multipleParams?.SingleOrDefault()?.functionSignatureArgument().functionSignatureNamedArgument();
        if (multipleArgs is not null)
        {
            var identifier = multipleArgs.functionArgumentIdentifierDeclaration().completeFunctionArgumentIdentifierDeclaration().IDENTIFIER();
            var name = identifier.GetText();
            UpdateNameOccurrences(nameOccurrences, name, identifier);
        }

        var output = signature.functionSignatureOutputs().functionSignatureArgument();
        if (output.functionSignatureNamedArgument() != null)
        {
            var identifier = output.functionSignatureNamedArgument().functionArgumentIdentifierDeclaration().completeFunctionArgumentIdentifierDeclaration().IDENTIFIER();
            var name = identifier.GetText();
            UpdateNameOccurrences(nameOccurrences, name, identifier);
        }

        return IdentifyAndReportErrorsForDuplicatedParameterNames(nameOccurrences);
    }

    private bool IdentifyAndReportErrorsForDuplicatedParameterNames(Dictionary<string, List<IToken>> nameOccurrences)
    {
        var hasErrors = false;
        foreach (var namesAndTokens in nameOccurrences)
        {
            // Every occurrence of a repeated name is reported, including the first. For example,
            // two arguments both named x produce two errors.
            if (namesAndTokens.Value.Count > 1)
            {
                hasErrors = true;
                foreach (var token in namesAndTokens.Value)
                {
                    compilerServices.AddError(sourceFileName, token, $"Function signature has duplicate argument named {namesAndTokens.Key}.");
                }
            }
        }

        return hasErrors;
    }

    private static void UpdateNameOccurrences(Dictionary<string, List<IToken>> nameOccurrences, string name, ITerminalNode identifier)
    {
        // The first occurrence creates the list; later occurrences append to it, so the list
        // length is the number of declarations of that name.
        if (!nameOccurrences.TryGetValue(name, out var tokens))
        {
            tokens = [identifier.Symbol];
            nameOccurrences.Add(name, tokens);
        }
        else
        {
            tokens.Add(identifier.Symbol);
        }
    }

    private void AddSignatureToFunction(AlfaParser.FunctionSignatureDeclarationContext signature, FunctionSymbol symbol)
    {
        List<FunctionArgument> inputArguments = [];

        foreach (var input in signature.functionSignatureInputs().functionSignatureArgument())
        {
            // Ordinary inputs are marked Single, and any params argument is appended after them as
            // Multiple, so the variadic argument always comes last in the input array.
            var functionArgument = GetFunctionArgument(input, FunctionArgumentQuantity.Single);
            inputArguments.Add(functionArgument);
        }

        var paramsDefinition = signature.functionSignatureInputs().multipleParamsOfTypeName();
        // Only the first params definition is used.
        if (paramsDefinition.Length != 0)
        {
            var singleParamsArgument = paramsDefinition[0].functionSignatureArgument();
            var functionArgument = GetFunctionArgument(singleParamsArgument, FunctionArgumentQuantity.Multiple);
            inputArguments.Add(functionArgument);
        }

        var returnDefinition = signature.functionSignatureOutputs().functionSignatureArgument();
        var outputArgument = GetFunctionArgument(returnDefinition, FunctionArgumentQuantity.Single);

        // The signature records its full source span from the first to the last token of its
        // declaration.
        var parsedSignature = new FunctionSignature(inputArguments.ToArray(), outputArgument, symbol, sourceFileName, signature.Start.StartPosition(), signature.Stop.EndPosition());
        symbol.Signatures.Add(parsedSignature);
    }

    private FunctionArgument GetFunctionArgument(AlfaParser.FunctionSignatureArgumentContext nonParamsArgument, FunctionArgumentQuantity quantity)
    {
        // Anonymous and named arguments produce the same kind of FunctionArgument; only the named
        // form carries an argument name.
        if (nonParamsArgument.functionSignatureAnonymousArgument() is not null)
        {
            return GetAnonymousFunctionArgument(nonParamsArgument.functionSignatureAnonymousArgument(), quantity);
        }
        else
        {
            return GetNamedFunctionArgument(nonParamsArgument.functionSignatureNamedArgument(), quantity);
        }
    }

    private FunctionArgument GetAnonymousFunctionArgument(AlfaParser.FunctionSignatureAnonymousArgumentContext nonParamsArgument, FunctionArgumentQuantity quantity)
    {
        // For bag[...] arguments the inner type name is used, so the value type is that of the
        // bag's elements, and the BagOf marker records that it is a bag.
        var argumentType = nonParamsArgument.bagOfTypeName() is not null
            ? FunctionArgumentType.BagOf
            : FunctionArgumentType.Value;

        var typeName = nonParamsArgument.bagOfTypeName()?.typeName() ?? nonParamsArgument.typeName();

        var valueType = GetValueType(typeName);

        return new FunctionArgument(quantity, argumentType, valueType);
    }

    private FunctionArgument GetNamedFunctionArgument(AlfaParser.FunctionSignatureNamedArgumentContext nonParamsArgument, FunctionArgumentQuantity quantity)
    {
        var argumentType = nonParamsArgument.bagOfTypeName() is not null
            ? FunctionArgumentType.BagOf
            : FunctionArgumentType.Value;
        var typeName = nonParamsArgument.bagOfTypeName()?.typeName() ?? nonParamsArgument.typeName();

        var valueType = GetValueType(typeName);

        return new FunctionArgument(quantity, argumentType, valueType, nonParamsArgument.functionArgumentIdentifierDeclaration().completeFunctionArgumentIdentifierDeclaration().IDENTIFIER().GetText());
    }

    /// <summary>
    /// A structured type name ends in its identifier token, which maps to Structured. A token that
    /// is not in TokenToValueTypeHelper throws, because the grammar is expected to rule it out.
    /// </summary>
    private PolicyValueType GetValueType(AlfaParser.TypeNameContext typeName)
    {
        IToken token = typeName.Stop;
        if (!TokenToValueTypeHelper.TryGetValue(token.Type, out var valueType))
        {
            throw new AlfaCompilerException("Unknown argument type in function declaration.  This should not have got past the parser.");
        }

        return valueType;
    }

    public override void EnterRegularLetExpression(AlfaParser.RegularLetExpressionContext context)
    {
        var letName = context.letExpressionIdentifierDeclaration().completeLetExpressionIdentifierDeclaration()?.IDENTIFIER();
        var name = letName?.GetText();

        FindRegularLetExpressionType(context, out var typeToken, out var isBag, out var typeDeclaration);

        // Only a non-bag type whose token is an identifier, which means a structured type
        // reference, is rejected; bags of structured types and primitive types pass this check.
        if (!isBag && typeToken is not null && typeToken.Type == StructuredTypeTokenType)
        {
            compilerServices.AddError(sourceFileName, context.structuredTypeIdentifierReference(), $"Let expression cannot return a singular structured type. Use 'bag[{typeDeclaration.Text}]'");
        }

        var letExpressionBody = context.letExpressionBody();
        // The symbol is registered even when the name, the type or the body is missing: -1 stands
        // for no type token, the start token serves as position, and an empty string serves as the
        // body.
        var symbol = new LetExpressionSymbol(name, NamespaceInfo(), letName?.Symbol ?? context.Start, sourceFileName, isUserCode, typeDeclaration, typeToken?.Type ?? -1, isBag, letExpressionBody == null ? string.Empty : new ExpressionPrinter().Visit(letExpressionBody));
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);
        base.EnterRegularLetExpression(context);
    }

    private void FindRegularLetExpressionType(AlfaParser.RegularLetExpressionContext context, out IToken typeToken, out bool isBag, out LetExpressionTypeDeclaration typeDeclaration)
    {
        // Defaults cover a declaration that matches none of the four type forms: no token, not a
        // bag, and an empty declaration at zero positions.
        typeToken = null;
        isBag = false;
        typeDeclaration = new LetExpressionTypeDeclaration(string.Empty, SourcePosition.Zero, SourcePosition.Zero);

        if (context.nonBooleanPrimitiveTypes() is not null)
        {
            typeToken = (IToken)context.nonBooleanPrimitiveTypes().children.Last().Payload;
            isBag = false;
            typeDeclaration = new LetExpressionTypeDeclaration(typeToken.Text, context.nonBooleanPrimitiveTypes().Start.StartPosition(), context.nonBooleanPrimitiveTypes().Stop.EndPosition());
        }
        else if (context.structuredTypeIdentifierReference() is not null)
        {
            // A structured reference whose identifier is incomplete leaves typeToken null, and the
            // declaration text falls back to an empty string.
            typeToken = context.structuredTypeIdentifierReference().completeStructuredTypeIdentifierReference()?.IDENTIFIER().Symbol;
            isBag = false;
            typeDeclaration = new LetExpressionTypeDeclaration(typeToken?.Text ?? string.Empty, context.structuredTypeIdentifierReference().Start.StartPosition(), context.structuredTypeIdentifierReference().Stop.EndPosition());
        }
        else if (context.bagOfPrimitiveType() is not null)
        {
            // For a bag of primitives, the recorded span covers only the inner primitive type, not
            // the bag wrapper.
            typeToken = (IToken)context.bagOfPrimitiveType().primitiveTypes().children.Last().Payload;
            isBag = true;
            typeDeclaration = new LetExpressionTypeDeclaration(typeToken.Text, context.bagOfPrimitiveType().primitiveTypes().Start.StartPosition(), context.bagOfPrimitiveType().primitiveTypes().Stop.EndPosition());
        }
        else if (context.bagOfStructuredType() is not null)
        {
            typeToken = context.bagOfStructuredType()?.structuredTypeIdentifierReference()?.completeStructuredTypeIdentifierReference()?.IDENTIFIER()?.Symbol;
            if (typeToken is null)
            {
                // Falls back to the identifier of an incomplete reference, so a partly typed bag
                // type still has a token and text for later diagnostics.
                typeToken = context.bagOfStructuredType()?.structuredTypeIdentifierReference()?.incompleteStructuredTypeIdentifierReference()?.incompleteIdentifier()?.IDENTIFIER()?.Symbol;
            }

            isBag = true;
            typeDeclaration = new LetExpressionTypeDeclaration(typeToken?.Text ?? string.Empty, context.bagOfStructuredType().structuredTypeIdentifierReference().Start.StartPosition(), context.bagOfStructuredType().structuredTypeIdentifierReference().Stop.EndPosition());
        }
    }

    public override void EnterSingularBooleanLetExpression(AlfaParser.SingularBooleanLetExpressionContext context)
    {
        var letName = context.letExpressionIdentifierDeclaration().completeLetExpressionIdentifierDeclaration()?.IDENTIFIER();
        var name = letName?.GetText();
        // The boolean type comes from the last child token of the singular boolean type node, and
        // the declaration text is the full text of that node.
        var booleanType = (IToken)context.singularBooleanType().children.Last().Payload;
        var booleanExpression = context.booleanExpression();
        var symbol = new LetExpressionSymbol(name, NamespaceInfo(), letName?.Symbol ?? context.Start, sourceFileName, isUserCode, new LetExpressionTypeDeclaration(context.singularBooleanType().GetText(), context.singularBooleanType().Start.StartPosition(), context.singularBooleanType().Stop.EndPosition()), booleanType?.Type ?? -1, false, booleanExpression == null ? string.Empty : new ExpressionPrinter().Visit(booleanExpression));
        symbol.AddNamespaceImports(CurrentNamespaceImports);
        SymbolTable.Add(symbol);
        base.EnterSingularBooleanLetExpression(context);
    }
}
