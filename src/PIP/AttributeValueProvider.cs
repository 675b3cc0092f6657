/*
 * Base class for providers that fetch a typed attribute value. GetValue checks for cancellation,
 * then checks that the attribute is not null and that its runtime type equals T. It passes
 * attributes in a category from SupportedCategories to the subclass's GetSupportedValue and
 * returns a cacheable empty result for any other category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PIP;

/// <summary>
/// Base class for an attribute value provider
/// </summary>
/// <remarks>
/// Only attributes in one of the supported categories are passed on
/// to the provider; any other attribute yields a cacheable empty result.
/// </remarks>
public abstract class AttributeValueProvider : IAttributeValueProvider
{
    /// <summary>
    /// Matched with the default string equality, which is ordinal and case-sensitive.
    /// </summary>
    protected abstract IEnumerable<string> SupportedCategories { get; }

    protected AttributeValueProvider()
    {
    }

    public virtual ValueTask<AttributeValueResult<T>> GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();

        if (attribute == null)
        {
            throw new ArgumentNullException(nameof(attribute));
        }

        // A mismatch is logged and then thrown, so no result is returned.
        if (attribute.RuntimeType != typeof(T))
        {
            evaluationLogger.LogError($"{GetType().Name}: Requested attribute {attribute} does not match type requested {typeof(T).Name}");
            throw new ArgumentException("Requested attribute does not match type requested", nameof(attribute));
        }

        return this.SupportedCategories.Contains(attribute.Category)
            ? GetSupportedValue<T>(attribute, attributeResolver, evaluationLogger, ct)
            : new ValueTask<AttributeValueResult<T>>(AttributeValueResult<T>.CacheableEmpty);
    }

    /// <summary>
    /// Called only after the category and type checks in GetValue have passed.
    /// </summary>
    protected abstract ValueTask<AttributeValueResult<T>> GetSupportedValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct);
}
