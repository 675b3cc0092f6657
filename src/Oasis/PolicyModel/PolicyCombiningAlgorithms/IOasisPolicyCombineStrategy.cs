/*
 * Strategy that asynchronously combines a stream of child evaluation results into a single result.
 * Obligations, advice and a logger are passed in with the stream, and DisplayName labels the
 * algorithm.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

internal interface IOasisPolicyCombineStrategy
{
    string DisplayName { get; }

    Task<OasisPolicyEvaluationResult> Combine(
        IAsyncEnumerable<OasisPolicyEvaluationResult> toCombine,
        IEnumerable<OasisPolicyOutcomeAction> obligations,
        IEnumerable<OasisPolicyOutcomeAction> advice,
        IEnforcerLogger logger);
}
