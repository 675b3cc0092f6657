/*
 * Base for combining algorithms that turn child evaluation results into one result. Child results
 * stream through `GetOutcomes`, which records each child's advice and obligations tagged with that
 * child's outcome before yielding the outcome to the subclass's `ReduceOutcome`. After reduction,
 * only actions tagged with the combined outcome are kept, from the children and from the element's
 * own lists.
 */
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

internal abstract class CombineOutcomesAdviceAndObligations : IOasisPolicyCombineStrategy
{
    public abstract string DisplayName { get; }

    public async Task<OasisPolicyEvaluationResult> Combine(IAsyncEnumerable<OasisPolicyEvaluationResult> toCombine,
        IEnumerable<OasisPolicyOutcomeAction> obligations, IEnumerable<OasisPolicyOutcomeAction> advice,
        IEnforcerLogger logger)
    {
        var collatedAdvice = new List<OasisPolicyOutcomeAction>();
        var collatedObligations = new List<OasisPolicyOutcomeAction>();
        var outcomeComponentStrings = new List<string>();

        // The collation lists fill as a side effect while `ReduceOutcome` enumerates. If a reducer
        // stops early, results after that point are never read and their actions are not
        // collected.
        var outcome = await ReduceOutcome(GetOutcomes(toCombine, collatedObligations, collatedAdvice,
            outcomeComponentStrings)).ConfigureAwait(false);

        LogDiagnostic(outcome, outcomeComponentStrings, logger);

        // Child actions come before the element's own. For example, if the combined outcome is
        // Permit, child A gave Permit with advice x, child B gave Deny with advice y, and the
        // element has Permit advice z, the result is x then z.
        var combinedAdvice = FilterByOutcome(outcome, collatedAdvice)
            .Concat(FilterByOutcome(outcome, advice));
        var combinedObligations = FilterByOutcome(outcome, collatedObligations)
            .Concat(FilterByOutcome(outcome, obligations));

        return new OasisPolicyEvaluationResult(outcome, combinedObligations, combinedAdvice);
    }

    protected abstract Task<OasisPolicyEvaluationOutcome> 
        ReduceOutcome(IAsyncEnumerable<OasisPolicyEvaluationOutcome> outcomes);

    private void LogDiagnostic(OasisPolicyEvaluationOutcome outcome, List<string> outcomeComponentStrings,
        IEnforcerLogger logger)
    {
        var message =
            $"Combining strategy '{DisplayName}' applied to outcomes '{string.Join(" ,", outcomeComponentStrings)}' resulted in {outcome}";
        logger.LogDiagnostic(message);
    }

    private IEnumerable<Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>>> FilterByOutcome(
        OasisPolicyEvaluationOutcome outcome, IEnumerable<OasisPolicyOutcomeAction> actions)
    {
        return actions
            .Where(a => a.MatchingOutcome == outcome)
            .Select(o => o.Action);
    }

    private async IAsyncEnumerable<OasisPolicyEvaluationOutcome> GetOutcomes(
        IAsyncEnumerable<OasisPolicyEvaluationResult> toCombine,
        List<OasisPolicyOutcomeAction> collatedObligations,
        List<OasisPolicyOutcomeAction> collatedAdvice,
        List<string> outcomeStrings)
    {
        await foreach (var result in toCombine.ConfigureAwait(false))
        {
            // Each child action is tagged with that child's outcome, so it survives only if the
            // child's outcome equals the combined one.
            collatedAdvice.AddRange(result.Advice.Select(r => new OasisPolicyOutcomeAction(result.Outcome, r)));
            collatedObligations.AddRange(
                result.Obligations.Select(r => new OasisPolicyOutcomeAction(result.Outcome, r)));
            outcomeStrings.Add(result.Outcome.ToString());

            // The yield comes after the actions are recorded, so a reducer that stops at this
            // outcome still keeps this child's actions.
            yield return result.Outcome;
        }
    }
}
