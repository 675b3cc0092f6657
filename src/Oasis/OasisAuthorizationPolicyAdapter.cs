/*
 * Wraps an IOasisAuthorizationPolicy so it can run as the engine's AuthorizationPolicy. On a cache
 * miss it evaluates the wrapped policy, resolves its obligations and then its advice through one
 * helper, and maps the outcome through a fixed table. An IndeterminateException anywhere on that
 * path becomes an Indeterminate result with warnings; any other exception is rethrown wrapped with
 * the policy name.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis;

using Cydetra.Enforcer.Oasis.PolicyModel;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

class OasisAuthorizationPolicyAdapter : AuthorizationPolicy
{
    /// <summary>
    /// Every standard outcome must have an entry or the indexer in the evaluation throws;
    /// both partial Indeterminates collapse to Indeterminate.
    /// </summary>
    private static readonly Dictionary<OasisPolicyEvaluationOutcome, PolicyOutcome> policyOutcomeMap = new()
    {
        {
            OasisPolicyEvaluationOutcome.Deny, PolicyOutcome.Deny
        },
        {
            OasisPolicyEvaluationOutcome.Permit, PolicyOutcome.Permit
        },
        {
            OasisPolicyEvaluationOutcome.Indeterminate, PolicyOutcome.Indeterminate
        } ,
        {
            OasisPolicyEvaluationOutcome.IndeterminateDeny, PolicyOutcome.Indeterminate
        },
        {
            OasisPolicyEvaluationOutcome.IndeterminatePermit, PolicyOutcome.Indeterminate
        },
        {
            OasisPolicyEvaluationOutcome.NotApplicable, PolicyOutcome.NotApplicable
        }
    };

    private readonly IOasisAuthorizationPolicy toAdapt;

    /// <summary>
    /// Takes the adapted policy's name, by which the provider finds the policy. A policy that failed
    /// to build has no name; its compile errors are reported, so it gets a placeholder.
    /// </summary>
    public OasisAuthorizationPolicyAdapter(IOasisAuthorizationPolicy toAdapt)
        : base(toAdapt.Name ?? "(not compiled)")
    {
        this.toAdapt = toAdapt;
    }

    protected override async Task<PolicyEvaluationResult> EvaluateOnCacheMiss(
        PolicyEvaluationContext context,
        CancellationToken ct)
    {
        try
        {
            var result = await toAdapt.Evaluate(context, ct).ConfigureAwait(false);
            // Obligations stop at the first IndeterminateException, which then reaches the catch
            // below and makes the whole policy Indeterminate.
            var obligations = await ResolvePolicyActions(
                context,
                ct,
                stopOnFirstError: true,
                result.Obligations,
                logMessage: () => context.Logger.LogDiagnostic($"Resolving policy {this.Name} obligations")).ConfigureAwait(false);
            // Advice is resolved only after every obligation succeeds; a failing advice item is
            // logged and dropped while the rest are kept.
            var advice = await ResolvePolicyActions(
                context,
                ct,
                stopOnFirstError: false,
                result.Advice,
                logMessage: () => context.Logger.LogDiagnostic($"Resolving policy {this.Name} advice")).ConfigureAwait(false);

            // The dictionary lookup throws KeyNotFoundException for an unmapped outcome, which the
            // general catch wraps.
            return new(policyOutcomeMap[result.Outcome], obligations, advice);
        }
        catch (IndeterminateException ex)
        {
            // The exception text and the policy name are both logged before returning a result
            // with no obligations or advice.
            context.Logger.LogWarning(ex.Message);
            context.Logger.LogWarning($"Evaluation of Policy {Name} resulted in Indeterminate");
            return new(PolicyOutcome.Indeterminate);
        }
        catch (Exception ex)
        {
            // Any other failure, including one thrown by an action factory, is wrapped so the
            // caller sees the policy name with the original as inner exception.
            throw new AuthorizationPolicyEvaluationException($"Failed to evaluate policy {Name}", ex);
        }
    }

    /// <summary>
    /// Runs the factories one at a time in order, awaiting each, and collects the actions they
    /// produce; only IndeterminateException is caught, so any other exception leaves this method at
    /// once.
    /// </summary>
    private async Task<IEnumerable<PolicyEvaluationAction>> ResolvePolicyActions(
        PolicyEvaluationContext context,
        CancellationToken ct,
        bool stopOnFirstError, 
        IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> actionFactories,
        Action logMessage)
    {
        var actions = new List<PolicyEvaluationAction>();
        // The log message fires once, just before the first factory runs, so an empty list logs
        // nothing.
        var first = true;
        foreach (var actionFactory in actionFactories)
        {
            try
            {
                if (first)
                {
                    logMessage();
                    first = false;
                }
                var action = await actionFactory(context, ct).ConfigureAwait(false);
                actions.Add(action);
            }
            catch (IndeterminateException)
            {
                context.Logger.LogWarning("Failed to resolve or invoke OutcomeAction. Policy will return Indeterminate.");
                if (stopOnFirstError)
                    throw;
            }
        }
        return actions;
    }
}
