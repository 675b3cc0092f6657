/*
 * Enforces a policy decision. Each Evaluate call gets a decision point from the factory, evaluates
 * the policy, then runs the returned obligations and advice through outcome action handlers,
 * looking first among the caller's scoped handlers and then in the resolver. Obligations are
 * all-or-nothing: if any one cannot be resolved, refuses its arguments or throws, the outcome
 * becomes Indeterminate. Advice is only processed when obligations left the outcome unchanged, and
 * handled advice is dropped while the rest goes back to the caller as UnresolvedAdvice. Last, the
 * configured bias turns Indeterminate and NotApplicable into Permit or Deny, so the returned
 * outcome is always Permit or Deny.
 */
using Microsoft.Extensions.Options;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PEP
{
    /// <summary>
    /// Evaluation outcome of PEP
    /// </summary>
    public class PolicyEvaluationOutcome
    {
        /// <summary>
        /// PolicyEvaluationOutcome
        /// </summary>
        public PolicyEvaluationOutcome(PolicyOutcome outcome, IEnumerable<PolicyEvaluationAction> unresolvedAdvice)
        {
            Outcome = outcome;
            // UnresolvedAdvice stores a reference to this sequence rather than a copy, so changes
            // made to it later would show through.
            UnresolvedAdvice = new UnresolvedAdvice(unresolvedAdvice);
        }

        /// <summary>
        /// Evaluation outcome
        /// </summary>
        public PolicyOutcome Outcome { get; }
        /// <summary>
        /// Advice that has not been handled
        /// </summary>
        public UnresolvedAdvice UnresolvedAdvice { get; }
    }

    /// <summary>
    /// PolicyEnforcementPoint implementation
    /// </summary>
    internal class PolicyEnforcementPoint : IPolicyEnforcementPoint
    {
        /// <summary>
        /// Key of the log scope property holding a new GUID for each evaluation, so all log entries
        /// from one Evaluate call can be grouped together.
        /// </summary>
        internal const string CorrelationPropertyName = "Enforcer.CorrelationId";
        private readonly IPolicyDecisionPointFactory policyDecisionPointFactory;
        private readonly IOutcomeActionResolver outcomeActionResolver;
        private readonly IEnforcerLoggerFactory loggerFactory;
        private readonly PolicyEnforcementPointOptions pepOptions;
        /// <summary>
        /// Deny bias: Permit and Deny pass through unchanged, while Indeterminate and NotApplicable
        /// both become Deny. For example, a Permit that a failed obligation turned into
        /// Indeterminate is returned as Deny.
        /// </summary>
        private readonly Dictionary<PolicyOutcome, PolicyOutcome> denyBiasMap = new()
        {
            {
                PolicyOutcome.Deny,
                PolicyOutcome.Deny
            },
            {
                PolicyOutcome.Permit,
                PolicyOutcome.Permit
            },
            {
                PolicyOutcome.Indeterminate,
                PolicyOutcome.Deny
            },
            {
                PolicyOutcome.NotApplicable,
                PolicyOutcome.Deny
            }
        };
        /// <summary>
        /// Permit bias mirrors the deny map: anything other than an explicit Deny or Permit becomes
        /// Permit, including Indeterminate caused by a failed obligation.
        /// </summary>
        private readonly Dictionary<PolicyOutcome, PolicyOutcome> permitBiasMap = new()
        {
            {
                PolicyOutcome.Deny,
                PolicyOutcome.Deny
            },
            {
                PolicyOutcome.Permit,
                PolicyOutcome.Permit
            },
            {
                PolicyOutcome.Indeterminate,
                PolicyOutcome.Permit
            },
            {
                PolicyOutcome.NotApplicable,
                PolicyOutcome.Permit
            }
        };

        /// <exception cref="ArgumentNullException"></exception>
        public PolicyEnforcementPoint(IOptions<PolicyEnforcementPointOptions> options, IPolicyDecisionPointFactory policyDecisionPointFactory, IOutcomeActionResolver outcomeActionResolver, IEnforcerLoggerFactory loggerFactory)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            this.policyDecisionPointFactory = policyDecisionPointFactory ?? throw new ArgumentNullException(nameof(policyDecisionPointFactory));
            this.outcomeActionResolver = outcomeActionResolver ?? throw new ArgumentNullException(nameof(outcomeActionResolver));
            this.loggerFactory = loggerFactory ?? throw new ArgumentNullException(nameof(loggerFactory));
            // A null options wrapper throws above, but a null Value falls back to a fresh options
            // object, whose Bias keeps its default value.
            pepOptions = options.Value ?? new PolicyEnforcementPointOptions();

            var pepLogger = loggerFactory.Create(EnforcerLoggerSources.PEP);

            // This logger is used only here, to record the bias chosen when the PEP is created.
            pepLogger.LogInformation($"PEP created with bias {pepOptions.Bias}");
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public async Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider? requestContext, OutcomeActionHandler[] scopedOutcomeActionHandlers, CancellationToken ct)
        {
            // Cancellation is checked once before any work starts; after that the token goes only
            // to the decision point, not to the handlers.
            ct.ThrowIfCancellationRequested();

            // Scoped handlers may be empty but not null; the overloads that take no handlers pass
            // an empty array.
            if (scopedOutcomeActionHandlers == null)
            {
                throw new ArgumentNullException(nameof(scopedOutcomeActionHandlers));
            }

            var evaluationLogger = loggerFactory.Create(EnforcerLoggerSources.PolicyEvaluation);
            using var _ = evaluationLogger.BeginScope(nameof(Evaluate));
            // Both scopes stay open until Evaluate returns, so every log entry from the decision
            // point and the handlers carries the same correlation GUID.
            using var correlationScope = evaluationLogger.BeginScope(new Dictionary<string, Guid>
            {
                {
                    CorrelationPropertyName, Guid.NewGuid()
                }
            });

            var decision = policyDecisionPointFactory.Create();
            var decisionResult = await decision
                .EvaluatePolicy(requestContext, evaluationLogger, ct)
                .ConfigureAwait(false);

            // The advice is copied into a list so it can be pruned or cleared here without
            // touching the decision result.
            var adviceToReturn = decisionResult.Advice.ToList();

            var outcomeToReturn = await ProcessObligations(decisionResult, scopedOutcomeActionHandlers, evaluationLogger).ConfigureAwait(false);
            // Advice belongs to the outcome the decision point produced. If obligations turned
            // that outcome into Indeterminate, the advice no longer applies, so it is cleared
            // rather than executed.
            if (outcomeToReturn == decisionResult.Outcome)
            {
                var initialAdviceCount = adviceToReturn.Count;
                evaluationLogger.LogInformation("Outcome to return matches decision outcome so processing advice");
                await ProcessAdvice(adviceToReturn, scopedOutcomeActionHandlers, evaluationLogger).ConfigureAwait(false);
                // The difference is the number of advice items whose handlers ran without
                // throwing, because ProcessAdvice removes only those items.
                evaluationLogger.LogInformation($"Processed {initialAdviceCount - adviceToReturn.Count} advice out of {initialAdviceCount}");
            }
            else
            {
                evaluationLogger.LogInformation($"Outcome to return ({outcomeToReturn}) is different to decision outcome ({decisionResult.Outcome}) - clearing {adviceToReturn.Count} advice");
                adviceToReturn.Clear();
            }

            // Bias is applied last, so the comparison above sees the outcome before bias. A
            // NotApplicable that obligations left unchanged still has its advice processed and
            // only then becomes Deny or Permit.
            outcomeToReturn = AlignOutcomeWithBias(outcomeToReturn, evaluationLogger);

            return new PolicyEvaluationOutcome(outcomeToReturn, adviceToReturn);
        }

        /// <summary>
        /// Runs each advice item's handler and removes from the list the items whose handler
        /// finished without throwing. Advice with no handler, whose handler refuses its arguments,
        /// or whose handler throws stays in the list for the caller. Unlike obligations, advice
        /// never changes the outcome.
        /// </summary>
        private async Task ProcessAdvice(List<PolicyEvaluationAction> advice, OutcomeActionHandler[] scopedOutcomeActionHandlers, IEnforcerLogger evaluationLogger)
        {
            using var _ = evaluationLogger.BeginScope(nameof(ProcessAdvice));

            var adviceToRemove = new List<PolicyEvaluationAction>();

            foreach (var adviceItem in advice)
            {
                // Scoped handlers take precedence over resolver handlers of the same name, so a
                // caller can override a registered handler for a single evaluation.
                var handler = scopedOutcomeActionHandlers.FirstOrDefault(h => h.Name == adviceItem.Name);
                if (handler == null)
                {
                    outcomeActionResolver.TryGetHandler(adviceItem.Name, out handler);
                }

                if (handler == null)
                {
                    // Advice without a handler is skipped silently and stays in the list as
                    // unresolved.
                    continue;
                }

                evaluationLogger.LogInformation($"Advice handler {handler.Name} found for returned advice");

                if (!await handler.CanExecute(adviceItem.Arguments, evaluationLogger).ConfigureAwait(false))
                {
                    evaluationLogger.LogInformation($"Advice handler {handler.Name} could not execute with supplied arguments");
                    continue;
                }

                try
                {
                    await handler.Execute(adviceItem.Arguments, evaluationLogger).ConfigureAwait(false);
                    adviceToRemove.Add(adviceItem);
                }
                catch (Exception ex)
                {
                    evaluationLogger.LogError($"Advice handler {handler.Name} threw an exception during execution. Advice will be passed back to caller", ex);
                }
            }

            // Removal waits until the loop ends, because removing items from a List while a
            // foreach is enumerating it throws InvalidOperationException.
            advice.RemoveAll(a => adviceToRemove.Contains(a));
        }

        private PolicyOutcome AlignOutcomeWithBias(PolicyOutcome outcome, IEnforcerLogger evaluationLogger)
        {
            using var _ = evaluationLogger.BeginScope(nameof(AlignOutcomeWithBias));
            // Any Bias value other than Permit selects the deny map.
            var outcomeToReturn = pepOptions.Bias == PepBias.Permit
                ? permitBiasMap[outcome]
                : denyBiasMap[outcome];

            evaluationLogger.LogInformation($"Original outcome is {outcome} and has been set by bias to {outcomeToReturn}");
            return outcomeToReturn;
        }

        /// <summary>
        /// Returns the decision outcome unchanged only when every obligation finds a handler, each
        /// handler accepts its arguments, and every execution finishes without throwing. In every
        /// other case it returns Indeterminate.
        /// </summary>
        private async Task<PolicyOutcome> ProcessObligations(PolicyEvaluationResult decisionResult, OutcomeActionHandler[] scopedHandlers, IEnforcerLogger evaluationLogger)
        {
            using var _ = evaluationLogger.BeginScope(nameof(ProcessObligations));

            var outcomeToReturn = decisionResult.Outcome;

            var handlersToExecute = new List<HandlerCommand>();

            // First pass: resolve and validate every obligation without executing any, so that no
            // obligation runs unless all of them can.
            foreach (var obligation in decisionResult.Obligations)
            {
                var handler = scopedHandlers.FirstOrDefault(h => h.Name == obligation.Name);

                if (handler == null && !outcomeActionResolver.TryGetHandler(obligation.Name, out handler))
                {
                    evaluationLogger.LogWarning($"Obligation {obligation.Name} could not be resolved");
                }

                // An unresolved obligation adds no command, and the count check below then fails.
                if (handler == null)
                {
                    continue;
                }

                if (!await handler.CanExecute(obligation.Arguments, evaluationLogger).ConfigureAwait(false))
                {
                    evaluationLogger.LogWarning($"Obligation {obligation.Name} could not execute with supplied arguments");
                    continue;
                }

                var command = new HandlerCommand(handler, obligation.Arguments, evaluationLogger);
                handlersToExecute.Add(command);
            }

            // Comparing command and obligation counts detects any skipped obligation. With three
            // obligations and one unresolved, 2 != 3, so nothing executes and the outcome becomes
            // Indeterminate.
            if (handlersToExecute.Count == decisionResult.Obligations.Count())
            {
                try
                {
                    // Commands run one at a time in obligation order. If one throws, the ones
                    // before it have already taken effect and the ones after it never run.
                    foreach (var command in handlersToExecute)
                    {
                        await command.Execute().ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    evaluationLogger.LogError("An obligation threw an exception during execution", ex);
                    outcomeToReturn = PolicyOutcome.Indeterminate;
                }
            }
            else
            {
                evaluationLogger.LogWarning("One or more obligations could not be met");
                outcomeToReturn = PolicyOutcome.Indeterminate;
            }

            return outcomeToReturn;
        }

        public Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext, OutcomeActionHandler[] scopedOutcomeActionHandlers)
        {
            return Evaluate(requestContext, scopedOutcomeActionHandlers, CancellationToken.None);
        }

        public Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext)
        {
            return Evaluate(requestContext, Array.Empty<OutcomeActionHandler>(), CancellationToken.None);
        }

        public Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext, CancellationToken ct)
        {
            return Evaluate(requestContext, Array.Empty<OutcomeActionHandler>(), ct);
        }

        /// <summary>
        /// Evaluations without a request context pass null, which the main overload accepts through
        /// its nullable parameter.
        /// </summary>
        public Task<PolicyEvaluationOutcome> Evaluate()
        {
            return Evaluate(null!, CancellationToken.None);
        }

        public Task<PolicyEvaluationOutcome> Evaluate(CancellationToken ct)
        {
            return Evaluate(null!, ct);
        }
    }

    /// <summary>
    /// Holds a handler that has passed CanExecute, together with its arguments and logger, so
    /// execution can wait until every obligation has been validated.
    /// </summary>
    internal readonly struct HandlerCommand
    {
        private readonly IEnumerable<PolicyAttributeValue> parameters;
        private readonly IEnforcerLogger logger;
        private readonly OutcomeActionHandler handler;

        public HandlerCommand(OutcomeActionHandler handler, IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger logger)
        {
            this.handler = handler;
            this.parameters = parameters;
            this.logger = logger;
        }

        public Task Execute()
        {
            logger.LogInformation($"Obligation {handler.Name} executing");
            return handler.Execute(parameters, logger);
        }
    }

    /// <summary>
    /// Options for the PEP
    /// </summary>
    public class PolicyEnforcementPointOptions
    {
        /// <summary>
        /// Enforce deny or permit bias if outcome is indeterminate
        /// </summary>
        public PepBias Bias
        {
            get; set;
        }
    }
}
