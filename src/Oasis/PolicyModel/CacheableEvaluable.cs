/*
 * Base for policy elements whose result can be memoised in a PolicyEvaluationContext under the
 * element's name. Evaluate looks in the context first when the element is named; otherwise it
 * always calls EvaluateOnCacheMiss, which subclasses implement.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// An element that can be cached by the provided context.
    /// </summary>
    /// <typeparam name="TEvaluationResult"></typeparam>
    internal abstract class CacheableEvaluable<TEvaluationResult> : IOasisEvaluable<TEvaluationResult>
    {
        protected CacheableEvaluable(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool HasName => !string.IsNullOrWhiteSpace(Name);

        public virtual async Task<TEvaluationResult> Evaluate(
            PolicyEvaluationContext context, CancellationToken ct)
        {
            // A null, empty or whitespace name skips the cache. The context keys entries by name
            // alone, so elements that share a name share one cached result.
            if (HasName)
            {
                if (!context.TryGetCacheResult(this, out var cachedResult))
                {
                    cachedResult = await EvaluateOnCacheMiss(context, ct).ConfigureAwait(false);
                    context.CacheResult(this, cachedResult);
                }

                return cachedResult;
            }

            return await EvaluateOnCacheMiss(context, ct).ConfigureAwait(false);
        }

        protected abstract Task<TEvaluationResult> EvaluateOnCacheMiss(
            PolicyEvaluationContext context, CancellationToken ct);
    }
}
