/*
 * Per-evaluation state: the attribute resolver and logger used by policy elements, plus a
 * thread-safe cache of the results of named elements. CacheableEvaluable reads that cache through
 * TryGetCacheResult and fills it through CacheResult.
 */
using System.Collections.Concurrent;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class PolicyEvaluationContext
    {
        private readonly ConcurrentDictionary<string, object> resultCache;

        public PolicyEvaluationContext(
            IAttributeResolver attributeResolver, 
            IEnforcerLogger logger)
        {
            this.AttributeResolver = attributeResolver;
            this.Logger = logger;
            this.resultCache = new ConcurrentDictionary<string, object>();
        }

        private PolicyEvaluationContext(
            IAttributeResolver attributeResolver, 
            IEnforcerLogger logger, 
            ConcurrentDictionary<string, object> cache)
        {
            AttributeResolver = attributeResolver;
            Logger = logger;
            resultCache = cache;
        }

        public PolicyEvaluationContext WithDecoratedAttributeResolver(IAttributeResolver resolver)
        {
            // The new context shares this cache dictionary, so results cached through either
            // context are visible in both; only the resolver differs.
            return new PolicyEvaluationContext(resolver, Logger, this.resultCache);
        }

        /// <summary>
        /// This is the attribute resolver provided to the PolicyDocument. 
        /// May also be a caching attribute resolver 
        /// </summary>
        public IAttributeResolver AttributeResolver { get; }

        public IEnforcerLogger Logger { get; }

        public void CacheResult<TEvaluationResult>(CacheableEvaluable<TEvaluationResult> element, TEvaluationResult result)
        {
            // TryAdd keeps the first value stored for a name and discards any later result under
            // the same name; a null name makes it throw ArgumentNullException.
            resultCache.TryAdd(element.Name, result);
        }

        public bool TryGetCacheResult<TEvaluationResult>(CacheableEvaluable<TEvaluationResult> element, out TEvaluationResult result)
        {
            var success = resultCache.TryGetValue(element.Name, out var cachedValue);
            // The stored object is cast to the requested type, so this cast throws when elements
            // with different result types share a name.
            result = success ? (TEvaluationResult)cachedValue : default;

            return success;
        }
    }
}
