/*
 * Provides the shared evaluation pipeline for rules, policies and policy sets, logging each step.
 * It checks cancellation, evaluates the Target condition, then hands that target result to the
 * subclass's InternalEvaluate. On the way out, errors are sorted: processing and indeterminate
 * exceptions become an Indeterminate result, cancellation propagates unchanged, and anything else
 * is rethrown wrapped in OasisPolicyException. The class also holds the element's obligations and
 * advice, and lets subclasses attach the ones that match a final outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.Oasis.Functions;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// An Oasis policy element responsible for evaluating policy elements like policies and rules.
    /// </summary>
    internal abstract class OasisPolicyElement : CacheableEvaluable<OasisPolicyEvaluationResult>,
                                                 IOasisAuthorizationPolicy
    {
        /// <summary>
        /// Filled on the first read of NameWithType and reused afterwards.
        /// </summary>
        private string nameWithType;
        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicyElement"/> class.
        /// </summary>
        /// <param name="name">The policy element name.</param>
        /// <exception cref="ArgumentException">name</exception>
        protected OasisPolicyElement(string name) : base(name)
        {
            // The base constructor has already received the name by the time this check runs.
            if (String.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException($"{nameof(name)} can not be empty or null");
            }
            Obligations = new List<OasisPolicyOutcomeAction>();
            Advice = new List<OasisPolicyOutcomeAction>();
            // With no target set, an element matches every request and goes straight to its own
            // logic.
            Target = new ConstantResultTargetCondition(PolicyConditionResult.Matched);
        }

        /// <summary>
        /// Gets the target condition for the policy element.
        /// </summary>
        /// <value>
        /// The target condition.
        /// </value>
        public ITargetCondition Target { get; set; }

        public string NameWithType
        {
            get
            {
                // For a rule named access, the value is "Rule access", because the enum value is
                // formatted by its name.
                return nameWithType ?? (nameWithType = $"{PolicyElementType} {Name}");
            }
        }

        protected override async Task<OasisPolicyEvaluationResult> EvaluateOnCacheMiss(
            PolicyEvaluationContext context, CancellationToken ct)
        {
            // Checked before any logging, so a call that is already cancelled leaves no diagnostic
            // entries.
            ct.ThrowIfCancellationRequested();
            Log(context.Logger, $"Evaluating {NameWithType}");
            try
            {
                Log(context.Logger, $"Evaluating target condition for {NameWithType}");

                var targetResult = await Target.Evaluate(context, ct).ConfigureAwait(false);
                // The target result is passed on unchecked, and each subclass decides what NoMatch
                // or Indeterminate means for it.
                var result = await InternalEvaluate(targetResult, context, ct).ConfigureAwait(false);

                Log(context.Logger, $"Evaluation of {NameWithType} resulted in {result.Outcome}");

                return result;
            }
            catch (PolicyProcessingErrorException error)
            {
                LogIndeterminateResult(context.Logger, error);
                return OasisPolicyEvaluationResult.Indeterminate;
            }
            catch (IndeterminateException error)
            {
                LogIndeterminateResult(context.Logger, error);
                return OasisPolicyEvaluationResult.Indeterminate;
            }
            catch (OperationCanceledException)
            {
                // Caught ahead of the general handler so that cancellation is not turned into
                // OasisPolicyException.
                throw;
            }
            catch (Exception error)
            {
                Log(context.Logger, $"Evaluation of {NameWithType} resulted in a runtime error {error.Message}");
                // The original exception stays available as the inner exception.
                throw new OasisPolicyException($"Evaluation failed for {Name}", error);
            }
        }

        private void LogIndeterminateResult(IEnforcerLogger evaluationLogger, Exception error)
        {
            string causeDescription = "";

            // Only the inner exception's message is reported; the outer exception's own message is
            // not logged.
            if (error.InnerException != null)
            {
                causeDescription = $", due to {error.InnerException.Message}";
            }
            Log(evaluationLogger, $"Evaluation of {NameWithType} resulted in an Indeterminate state{causeDescription}");
        }

        protected void Log(IEnforcerLogger evaluationLogger, string logMessage)
        {
            evaluationLogger.LogDiagnostic(logMessage);
        }

        public List<OasisPolicyOutcomeAction> Obligations { get; }

        public List<OasisPolicyOutcomeAction> Advice { get; }

        protected OasisPolicyEvaluationResult PolicyEvaluationWithObligationsAndAdvice(
            OasisPolicyEvaluationOutcome outcome)
        {
            // Obligations and advice are filtered separately, and each keeps only the actions
            // registered for exactly this outcome.
            var obligations = GetMatchingOutcomeActions(outcome, Obligations);
            var advice = GetMatchingOutcomeActions(outcome, Advice);
            return new OasisPolicyEvaluationResult(outcome, obligations, advice);
        }

        protected IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>>
            GetMatchingOutcomeActions(OasisPolicyEvaluationOutcome outcome, List<OasisPolicyOutcomeAction> actions)
        {
            // Where and Select are deferred, so the actions are picked when the result's sequences
            // are enumerated, and they reflect the list contents at that time.
            return actions.Where(o => o.MatchingOutcome == outcome).Select(o => o.Action);
        }

        protected abstract Task<OasisPolicyEvaluationResult> InternalEvaluate(
            PolicyConditionResult targetMatch, PolicyEvaluationContext context, CancellationToken ct);

        public abstract PolicyElementType PolicyElementType { get; }
    }
}
