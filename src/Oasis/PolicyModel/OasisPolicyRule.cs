/*
 * Evaluates a single rule. A non-matching or indeterminate target, or an indeterminate condition,
 * turns into NotApplicable or an indeterminate outcome that leans toward the rule's effect. A
 * satisfied condition yields Permit or Deny together with the matching obligations and advice. A
 * rule built without a condition uses a shared always-true condition. Indeterminate outcomes carry
 * no obligations or advice.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// An Oasis policy rule that the policy builder can use.
    /// </summary>
    internal class OasisPolicyRule : OasisPolicyElement, IPolicyRule
    {
        private readonly PolicyRuleEffect effect;
        private readonly IRuleCondition condition;
        /// <summary>
        /// Shared by every rule built without a condition, so such rules apply whenever their
        /// target matches.
        /// </summary>
        private static readonly IRuleCondition alwaysTrue 
            = new ConstantResultRuleCondition(RuleConditionResult.True);

        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicyRule"/> class.
        /// </summary>
        /// <param name="name">The policy name.</param>
        /// <param name="effect">The rule effect.</param>
        public OasisPolicyRule(string name, PolicyRuleEffect effect) : this(name, effect, alwaysTrue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicyRule"/> class.
        /// </summary>
        /// <param name="name">The policy name.</param>
        /// <param name="effect">The rule effect.</param>
        /// <param name="condition">The rule condition.</param>
        public OasisPolicyRule(string name, PolicyRuleEffect effect, IRuleCondition condition) : base(name)
        {

            this.effect = effect;
            this.condition =
                condition ?? throw new System.ArgumentNullException(nameof(condition));
        }

        /// <summary>
        /// Gets the type of this element.
        /// </summary>
        /// <value>
        /// The type of the element.
        /// </value>
        public override PolicyElementType PolicyElementType
        {
            get
            {
                return PolicyElementType.Rule;
            }
        }

        protected override async Task<OasisPolicyEvaluationResult> InternalEvaluate(
            PolicyConditionResult targetMatch, PolicyEvaluationContext context, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            // Checked before the condition, so the condition is evaluated only when the target
            // matched.
            if (targetMatch != PolicyConditionResult.Matched)
            {
                context.Logger.LogDiagnostic($"Skipped rule '{Name}', the target clause did not match.");

                return TargetRuleFailure(targetMatch);
            }

            context.Logger.LogDiagnostic($"Evaluating condition for {NameWithType}");

            var conditionResult = await condition.Evaluate(context, ct).ConfigureAwait(false);

            // A false condition means the rule does not apply, and the result carries no
            // obligations or advice.
            if (conditionResult == RuleConditionResult.False)
            {
                return OasisPolicyEvaluationResult.NotApplicable;
            }

            // For example, a Deny rule whose condition is indeterminate returns IndeterminateDeny.
            if (conditionResult == RuleConditionResult.Indeterminate)
            {
                return RuleFailure(conditionResult);
            }
            
            // Reached for True and any other condition value; any effect other than Permit maps to
            // Deny.
            return PolicyEvaluationWithObligationsAndAdvice(effect == PolicyRuleEffect.Permit ? 
                                                                OasisPolicyEvaluationOutcome.Permit : 
                                                                OasisPolicyEvaluationOutcome.Deny);
        }

        private OasisPolicyEvaluationResult TargetRuleFailure(PolicyConditionResult result)
        {
            // For example, a Permit rule with an indeterminate target gives IndeterminatePermit,
            // while NoMatch falls through to NotApplicable.
            if (result == PolicyConditionResult.Indeterminate)
            {
                return new OasisPolicyEvaluationResult(
                    effect == PolicyRuleEffect.Permit ? OasisPolicyEvaluationOutcome.IndeterminatePermit
                                                      : OasisPolicyEvaluationOutcome.IndeterminateDeny);
            }
            // Any target result other than Matched or Indeterminate ends here.
            return OasisPolicyEvaluationResult.NotApplicable;
        }
        private OasisPolicyEvaluationResult RuleFailure(RuleConditionResult result)
        {
            // Builds a fresh result on each call, with no obligations or advice; the outcome
            // depends only on the rule's effect.
            return new OasisPolicyEvaluationResult(effect == PolicyRuleEffect.Permit ?
                                                   OasisPolicyEvaluationOutcome.IndeterminatePermit :
                                                   OasisPolicyEvaluationOutcome.IndeterminateDeny);
        }
    }
}
