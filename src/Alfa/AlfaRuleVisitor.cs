/*
 * Turns a parsed ALFA rule into an IPolicyRule by driving a policy builder. A full permit/deny
 * rule contributes its effect, at most one target, at most one condition and any on-permit or
 * on-deny obligations and advice. An inline rule contributes only a boolean condition and an
 * effect. Boolean expressions are handed to a condition compiler from the compiler services, and
 * obligation and advice blocks go to a visitor created once per instance. Structural problems are
 * recorded as compiler errors rather than thrown, so a rule with such faults still yields a rule
 * object.
 */
using System;
using System.Collections.Generic;
using Alfa.Parser;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa
{
    internal class AlfaRuleVisitor : AlfaBaseVisitor<IPolicyRule>, IAlfaRuleVisitor
    {
        private readonly IPolicyBuilderFactory? builderFactory;
        private readonly IAlfaCompilerServices compilerServices;
        private readonly string sourceFileName;
        private readonly NamespaceInfo? namespaceInfo;
        /// <summary>
        /// Optional preset builder; when it is null, GetRuleBuilder creates a new builder from
        /// builderFactory on each visit.
        /// </summary>
        private readonly IPolicyBuilder? ruleBuilder;
        private readonly string? ruleName;
        private readonly RuleSymbol? ruleSymbol;
        private readonly IAlfaObligationAndAdviceVisitor obligationAndAdviceVisitor;

        public string SourceFileName => sourceFileName;

        public AlfaRuleVisitor(
            IPolicyBuilderFactory? builderFactory,
            IAlfaCompilerServices compilerServices,
            string sourceFileName,
            NamespaceInfo? namespaceInfo,
            IPolicyBuilder? ruleBuilder,
            string? ruleName,
            RuleSymbol? ruleSymbol)
        {
            if (string.IsNullOrWhiteSpace(sourceFileName))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(sourceFileName));
            }

            // Only ruleBuilder and ruleSymbol may be null; builderFactory, compilerServices,
            // namespaceInfo and ruleName throw ArgumentNullException when missing.
            this.builderFactory = builderFactory ?? throw new ArgumentNullException(nameof(builderFactory));
            this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
            this.sourceFileName = sourceFileName;
            this.namespaceInfo = namespaceInfo ?? throw new ArgumentNullException(nameof(namespaceInfo));
            this.ruleBuilder = ruleBuilder;
            this.ruleName = ruleName ?? throw new ArgumentNullException(nameof(ruleName));
            this.ruleSymbol = ruleSymbol;
            // Built once here and reused for every on-permit and on-deny block this instance
            // visits, with ruleSymbol as the owning symbol.
            this.obligationAndAdviceVisitor = compilerServices.CompilerStepFactory.CreateObligationAndAdviceVisitor(namespaceInfo, sourceFileName, ruleSymbol);
        }

        public override IPolicyRule VisitPermitDenyRule(AlfaParser.PermitDenyRuleContext context)
        {
            if (context is null) throw new ArgumentNullException(nameof(context));

            // Problems found here are only recorded, and compilation carries on, so the steps
            // below must tolerate zero or several effects, targets and conditions.
            VerifyRuleParsingConstraints(context);

            var ruleBuilder = GetRuleBuilder();

            ruleBuilder.SetRuleOnTrueEffect(GetRuleEffect(context));

            var targetContext = context.target();
            if (targetContext != null && targetContext.Length != 0)
            {
                // Only the first target is compiled; any extra targets have already been reported
                // as errors.
                AddRuleTarget(targetContext[0], ruleBuilder);
            }

            var conditionContext = context.permitDenyRuleCondition();
            if (conditionContext != null && conditionContext.Length != 0)
            {
                // Only the first condition is compiled; any extra conditions have already been
                // reported as errors.
                AddRuleCondition(conditionContext[0], ruleBuilder);
            }

            // Results from on-permit blocks are gathered before those from on-deny blocks, and all
            // are applied in that order once the effect, target and condition are set.
            var obligationsAndAdvice = new List<ObligationAdviceInfo>();
            foreach (var onPermit in context.onPermit())
            {
                obligationsAndAdvice.AddRange(obligationAndAdviceVisitor.Visit(onPermit));
            }

            foreach (var onDeny in context.onDeny())
            {
                obligationsAndAdvice.AddRange(obligationAndAdviceVisitor.Visit(onDeny));
            }

            foreach (var obligationAdvice in obligationsAndAdvice)
            {
                obligationAdvice.ApplyTo(ruleBuilder);
            }

            return ruleBuilder.ToPolicyRule();
        }

        /// <summary>
        /// A supplied builder is shared by every call on this instance; without one, each call gets
        /// a fresh builder named after ruleName.
        /// </summary>
        private IPolicyBuilder GetRuleBuilder() => ruleBuilder ?? builderFactory!.CreatePolicyRuleBuilder(ruleName!);

        private void VerifyRuleParsingConstraints(AlfaParser.PermitDenyRuleContext context)
        {
            var ruleEffectContext = context.ruleEffect();
            if (ruleEffectContext is null || ruleEffectContext.Length == 0)
            {
                compilerServices.AddError(sourceFileName, context, "Rule has a missing outcome. Expected 'permit' or 'deny'");
            }
            else if (ruleEffectContext.Length > 1)
            {
                compilerServices.AddError(sourceFileName, context, "Rule has multiple outcomes. Expected a single 'permit' or 'deny'");
            }

            // Zero or one condition is valid; with two or more, each occurrence gets its own
            // error, so three conditions give three errors.
            var conditionContext = context.permitDenyRuleCondition();
            if (conditionContext != null && conditionContext.Length > 1)
            {
                // log repeated conditions in types
                foreach (var repeatedCondition in conditionContext)
                {
                    compilerServices.AddError(sourceFileName, repeatedCondition, "Rule has multiple conditions. Expected 0 or 1 condition statements");
                }
            }

            var targetContext = context.target();
            if (targetContext != null && targetContext.Length > 1)
            {
                foreach (var repeatedTarget in targetContext)
                {
                    compilerServices.AddError(sourceFileName, repeatedTarget, "Rule has multiple targets. Expected 0 or 1 target statements'");
                }
            }
        }

        /// <summary>
        /// Each clause of the target is compiled as its own boolean expression, with ruleSymbol as
        /// the owner, and added as a separate target clause.
        /// </summary>
        private void AddRuleTarget(AlfaParser.TargetContext targetContext, IPolicyBuilder builder)
        {
            foreach (var clause in targetContext.clause())
            {
                var condition = compilerServices.CompilerStepFactory.CreateConditionCompiler(sourceFileName).Compile(clause.booleanExpression(), ruleSymbol);
                builder.AddTargetClause(condition.ToTargetCondition());
            }
        }

        private void AddRuleCondition(AlfaParser.PermitDenyRuleConditionContext conditionContext, IPolicyBuilder builder)
        {
            var condition = compilerServices.CompilerStepFactory.CreateConditionCompiler(sourceFileName).Compile(conditionContext.booleanExpression(), ruleSymbol);
            builder.SetRuleCondition(condition.ToPolicyRuleCondition());
        }

        private PolicyRuleEffect GetRuleEffect(AlfaParser.PermitDenyRuleContext context)
        {
            var effectContext = context.ruleEffect();
            // A missing or repeated effect has already been reported as an error, so Deny is used
            // here just so a rule can still be built.
            if (effectContext.Length != 1)
            {
                return PolicyRuleEffect.Deny;
            }

            return effectContext[0].PERMIT() is not null ? PolicyRuleEffect.Permit : PolicyRuleEffect.Deny;
        }
        /// <summary>
        /// Here ruleEffect() returns a single context rather than an array, so there is no count to
        /// check; if the PERMIT token is absent, the effect is Deny.
        /// </summary>
        private PolicyRuleEffect GetRuleEffect(AlfaParser.InlineRuleDefinitionContext context)
        {
            return context.ruleEffect().PERMIT() is not null ? PolicyRuleEffect.Permit : PolicyRuleEffect.Deny;
        }

        public override IPolicyRule VisitInlineRuleDefinition(AlfaParser.InlineRuleDefinitionContext context)
        {
            if (context is null) throw new ArgumentNullException(nameof(context));

            var ruleBuilder = GetRuleBuilder();
            // Unlike the clauses of a full rule, the inline condition is compiled with no rule
            // symbol.
            var compiledCondition = compilerServices.CompilerStepFactory.CreateConditionCompiler(sourceFileName).Compile(context.booleanExpression(), null);
            ruleBuilder.SetRuleCondition(compiledCondition.ToPolicyRuleCondition());
            // A constant Matched target makes the rule apply to every request, so only the
            // condition decides whether the effect is produced.
            ruleBuilder.AddTargetClause(new ConstantResultTargetCondition(PolicyConditionResult.Matched));
            ruleBuilder.SetRuleOnTrueEffect(GetRuleEffect(context));
            return ruleBuilder.ToPolicyRule();
        }
    }
}
