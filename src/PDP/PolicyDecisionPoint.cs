using Microsoft.Extensions.Options;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PDP;
/// <summary>
/// Base for decision points: owns the provider chain built from registered attribute providers and
/// hands each evaluation its own caching resolver.
/// </summary>
public abstract class PolicyDecisionPoint : IPolicyDecisionPoint
{
    /// <summary>
    /// Scope key that tags every log line of one attribute resolution with a fresh Guid, so nested
    /// resolutions can be told apart.
    /// </summary>
    public const string ResolutionCorrelationPropertyName = "Enforcer.PDP.AttributeResolution.CorrelationId";

    private readonly IChainOfResponsibilityElement pipChainOfResponsibility;
    private readonly EnforcerOptions options;

    public abstract Task PreLoadPolicies();

    public Task<PolicyEvaluationResult> EvaluatePolicy(IAttributeValueProvider requestContext, IEnforcerLogger evaluationLogger)
        => EvaluatePolicy(requestContext, evaluationLogger, CancellationToken.None);

    public abstract Task<PolicyEvaluationResult> EvaluatePolicy(IAttributeValueProvider requestContext, IEnforcerLogger evaluationLogger, CancellationToken ct);

    protected PolicyDecisionPoint(IEnumerable<IAttributeValueProvider> attributeProviders, IOptions<EnforcerOptions> options)
    {
        if (options == null)
        {
            throw new ArgumentNullException(nameof(options));
        }

        if (attributeProviders == null)
        {
            throw new ArgumentNullException(nameof(attributeProviders));
        }

        this.options = options.Value;

        // Each provider wraps the chain built so far, so the last registered provider ends up at
        // the head and the first at the tail.
        foreach (var provider in attributeProviders)
        {
            this.pipChainOfResponsibility = new ChainOfResponsibilityElement(
                provider,
                this.pipChainOfResponsibility,
                options.Value.PolicyInformationPointFailureBehavior,
                options.Value.DiagnosticAttributeSensitivityLoggingLevel);
        }

        // With no registered providers the loop never runs, so an always-empty element stands in
        // and the chain is never null.
        if (this.pipChainOfResponsibility == null)
        {
            this.pipChainOfResponsibility = new ChainOfResponsibilityElement(NullAttributeValueProvider.Instance, null, options.Value.PolicyInformationPointFailureBehavior, options.Value.DiagnosticAttributeSensitivityLoggingLevel);
        }
    }

    protected IAttributeResolver CreateAttributeResolver(IAttributeValueProvider? requestContext, IEnforcerLogger evaluationLogger)
    {
        IChainOfResponsibilityElement chainOfResponsibilityToUse;
        // The request context becomes the head of the chain, so it is asked first, and its values
        // end up last in the merged result.
        if (requestContext != null)
        {
            chainOfResponsibilityToUse = new ChainOfResponsibilityElement(
                requestContext,
                this.pipChainOfResponsibility,
                this.options.PolicyInformationPointFailureBehavior,
                options.DiagnosticAttributeSensitivityLoggingLevel);
        }
        else
        {
            chainOfResponsibilityToUse = this.pipChainOfResponsibility;
        }

        // A new proxy per call keeps cached values from leaking between evaluations that share
        // this decision point.
        var cachingProxy = new ChainOfResponsibilityElementCachingProxy(chainOfResponsibilityToUse);
        cachingProxy.InitializeEvaluation();

        return new ChainOfResponsibilityToAttributeResolverAdapter(cachingProxy, evaluationLogger);
    }

    // Wrapper around a chain of responsibility that provides a per-evaluation cache.
    // resolved values will be cached until the InitializeEvaluation method is called. The recommended way to use this
    // is to call InitializeEvaluation before starting the first evaluation and continue to use the same instance for multiple
    // evaluations. Caching should be thread safe and allow multiple simultaneous use by different evaluations
    private class ChainOfResponsibilityElementCachingProxy : IChainOfResponsibilityElement
    {
        private readonly IChainOfResponsibilityElement toProxy;

        // The cache should not be static, but a new creation per evaluation. But the cache can be reset to clear the cache so can be reused
        // between evaluations
        // Using a Lazy<Task<T>> because we don't want separate concurrent requests to trigger a second resolve while the first is in progress
        // Synchronous methods cannot wait on tasks, so recursion detection will only trigger if attributes that need resolution are fetched
        // synchronously
        private readonly ConcurrentDictionary<PolicyAttribute, Lazy<Task<AttributeValueResult>>> cache = new();

