/*
 * Walks an ALFA parse tree a second time, using the symbols found earlier to build policies,
 * policy sets, rules, conditions and let expressions into the shared AlfaCompilerState. Entering
 * and leaving namespaces, policies and policy sets pushes and pops CompilationContext frames, each
 * holding the dotted identifier path, its namespace, its imports and the builder in use, and every
 * change re-points the state's ElementLookup scope. Elements are keyed by fully qualified path in
 * ElementsUnderConstruction; a reference met before its definition stores an "undefined"
 * placeholder, which the definition fills in later so earlier references see it. Lookup problems
 * and builder failures become compiler errors or warnings rather than exceptions, and finished
 * policies collect in Policies as each one is exited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Alfa.Extensions;
using Cydetra.Enforcer.Oasis;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa
{
    internal class AlfaCompilerSecondPassListener : global::Alfa.Parser.AlfaBaseListener, IAlfaCompilerSecondPassListener
    {
        /// <summary>
        /// Creates the policy, policy set and rule builders for new elements and for placeholders.
        /// </summary>
        private readonly IPolicyBuilderFactory builderFactory;
        /// <summary>
        /// Receives errors and warnings and supplies the CompilerStepFactory that compiles targets,
        /// rules, obligations, conditions and let expressions.
        /// </summary>
        private readonly IAlfaCompilerServices compilerServices;
        /// <summary>
        /// State shared with the other compiler passes: the symbol table, the ElementLookup scope,
        /// and the ElementsUnderConstruction maps that this listener reads and writes.
        /// </summary>
        private readonly AlfaCompilerState state;
        private readonly string sourceFileName;
        /// <summary>
        /// True from entering a permit or deny rule until leaving it, so that the target, on-permit
        /// and on-deny handlers skip clauses the rule visitor has already compiled. It is a plain
        /// flag, not a depth count.
        /// </summary>
        private bool isInsideRuleContext;

        /// <summary>
        /// Innermost frame of the context stack, or null when no namespace, policy or policy set is
        /// open.
        /// </summary>
        internal CompilationContext CurrentContext
        {
            get
            {
                return contextStack.Count > 0 ? contextStack.Peek() : null;
            }
        }

        /// <summary>
        /// Dotted path of the innermost frame, or "" outside every frame; fully qualified names of
        /// elements are built by appending to it.
        /// </summary>
        public string CurrentIdentifierPath => CurrentContext?.IdentifierPath ?? "";

        public string CurrentNamespace => CurrentContext?.CurrentNamespace ?? "";

        /// <summary>
        /// Read-only view over outputPolicies. Entries are added on exit, so a nested policy comes
        /// before the policy set that contains it.
        /// </summary>
        public IReadOnlyCollection<AuthorizationPolicy> Policies => outputPolicies.AsReadOnly();

        private readonly List<AuthorizationPolicy> outputPolicies = new List<AuthorizationPolicy>();
        private readonly Stack<CompilationContext> contextStack = new Stack<CompilationContext>();

        /// <summary>
        /// Fails fast on a missing dependency or a blank file name, because every diagnostic
        /// reported later is tagged with sourceFileName.
        /// </summary>
        public AlfaCompilerSecondPassListener(IPolicyBuilderFactory builderFactory, IAlfaCompilerServices compilerServices, AlfaCompilerState state, string sourceFileName)
        {
            if (string.IsNullOrWhiteSpace(sourceFileName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName));
            }

            this.builderFactory = builderFactory ?? throw new ArgumentNullException(nameof(builderFactory));
            this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
            this.state = state ?? throw new ArgumentNullException(nameof(state));
            this.sourceFileName = sourceFileName;
        }

        /// <summary>
        /// Frame for a namespace: the name is joined to the current path, so namespace "b" inside
        /// "a" gets path and namespace "a.b". Namespace frames never receive a Builder.
        /// </summary>
        internal void PushContextStack(string ns)
        {
            if (!string.IsNullOrEmpty(CurrentIdentifierPath))
            {
                contextStack.Push(new CompilationContext(CurrentIdentifierPath + "." + ns, CurrentContext));
            }
            else
            {
                contextStack.Push(new CompilationContext(ns, CurrentContext));
            }

            // Element lookups from here on resolve against the new frame.
            this.state.ElementLookup.SetScopeContext(CurrentContext);
        }

        /// <summary>
        /// Frame for a policy or policy set. The path grows by the identifier while the namespace
        /// is passed in unchanged; for example, policy "p" in namespace "a.b" gets path "a.b.p" and
        /// namespace "a.b".
        /// </summary>
        internal void PushContextStack(string identifier, string @namespace)
        {
            contextStack.Push(new CompilationContext(CurrentIdentifierPath + "." + identifier, @namespace, CurrentContext));
            this.state.ElementLookup.SetScopeContext(CurrentContext);
        }

        /// <summary>
        /// Removes the innermost frame and moves the lookup scope back to the enclosing frame. When
        /// the stack becomes empty, the scope keeps pointing at the frame just removed.
        /// </summary>
        internal void PopContextStack()
        {
            contextStack.Pop();

            if (CurrentContext != null) // Might happen if they have dotted identifiers with too many dots in the top level of the docment
            {
                state.ElementLookup.SetScopeContext(CurrentContext);
            }
        }

        // Namespaces

        public override void EnterNamespace(global::Alfa.Parser.AlfaParser.NamespaceContext context)
        {
            // The null-conditional lets an incomplete namespace declaration push a null name
            // instead of throwing.
            PushContextStack(context.namespaceIdentifierDeclaration().completeNamespaceIdentifierDeclaration()?.IDENTIFIER().GetText());
            base.EnterNamespace(context);
        }

        public override void ExitNamespace(global::Alfa.Parser.AlfaParser.NamespaceContext context)
        {
            PopContextStack();
            base.ExitNamespace(context);
        }

        public override void EnterImportNamespace(global::Alfa.Parser.AlfaParser.ImportNamespaceContext context)
        {
            string importNamespace = context.namespaceIdentifierReference().completeNamespaceIdentifierReference().IDENTIFIER().GetText();
            bool hasWildcard = context.WILDCARD() != null;

            EnterImportNamespaceImpl(importNamespace, hasWildcard);

            base.EnterImportNamespace(context);
        }

        // Visible for testing
        public void EnterImportNamespaceImpl(string importNamespace, bool hasWildcard)
        {
            // A wildcard import is recorded with a trailing ".*", so "x" with a wildcard is stored
            // as "x.*".
            importNamespace += hasWildcard ? ".*" : string.Empty;
            // Imports are attached to the current frame only; nested frames see them through
            // AllImportedNamespaces.
            CurrentContext.ImportedNamespacesInThisContext.Add(importNamespace);
        }

        // Policies
        // Called for both anonymous and non-anonymous policies

        public override void EnterPolicy(global::Alfa.Parser.AlfaParser.PolicyContext context)
        {
            var declaration = context.policyIdentifierDeclaration();
            // Null for an anonymous policy, which has no identifier declaration.
            string name = declaration?.completePolicyIdentifierDeclaration().IDENTIFIER()?.GetText();

            // An anonymous policy gets a generated name from a counter held by the containing
            // frame: the first two anonymous policies in a scope become "<>Policy0" and
            // "<>Policy1". A warning is added only when the policy sits directly in a namespace
            // statement.
            if (string.IsNullOrEmpty(name))
            {
                // WARNING IF IN A ROOT NAMESPACE (directly in the Namespace rule)
                if (context.Parent is global::Alfa.Parser.AlfaParser.StatementContext &&
                    context.Parent.Parent is global::Alfa.Parser.AlfaParser.NamespaceContext)
                {
                    var token = context.Start;
                    this.compilerServices.AddWarning(this.sourceFileName, token, "A root level policy is declared without a name");
                }

                var containingContext = contextStack.Peek();
                name = "<>Policy" + containingContext.NextAnonymousPolicySuffix++;
            }

            // Pushing first makes CurrentIdentifierPath the policy's own fully qualified path,
            // which is the key used below and in ExitPolicy.
            PushContextStack(name,CurrentNamespace);

            {
                string fullyQualifiedPath = CurrentIdentifierPath;
                // An entry can already exist if a policy set referred to this policy earlier. Its
                // builder is reused so that reference receives this definition; the cast expects
                // any stored entry to be an OasisUndefinedAuthorizationPolicy.
                if (!state.ElementsUnderConstruction.Policies.TryGetValue(fullyQualifiedPath, out var policy))
                {
                    var builder = builderFactory.CreatePolicyBuilder(fullyQualifiedPath);
                    state.ElementsUnderConstruction.Policies[fullyQualifiedPath] = new OasisUndefinedAuthorizationPolicy(builder);
                    CurrentContext.Builder = builder;
                }
                else
                {
                    var undefinedPolicy = (OasisUndefinedAuthorizationPolicy)policy;
                    CurrentContext.Builder = undefinedPolicy.Builder;
                }
            }

            base.EnterPolicy(context);
        }

        public override void ExitPolicy(global::Alfa.Parser.AlfaParser.PolicyContext context)
        {
            // The lookup runs before the pop, while CurrentIdentifierPath is still this policy's
            // path.
            var policy = state.ElementsUnderConstruction.Policies[CurrentIdentifierPath];

            if (policy is OasisUndefinedAuthorizationPolicy undefined)
            {
                // A builder failure is reported at the policy's name token, or at the whole policy
                // when it is anonymous. CompiledPolicy is then left unset, but the policy is still
                // added to the output and to its parent.
                try
                {
                    undefined.CompiledPolicy = CurrentContext.Builder.ToAuthorizationPolicy();
                }
                catch (OasisPolicyBuilderException ex)
                {
                    var name = context?.policyIdentifierDeclaration()?.completePolicyIdentifierDeclaration()?.IDENTIFIER();
                    if (name != null)
                    {
                        this.compilerServices.AddError(this.sourceFileName, name, ex.Message);
                    }
                    else
                    {
                        this.compilerServices.AddError(this.sourceFileName, context, ex.Message);
                    }
                }
            }

            outputPolicies.Add(new OasisAuthorizationPolicyAdapter(policy));

            // After the pop, CurrentContext is the enclosing frame. Only policy or policy set
            // frames have a Builder, so a policy declared directly in a namespace is not attached
            // to any parent.
            PopContextStack();
            if (CurrentContext?.Builder != null)
            {
                CurrentContext.Builder.AddChildPolicy(policy);
            }

            base.ExitPolicy(context);
        }

        public override void EnterPolicyset(global::Alfa.Parser.AlfaParser.PolicysetContext context)
        {
            var declaration = context.policyIdentifierDeclaration();
            // Same scheme as EnterPolicy, with a separate counter, so anonymous policy sets are
            // named "<>PolicySet0", "<>PolicySet1" and so on per containing frame.
            string name = declaration?.completePolicyIdentifierDeclaration()?.IDENTIFIER()?.GetText();

            if (string.IsNullOrEmpty(name))
            {
                // WARNING IF IN A ROOT NAMESPACE (directly in the Namespace rule)
                if (context.Parent is global::Alfa.Parser.AlfaParser.StatementContext &&
                    context.Parent.Parent is global::Alfa.Parser.AlfaParser.NamespaceContext)
                {
                    var token = context.Start;
                    this.compilerServices.AddWarning(this.sourceFileName, token, "A root level policyset is declared without a name");
                }

                var containingContext = contextStack.Peek();
                name = "<>PolicySet" + containingContext.NextAnonymousPolicySetSuffix++;
            }

            PushContextStack(name, CurrentNamespace);

            {
                string fullyQualifiedPath = CurrentIdentifierPath;
                // Reuses a placeholder that an earlier reference created, so that reference is
                // filled in by this definition.
                if (!state.ElementsUnderConstruction.Policies.TryGetValue(fullyQualifiedPath, out var policy))
                {
                    var builder = builderFactory.CreatePolicySetBuilder(fullyQualifiedPath);
                    state.ElementsUnderConstruction.Policies[fullyQualifiedPath] = new OasisUndefinedAuthorizationPolicy(builder);
                    CurrentContext.Builder = builder;
                }
                else
                {
                    var undefinedPolicy = (OasisUndefinedAuthorizationPolicy)policy;
                    CurrentContext.Builder = undefinedPolicy.Builder;
                }
            }

            base.EnterPolicyset(context);
        }

        public override void ExitPolicyset(global::Alfa.Parser.AlfaParser.PolicysetContext context)
        {
            // Read before the pop, while the path still names this policy set.
            var policy = state.ElementsUnderConstruction.Policies[CurrentIdentifierPath];

            if (policy is OasisUndefinedAuthorizationPolicy undefined)
            {
                // As in ExitPolicy, a builder exception is turned into a compiler error.
                try
                {
                    undefined.CompiledPolicy = CurrentContext.Builder.ToAuthorizationPolicy();
                }
                catch (OasisPolicyBuilderException ex)
                {
                    // Unlike ExitPolicy, the error always points at the whole policy set, not at
                    // its name token.
                    this.compilerServices.AddError(this.sourceFileName, context, ex.Message);
                }
            }

            outputPolicies.Add(new OasisAuthorizationPolicyAdapter(policy));
            
            PopContextStack(); 
            // A nested policy set becomes a child of the enclosing policy set, in the order of
            // exit.
            if (CurrentContext?.Builder != null)
            {
                CurrentContext.Builder.AddChildPolicy(policy);
            }
            base.ExitPolicyset(context);
        }

        /// <summary>
        /// Handles a policy set member that names another policy or policy set, resolving the name
        /// through the symbol table with the current namespace and imports.
        /// </summary>
        public override void EnterPolicysetPolicy(global::Alfa.Parser.AlfaParser.PolicysetPolicyContext context)
        {
            var name = context.policyIdentifierReference()?.completePolicyIdentifierReference()?.IDENTIFIER();
            if (name != null)
            {
                string nameText = name.GetText();
                Symbol[] matches = state.SymbolTable.Find(nameText, CurrentContext.NamespaceInfo()).ToArray();
                // When no symbol or more than one matches, a CompilerErrorPolicy child is added so
                // the set still has a member at this position. The error is also reported, and
                // base is still called before returning.
                if (matches.Length == 0)
                {
                    compilerServices.AddError(sourceFileName, name, $"Policy or policy set named '{nameText}' could not be found");
                    CurrentContext.Builder.AddChildPolicy(new CompilerErrorPolicy("Missing policy definition, execution cannot continue"));
                    base.EnterPolicysetPolicy(context);
                    return;
                }

                if (matches.Length > 1)
                {
                    compilerServices.AddError(sourceFileName, name, $"Ambiguous reference, multiple potential symbols matching '{nameText}'");
                    CurrentContext.Builder.AddChildPolicy(new CompilerErrorPolicy("Ambiguous policy declaration, execution cannot continue"));
                    base.EnterPolicysetPolicy(context);
                    return;
                }

                Symbol symbol = matches[0];
                // A matching symbol of any other kind is reported below.
                if (symbol is PolicySymbol || symbol is PolicySetSymbol)
                {
                    string policyFullPath = symbol.FullyQualifiedName;
                    // If the target is not compiled yet, a placeholder whose builder kind follows
                    // the symbol kind is stored under its full name and added as the child. Its
                    // later definition finds the entry and fills that same builder.
                    if (!state.ElementsUnderConstruction.Policies.TryGetValue(policyFullPath, out var policy))
                    {
                        var undefined = new OasisUndefinedAuthorizationPolicy(
                            symbol is PolicySymbol ? builderFactory.CreatePolicyBuilder(policyFullPath) : builderFactory.CreatePolicySetBuilder(policyFullPath));
                        state.ElementsUnderConstruction.Policies[policyFullPath] = undefined;
                        CurrentContext.Builder.AddChildPolicy(undefined);
                    }
                    else
                    {
                        CurrentContext.Builder.AddChildPolicy(policy);
                    }

                    // Records where the symbol is referenced, with the enclosing element as the
                    // container; the cast requires that element to be a policy set symbol.
                    var containerSymbol = FindCurrentContextSymbol();
                    symbol.AddReference(sourceFileName, name.Symbol.StartPosition(), name.Symbol.EndPosition(), (PolicySetSymbol)containerSymbol);
                }
                else
                {
                    compilerServices.AddError(sourceFileName, name, $"Expected '{nameText}' to match a policy or policyset.");
                    CurrentContext.Builder.AddChildPolicy(new CompilerErrorPolicy("Element named in a policyset did not refer to another policyset or policy."));
                }
            }
            base.EnterPolicysetPolicy(context);
        }

        public override void EnterTarget(global::Alfa.Parser.AlfaParser.TargetContext context)
        {
            // A target inside a rule belongs to the rule visitor, so only policy and policy set
            // targets are compiled here.
            if (!this.isInsideRuleContext) // Only enumerate at this level for policy and policyset
            {
                var builder = CurrentContext.Builder;
                Symbol sourceSymbol = FindCurrentContextSymbol();

                // Each clause is compiled on its own and added as a separate target clause to the
                // current builder, in source order.
                foreach (var clause in context.clause())
                {
                    ITargetCondition compiled = compilerServices.CompilerStepFactory
                        .CreateConditionCompiler(this.sourceFileName)
                        .Compile(clause.booleanExpression(), sourceSymbol)
                        .ToTargetCondition();

                    builder.AddTargetClause(compiled);
                }
            }

            base.EnterTarget(context);
        }

        public override void EnterPolicyCombinator(global::Alfa.Parser.AlfaParser.PolicyCombinatorContext context)
        {
            // FirstApplicable is only an initial value. If none of the combinator tokens is
            // present, the method returns without setting a combine rule and without calling base.
            PolicyCombineRule policyCombinatorType = PolicyCombineRule.FirstApplicable;

            if (context.COMBINE_DENY_OVERRIDES() != null)
            {
                policyCombinatorType = PolicyCombineRule.DenyOverrides;
            }
            else if (context.COMBINE_PERMIT_OVERRIDES() != null)
            {
                policyCombinatorType = PolicyCombineRule.PermitOverrides;
            }
            else if (context.COMBINE_FIRST_APPLICABLE() != null)
            {
                policyCombinatorType = PolicyCombineRule.FirstApplicable;
            }
            else if (context.COMBINE_ONLY_ONE_APPLICABLE() != null)
            {
                policyCombinatorType = PolicyCombineRule.OnlyOne;
            }
            else if (context.COMBINE_DENY_UNLESS_PERMIT() != null)
            {
                policyCombinatorType = PolicyCombineRule.DenyUnlessPermit;
            }
            else if (context.COMBINE_PERMIT_UNLESS_DENY() != null)
            {
                policyCombinatorType = PolicyCombineRule.PermitUnlessDeny;
            }
            else
            {
                return;
            }

            CurrentContext.Builder.SetCombineRule(policyCombinatorType);

            base.EnterPolicyCombinator(context);
        }

        /// <summary>
        /// Handles a full rule declaration, either inside a policy or directly in a namespace. The
        /// flag is set before any early return, so ExitPermitDenyRule always clears it.
        /// </summary>
        public override void EnterPermitDenyRule(global::Alfa.Parser.AlfaParser.PermitDenyRuleContext context)
        {
            isInsideRuleContext = true;
            string ruleContaining = "";
            // A rule nested in a policy gets a name qualified by the policy path before lookup, and
            // a rule at namespace level one qualified by its namespace.
            RuleParent ruleParentType = ParserRuleContextExtensions.GetRuleParentType(context);

            if (ruleParentType != RuleParent.Unknown)
            {
                // With an Unknown parent the rule name stays unqualified; otherwise it is prefixed
                // with the current path, so rule "r" in policy "ns.p" is looked up as "ns.p.r".
                ruleContaining = CurrentIdentifierPath;
            }

            bool isAnonymous = context.ruleIdentifierDeclaration() == null;
            string name = context.ruleIdentifierDeclaration()?.completeRuleIdentifierDeclaration()?.IDENTIFIER()?.GetText();

            // An anonymous rule gets "<>" followed by a 32-digit hexadecimal GUID.
            if (name == null)
            {
                name = "<>" + Guid.NewGuid().ToString("N");
            }

            var ruleName = name;
            if (!string.IsNullOrWhiteSpace(ruleContaining))
            {
                ruleName = $"{ruleContaining}.{ruleName}";
            }

            // On failure the helper has already reported the error, added an error rule where
            // needed and called base. Anonymous rules skip the lookup and go on with a null
            // symbol.
            if (!TryGetAndVerifyRuleSymbol(context, ruleName, ruleParentType, isAnonymous, out var symbol))
            {
                return;
            }

            // Null for an anonymous rule, so such a rule never uses or stores an entry in the
            // Rules map.
            string ruleFullyQualifiedName = symbol?.FullyQualifiedName;

            IPolicyBuilder ruleBuilder = null;
            OasisUndefinedPolicyRule undefined = null;

            // We should have already defined a rule builder (before pass 2) even if it hasn't been implemenented yet
            if (ruleFullyQualifiedName != null)
            {
                // A placeholder exists when a rule reference was met before this definition. Its
                // builder is passed to the rule visitor so the referenced placeholder receives the
                // compiled rule.
                if (state.ElementsUnderConstruction.Rules.TryGetValue(ruleFullyQualifiedName, out var policy) &&
                    policy is OasisUndefinedPolicyRule value)
                {
                    undefined = value;
                    ruleBuilder = value.Builder;
                }
            }

            // The rule visitor compiles the whole rule subtree, including its own target and
            // obligations.
            var compiledRule = compilerServices.CompilerStepFactory
                .CreateRuleVisitor(CurrentContext.NamespaceInfo(), this.sourceFileName, ruleBuilder, ruleName, symbol as RuleSymbol)
                .Visit(context);

            switch (ruleParentType)
            {
                // The rule is still compiled, but its result is discarded after the error.
                case RuleParent.Unknown:
                    compilerServices.AddError(sourceFileName, context, "Rule must be declared within a policy or namespace");
                    break;

                case RuleParent.Namespace:
                    // A namespace-level rule is stored by full name, or written into the
                    // placeholder that earlier references already hold.
                    if (ruleFullyQualifiedName != null)
                    {
                        if(undefined != null)
                        {
                            undefined.CompiledRule = compiledRule;
                        }
                        else
                        {
                            state.ElementsUnderConstruction.Rules[ruleFullyQualifiedName] = compiledRule;
                        }
                    }
                    break;

                case RuleParent.Policy:
                    // A rule nested in a policy is added directly to that policy's builder.
                    CurrentContext.Builder.AddPolicyRule(compiledRule);
                    break;
            }

            base.EnterPermitDenyRule(context);
        }

        public override void EnterInlineRuleDefinition(global::Alfa.Parser.AlfaParser.InlineRuleDefinitionContext context)
        {
            // An inline rule always gets a fresh GUID-based name and no symbol or existing
            // builder. It is added only to the current builder and never stored in the Rules map.
            var ruleName = "<>" + Guid.NewGuid().ToString("N");
            var ruleFullyQualifiedName = CurrentIdentifierPath + "." + ruleName;

            var compiledRule = compilerServices.CompilerStepFactory
                .CreateRuleVisitor(CurrentContext.NamespaceInfo(), this.sourceFileName, null, ruleFullyQualifiedName, null)
                .Visit(context);

            CurrentContext.Builder.AddPolicyRule(compiledRule);

            base.EnterInlineRuleDefinition(context);
        }

        /// <summary>
        /// Resolves a named rule to exactly one RuleSymbol. On each failure it reports an error,
        /// adds a CompilerErrorRule only when the parent is a policy, and calls
        /// base.EnterPermitDenyRule itself, because the caller returns right after a false result.
        /// </summary>
        private bool TryGetAndVerifyRuleSymbol(
            global::Alfa.Parser.AlfaParser.PermitDenyRuleContext context, string ruleName, RuleParent parentType, bool isAnonymous,
            out Symbol symbol)
        {
            symbol = null;
            // Anonymous rules have no symbol to look up, so they succeed with a null symbol.
            if (isAnonymous)
            {
                return true;
            }

            Symbol[] matches = state.SymbolTable.Find(ruleName, CurrentContext.NamespaceInfo()).ToArray();
            if (matches.Length == 0)
            {
                compilerServices.AddError(sourceFileName, context, $"Rule named '{ruleName}' could not be found");

                if (parentType == RuleParent.Policy)
                {
                    CurrentContext.Builder.AddPolicyRule(new CompilerErrorRule("Missing rule definition, execution cannot continue"));
                }

                base.EnterPermitDenyRule(context);
                return false;
            }

            if (matches.Length > 1)
            {
                compilerServices.AddError(sourceFileName, context, $"Ambiguous reference, multiple potential symbols matching '{ruleName}'");

                if (parentType == RuleParent.Policy)
                {
                    CurrentContext.Builder.AddPolicyRule(new CompilerErrorRule("Ambiguous policy declaration, execution cannot continue"));
                }

                base.EnterPermitDenyRule(context);
                return false;
            }

            symbol = matches[0];
            if (!(symbol is RuleSymbol))
            {
                compilerServices.AddError(sourceFileName, context, $"Expected '{ruleName}' to match a rule.");

                if (parentType == RuleParent.Policy)
                {
                    CurrentContext.Builder.AddPolicyRule(new CompilerErrorRule("Element named in a rule reference did not refer to a rule."));
                }

                base.EnterPermitDenyRule(context);
                return false;
            }

            return true;
        }

        public override void ExitPermitDenyRule(global::Alfa.Parser.AlfaParser.PermitDenyRuleContext context)
        {
            // The flag is cleared only after base has run, so base still sees the rule as open.
            base.ExitPermitDenyRule(context);
            isInsideRuleContext = false;
        }

        /// <summary>
        /// Handles a reference to a named rule inside a policy. The referenced rule is added as a
        /// shared entry from the Rules map, not compiled here.
        /// </summary>
        public override void EnterPermitDenyRuleReference(global::Alfa.Parser.AlfaParser.PermitDenyRuleReferenceContext context)
        {
            var ruleNameNode = context.ruleIdentifierReference()?.completeRuleIdentifierReference()?.IDENTIFIER();
            // A reference without an identifier gets a fresh "<>" name.
            var ruleName = ruleNameNode != null
                ? ruleNameNode.GetText()
                : "<>" + Guid.NewGuid().ToString("N");

            Symbol[] matches = state.SymbolTable.Find(ruleName, CurrentContext.NamespaceInfo()).ToArray();
            // A rule of the referencing namespace wins over same-named rules of imported or parent
            // namespaces.
            var localMatches = matches.Where(m => m.NamespaceInfo.Namespace == CurrentContext.CurrentNamespace).ToArray();
            // The narrowing applies only when exactly one local match exists; for example, with
            // matches in "a" and "a.b" and current namespace "a.b", the "a.b" rule is used. Two
            // local matches are still reported as ambiguous below.
            if (localMatches.Length == 1) matches = localMatches;
            if (matches.Length == 0)
            {
                compilerServices.AddError(sourceFileName, context, $"Rule named '{ruleName}' could not be found");

                // As with policy references, an error rule takes the place of the unresolved
                // reference so the policy keeps its rule positions.
                CurrentContext.Builder.AddPolicyRule(new CompilerErrorRule("Missing rule definition, execution cannot continue"));
                base.EnterPermitDenyRuleReference(context);
                return;
            }

            if (matches.Length > 1)
            {
                compilerServices.AddError(sourceFileName, context, $"Ambiguous reference, multiple potential symbols matching '{ruleName}'");

                CurrentContext.Builder.AddPolicyRule(new CompilerErrorRule("Ambiguous policy declaration, execution cannot continue"));
                base.EnterPermitDenyRuleReference(context);
                return;
            }

            Symbol symbol = matches[0];
            if (!(symbol is RuleSymbol))
            {
                compilerServices.AddError(sourceFileName, context, $"Expected '{ruleName}' to match a rule.");

                CurrentContext.Builder.AddPolicyRule(new CompilerErrorRule("Element named in a rule reference did not refer to a rule."));
                base.EnterPermitDenyRuleReference(context);
                return;
            }

            // The cast requires the current element to be a policy symbol.
            var containerSymbol = (PolicySymbol)FindCurrentContextSymbol();
            string ruleFullyQualifiedName = symbol.FullyQualifiedName;
            // If the rule is not defined yet, a placeholder is stored. EnterPermitDenyRule later
            // finds it under this same name and fills it.
            if (!state.ElementsUnderConstruction.Rules.TryGetValue(ruleFullyQualifiedName, out var rule))
            {
                // The placeholder builder is named and stored under the fully qualified name.
                rule = new OasisUndefinedPolicyRule(builderFactory.CreatePolicyRuleBuilder(ruleFullyQualifiedName));
                state.ElementsUnderConstruction.Rules[ruleFullyQualifiedName] = rule;
            }

            CurrentContext.Builder.AddPolicyRule(rule);
            symbol.AddReference(sourceFileName, ruleNameNode.Symbol.StartPosition(), ruleNameNode.Symbol.EndPosition(), containerSymbol);

            base.EnterPermitDenyRuleReference(context);
        }

        public override void EnterOnPermit(global::Alfa.Parser.AlfaParser.OnPermitContext context)
        {
            // Obligations and advice on a rule are compiled by the rule visitor, so only policy
            // and policy set decorations are handled below.
            if (this.isInsideRuleContext)
            {
                // The rule has already taken care of it's own decorations
                base.EnterOnPermit(context);
                return;
            }

            Symbol sourceSymbol = FindCurrentContextSymbol();
            VisitObligationsAndAdvice(context, sourceSymbol);

            base.EnterOnPermit(context);
        }

        public override void EnterOnDeny(global::Alfa.Parser.AlfaParser.OnDenyContext context)
        {
            if (this.isInsideRuleContext)
            {
                // The rule has already taken care of it's own decorations
                base.EnterOnDeny(context);
                return;
            }

            Symbol sourceSymbol = FindCurrentContextSymbol();
            VisitObligationsAndAdvice(context, sourceSymbol);

            base.EnterOnDeny(context);
        }

        /// <summary>
        /// Compiles the obligations and advice under an on-permit or on-deny clause. Each result
        /// applies itself to the current frame's builder, in the order the visitor returns them.
        /// </summary>
        private void VisitObligationsAndAdvice(Antlr4.Runtime.Tree.IParseTree context, Symbol sourceSymbol)
        {
            var ctx = CurrentContext;

            var visitor = compilerServices
                .CompilerStepFactory
                .CreateObligationAndAdviceVisitor(ctx.NamespaceInfo(), this.sourceFileName, sourceSymbol);

            IPolicyBuilder builder = ctx.Builder;
            foreach (var obAdviceInfo in visitor.Visit(context))
            {
                obAdviceInfo.ApplyTo(builder);
            }
        }

        public override void EnterConditionDefinition(global::Alfa.Parser.AlfaParser.ConditionDefinitionContext context)
        {
            var compiler = compilerServices.CompilerStepFactory.CreateConditionCompiler(this.sourceFileName);

            // The name is the full text of the declaration node, qualified by the current path.
            var conditionName = context.conditionIdentifierDeclaration().GetText();
            var conditionFullyQualifiedName = CurrentIdentifierPath + "." + conditionName;

            // Without a matching ConditionSymbol, the method returns without compiling and without
            // calling base.
            if (!(state.SymbolTable.FindFullyQualified(conditionFullyQualifiedName) is ConditionSymbol conditionSymbol))
            {
                return;
            }

            var compiledBuilder = compiler.Compile(context.booleanExpression(), conditionSymbol, conditionFullyQualifiedName);
            // A first definition is stored as it is. If a placeholder is present, it receives the
            // compiled builder so earlier users see it; any other existing entry is kept and the
            // new builder is dropped.
            if (!state.ElementsUnderConstruction.ConditionBuilders.TryGetValue(conditionFullyQualifiedName, out var builderToReplace))
            {
                state.ElementsUnderConstruction.ConditionBuilders[conditionFullyQualifiedName] = compiledBuilder;
            }
            else if (builderToReplace is OasisUndefinedConditionBuilder undefined) 
            {
                undefined.SetCompiledBuilder(compiledBuilder);
            }

            base.EnterConditionDefinition(context); 
        }
        
        /// <summary>
        /// Looks up the symbol for the innermost policy or policy set by its full path, for use as
        /// the source or container in compilation and reference tracking.
        /// </summary>
        private Symbol FindCurrentContextSymbol()
        {
            return state.SymbolTable.FindFullyQualified(CurrentIdentifierPath);
        }

        public override void EnterSingularBooleanLetExpression(global::Alfa.Parser.AlfaParser.SingularBooleanLetExpressionContext context)
        {
            // A boolean let expression is compiled from its boolean expression with the symbol's
            // runtime type.
            var symbolName = context.letExpressionIdentifierDeclaration().completeLetExpressionIdentifierDeclaration()?.IDENTIFIER().GetText();
            var symbolFullyQualifiedName = CurrentIdentifierPath + "." + symbolName;

            // Without a matching LetExpressionSymbol, the method returns without compiling and
            // without calling base.
            if (!(state.SymbolTable.FindFullyQualified(symbolFullyQualifiedName) is LetExpressionSymbol symbol))
            {
                return;
            }

            var expression = context.booleanExpression();

            var compiledBuilder = compilerServices.CompilerStepFactory
                .CreateLetExpressionCompiler(this.sourceFileName, symbol.RuntimeType).Compile(expression, symbol, symbolFullyQualifiedName);

            EnterLetExpressionInternal(symbolFullyQualifiedName, symbol, compiledBuilder);
            base.EnterSingularBooleanLetExpression(context); 
        }

        public override void EnterRegularLetExpression(global::Alfa.Parser.AlfaParser.RegularLetExpressionContext context)
        {
            // Same steps as the boolean form, except the compiled node is the general let
            // expression body.
            var symbolName = context.letExpressionIdentifierDeclaration().completeLetExpressionIdentifierDeclaration()?.IDENTIFIER().GetText();
            var symbolFullyQualifiedName = CurrentIdentifierPath + "." + symbolName;

            if (!(state.SymbolTable.FindFullyQualified(symbolFullyQualifiedName) is LetExpressionSymbol symbol))
            {
                return;
            }

            var expression = context.letExpressionBody();

            var compiledBuilder = compilerServices.CompilerStepFactory
                .CreateLetExpressionCompiler(this.sourceFileName, symbol.RuntimeType).Compile(expression, symbol, symbolFullyQualifiedName);

            EnterLetExpressionInternal(symbolFullyQualifiedName, symbol, compiledBuilder);
            base.EnterRegularLetExpression(context);
        }

        /// <summary>
        /// Stores a compiled let expression under its full name, or fills an existing placeholder.
        /// Placeholders are generic over the symbol's runtime type, so the type and its
        /// SetCompiledBuilder method are found by reflection.
        /// </summary>
        private void EnterLetExpressionInternal(string fullyQualifiedName, LetExpressionSymbol expressionSymbol, ILetExpressionBuilder compiledBuilder)
        {
            if (!state.ElementsUnderConstruction.LetExpressionBuilders.TryGetValue(fullyQualifiedName, out var builderToReplace))
            {
                state.ElementsUnderConstruction.LetExpressionBuilders[fullyQualifiedName] = compiledBuilder;
            }
            else 
            { 
                Type genericUndefinedType = (typeof(UndefinedLetExpressionBuilder<>)).MakeGenericType(expressionSymbol.RuntimeType);
                // Exact type equality is required; an existing entry that is not the placeholder
                // of this runtime type is left unchanged.
                if (builderToReplace.GetType() == genericUndefinedType)
                {
                    var method = genericUndefinedType.GetMethod("SetCompiledBuilder");
                    if (method == null)
                    {
                        // Reached only if the placeholder type has no public SetCompiledBuilder
                        // method.
                        throw new AlfaCompilerExpressionException($"Cannot resolve injection for expression builder of type: ${genericUndefinedType}");
                    }

                    method.Invoke(builderToReplace, new object[]{ compiledBuilder });
                }
            }
        }

        /// <summary>
        /// One frame of the context stack: a namespace, policy or policy set scope with its path,
        /// namespace, imports, builder and counters for anonymous names.
        /// </summary>
        internal class CompilationContext
        {
            /// <summary>
            /// The enclosing frame, through which imports are inherited; it is null for an
            /// outermost frame.
            /// </summary>
            private readonly AlfaCompilerSecondPassListener.CompilationContext outerContext;

            public string IdentifierPath { get; }

            public string CurrentNamespace { get; }

            /// <summary>
            /// Builds a new NamespaceInfo on each call from the namespace and every import visible
            /// from this frame.
            /// </summary>
            public NamespaceInfo NamespaceInfo() =>
                new NamespaceInfo(this.CurrentNamespace, this.AllImportedNamespaces);
            
            /// <summary>
            /// This frame's imports come first, then those of the enclosing frames, with duplicates
            /// removed and a new list built on each read. For example, an inner ["x.*"] over an
            /// outer ["y", "x.*"] gives ["x.*", "y"].
            /// </summary>
            public IEnumerable<string> AllImportedNamespaces 
            {
	            get 
                {
                    return new System.Collections.ObjectModel.ReadOnlyCollection<string>(
                        this.ImportedNamespacesInThisContext
                            .Concat(this.outerContext?.AllImportedNamespaces ?? Enumerable.Empty<string>())
                            .Distinct()
                            .ToList());
                }
            }

            /// <summary>
            /// Starts at 0 and is incremented by EnterPolicy for each anonymous policy directly in
            /// this frame.
            /// </summary>
            public int NextAnonymousPolicySuffix { get; set; }

            /// <summary>
            /// Same as NextAnonymousPolicySuffix, for anonymous policy sets.
            /// </summary>
            public int NextAnonymousPolicySetSuffix { get; set; }

            /// <summary>
            /// Set by EnterPolicy or EnterPolicyset and left null in namespace frames, which is how
            /// ExitPolicy and ExitPolicyset tell whether a parent builder exists.
            /// </summary>
            public IPolicyBuilder Builder { get; set; }

            /// <summary>
            /// Filled by EnterImportNamespaceImpl; it starts empty for each frame.
            /// </summary>
            public IList<string> ImportedNamespacesInThisContext { get; }

            /// <summary>
            /// Used for namespace frames, where the namespace is the same as the identifier path.
            /// </summary>
            public CompilationContext(string identifier, AlfaCompilerSecondPassListener.CompilationContext outerContext) : this(identifier, identifier, outerContext)
            {
            }

            public CompilationContext(string identifier, string currentNamespace, AlfaCompilerSecondPassListener.CompilationContext outerContext)
            {
                this.outerContext = outerContext;

                IdentifierPath = identifier;                
                CurrentNamespace = currentNamespace;

                ImportedNamespacesInThisContext = new List<string>();
            }
        }
    }
}
