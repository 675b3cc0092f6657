using System.Collections.Generic;
using System.Threading.Tasks;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PIP;

/// <summary>
///     Provides a means to retrieve all boxed, not coerced, collections of attribute values by their type, error behavior and request context.
/// </summary>
public interface IBulkAttributeValueProvider
{
    /// <summary>
    ///     Retrieves the attribute values for a policy attribute by its type, category and id.
    /// </summary>
    /// <param name="attributeResolver">
    ///     An the <see cref="IAttributeResolver"/> used to resolve dynamic attributes.
    /// </param>
    /// <param name="evaluationLogger">
    ///     The logger to emit policy evaluation logging information to.
    /// </param>
    /// <param name="ct">The cancellation token</param>
    /// <returns>An <see cref="IEnumerable{T}" /> containing all of the raw policy attribute information.</returns>
    ValueTask<IEnumerable<AttributeValuesItem>> GetAllAttributes(IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, System.Threading.CancellationToken ct);
}