        public ChainOfResponsibilityElementCachingProxy(IChainOfResponsibilityElement toProxy)
        {
            this.toProxy = toProxy;
        }

        public void InitializeEvaluation()
        {
            this.cache.Clear();
        }

        public async ValueTask<AttributeValueResult<T>> GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger logger, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // The Lazy is created on every call but only the one that wins GetOrAdd is ever run,
            // so concurrent requests for one attribute share a single resolution.
            var newLazyValue = new Lazy<Task<AttributeValueResult>>(
                async () => 
                    await this.toProxy.GetValue<T>(attribute, attributeResolver, logger, ct)
                        .ConfigureAwait(false));
            var valueForAttribute = this.cache.GetOrAdd(attribute, newLazyValue);
            try
            {
                // If resolving this attribute asks for the same attribute again, the Lazy is
                // re-entered during its own creation and throws InvalidOperationException; the
                // filter below turns only that case into a cycle error.
                var current = await valueForAttribute.Value.ConfigureAwait(false);
                // The cache is keyed by attribute only, so this cast assumes every request for one
                // attribute uses the same T.
                return (AttributeValueResult<T>)current;

            } catch (InvalidOperationException lazyException) when (lazyException.TargetSite?.DeclaringType?.IsGenericType == true
                                                                    && lazyException.TargetSite.DeclaringType.GetGenericTypeDefinition() == typeof(Lazy<>))
            {
                throw new AttributeResolveRecursionDetectedException("", attribute);
            }
        }
    }

    // Sits between the policy logic and a PIP chain of responsibility. Takes care of low level things like error handling,
    // logging of results and stops policies from calling the chain of responsibility directly 
    private class ChainOfResponsibilityToAttributeResolverAdapter : IAttributeResolver
    {
        private readonly IChainOfResponsibilityElement chainOfResponsibility;
        private readonly IEnforcerLogger evaluationLogger;

        public ChainOfResponsibilityToAttributeResolverAdapter(
            IChainOfResponsibilityElement chainOfResponsibility,
            IEnforcerLogger evaluationLogger)
        {
            this.chainOfResponsibility = chainOfResponsibility;
            this.evaluationLogger = evaluationLogger;
        }

        public async Task<IReadOnlyCollection<T>> Resolve<T>(PolicyAttribute attribute, CancellationToken ct)
        {
            // The scope is disposed in finally so it closes even when resolution throws or is
            // cancelled.
            var correlationScope = this.evaluationLogger.BeginScope(
                new Dictionary<string, Guid> { { ResolutionCorrelationPropertyName, Guid.NewGuid() } });
            try
            {
                ct.ThrowIfCancellationRequested();
                var attributeValueResult =
                    await this.chainOfResponsibility.GetValue<T>(attribute, this, this.evaluationLogger, ct)
                        .ConfigureAwait(false);


                // Callers always get a collection, never null, when the chain has no values.
                return attributeValueResult.HasValues ? attributeValueResult.Values : Array.Empty<T>();
            }
            catch (AttributeResolveRecursionDetectedException cycleDetectedException)
            {
                // The message says an empty result is returned, but the exception is rethrown to
                // the caller.
                this.evaluationLogger.LogWarning(
                    $"Cycle detected when attempting to resolve attribute {cycleDetectedException.Attribute}. Returning empty result");
                throw;
            }
            catch (OperationCanceledException)
            {
                this.evaluationLogger.LogWarning(
                    $"Evaluation cancelled when attempting to resolve attribute {attribute}.");
                throw;
            }
            finally
            {
                correlationScope?.Dispose();
            }
        }
    }

    // Instance of IAttributeValueProvider which always returns empty.
    // Used when no chain of responsibility is provided. Avoids the need for always handling
    // null cases
    private class NullAttributeValueProvider : IAttributeValueProvider, IBulkAttributeValueProvider
    {
        private NullAttributeValueProvider()
        {

        }

        public static readonly NullAttributeValueProvider Instance = new NullAttributeValueProvider();

        public ValueTask<AttributeValueResult<T>> GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
        {
            return ValueTask.FromResult(AttributeValueResult<T>.CacheableEmpty);
        }

        public ValueTask<IEnumerable<AttributeValuesItem>> GetAllAttributes(IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
        {
            return ValueTask.FromResult<IEnumerable<AttributeValuesItem>>(Array.Empty<AttributeValuesItem>());
        }
    }

    private interface IChainOfResponsibilityElement
    {
        public void InitializeEvaluation();
        /// <summary>
        /// Every element must return the values for an attribute merged from itself and all
        /// elements after it.
        /// </summary>
        ValueTask<AttributeValueResult<T>>
            GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger logger, CancellationToken ct);
    }

    private class ChainOfResponsibilityElement : IChainOfResponsibilityElement
    {
        private readonly IAttributeValueProvider valueProvider;
        private readonly IChainOfResponsibilityElement? next;
        private readonly PolicyInformationPointFailureBehavior failureBehavior;
        private readonly PolicyAttributeSensitivity loggingSensitivity;

        public ChainOfResponsibilityElement(IAttributeValueProvider valueProvider, IChainOfResponsibilityElement? next, PolicyInformationPointFailureBehavior failureBehavior, PolicyAttributeSensitivity loggingSensitivity)
        {
            this.valueProvider = valueProvider ?? throw new ArgumentNullException(nameof(valueProvider));
            this.next = next;
            this.failureBehavior = failureBehavior;
            this.loggingSensitivity = loggingSensitivity;
        }

        public void InitializeEvaluation()
        {
            // Nothing to do
        }

        public async ValueTask<AttributeValueResult<T>> GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger logger, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            var result = await GetResultFromAttributeProvider<T>(attribute, attributeResolver, logger, ct)
                .ConfigureAwait(false);
            // Values from later elements come first, then this element's; the result carries the
            // most sensitive level of the elements that gave values.
            if (next != null)
            {
                var fromNext = await this.next.GetValue<T>(attribute, attributeResolver, logger, ct).ConfigureAwait(false);
                if (fromNext.HasValues)
                {
                    IEnumerable<T> values = fromNext.Values;
                    if (result.HasValues)
                    {
                        values = values.Concat(result.Values);
                    }

                    // Materialised so the lazy Concat is not re-enumerated by logging and by every
                    // consumer.
                    result = new AttributeValueResult<T>(values.ToArray(), result.HasValues && result.Sensitivity < fromNext.Sensitivity ? result.Sensitivity : fromNext.Sensitivity); 
                }
            }
            LogAttributeResolutionDiagnostic(attribute, result, logger);
            return result;
        }

        private void LogAttributeResolutionDiagnostic<T>(PolicyAttribute attribute, AttributeValueResult<T> result, IEnforcerLogger logger)
        {
            var message = $"Attribute: {attribute} provided values {GetValueMessageToLog(result)}";
            logger.LogDiagnostic(message);
        }

        private string GetValueMessageToLog<T>(AttributeValueResult<T> result)
        {
            if (!result.HasValues)
            {
                return "(none)";
            }

            // Values are only written to the diagnostic log when they are no more sensitive than
            // the configured level (PII is the most sensitive).
            if (result.Sensitivity>=this.loggingSensitivity)
            {
                return string.Join(",", result.Values);
            }

            return "<value sensitive>";
        }

        private async ValueTask<AttributeValueResult<T>> GetResultFromAttributeProvider<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger logger, CancellationToken ct)
        {
            try
            {
                return await this.valueProvider.GetValue<T>(attribute, attributeResolver, logger, ct).ConfigureAwait(false);
            }
            catch (AttributeResolveRecursionDetectedException)
            {
                // This is a specific exception used internally. The only time we would *not* want to rethrow it is when
                // testing attribute providers individually when they have no knowledge of the recursion detection mechanism
                // e.g. time release provider
                throw;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.LogError($"{valueProvider.GetType()} failed when attribute {attribute.Name} requested", ex);
                if (this.failureBehavior == PolicyInformationPointFailureBehavior.FailFast)
                {
                    throw new AttributeProviderException(this.valueProvider.GetType(), attribute.Name, ex);
                }
                return AttributeValueResult<T>.NonCacheableEmpty;
            }
        }
    }
}
