using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
 using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PIP;

/// <summary>
///     Provides a means to retrieve a policy attribute value.
/// </summary>
public interface IAttributeValueProvider
{
    /// <summary>
    ///     Retrieves the attribute value for a policy attribute by its type, error behavior and request context.
    /// </summary>
    /// <param name="attribute">The <see cref="T:Cydetra.Enforcer.PolicyModels.PolicyAttribute"/> that describes the information needed in the operation.</param>
    /// <param name="attributeResolver">
    ///     An the <see cref="IAttributeResolver"/> used to resolve dynamic attributes.
    /// </param>
    /// <param name="evaluationLogger">
    ///     The logger to emit policy evaluation logging information to.
    /// </param>
    /// <param name="ct">A cancellation token.</param>
    /// <typeparam name="T">The type of attribute to retrieve.</typeparam>
    /// <returns>An <see cref="PDP.AttributeValueResult{T}" /> that encapsulates the non-coerced, raw attribute values.</returns>
    ValueTask<PDP.AttributeValueResult<T>> GetValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct);
}
