using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PolicyModels;

/// <summary>
///     Provides a means to query an attribute input source at runtime for attribute values.
/// </summary>
public interface IAttributeResolver
{
    /// <summary>
    ///     Resolves attribute data from a source that provides attribute values to the resolver.
    /// </summary>
    /// <param name="attribute">The attribute to resolve.</param>
    /// <param name="ct">A cancellation token to cancel the operation/</param>
    /// <typeparam name="T">The expected type of the attribute.</typeparam>
    /// <returns>An enumerator with the dynamic values, which may be empty but not null.</returns>
    Task<IReadOnlyCollection<T>> Resolve<T>(PolicyAttribute attribute, System.Threading.CancellationToken ct);
}
