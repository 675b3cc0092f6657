using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP;

/// <summary>
///     Provides a means to retrieve a compiled authorization policy specified by name.
/// </summary>
internal interface IAuthorizationPolicyProvider
{
    /// <summary>
    ///     Asynchronously retrieves an authorization policy from the current authorization policy store.
    /// </summary>
    /// <param name="policyName">The name of the policy to load.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>An <see cref="AuthorizationPolicy" /> that represents the compiled policy.</returns>
    Task<AuthorizationPolicy> GetPolicy(string policyName, CancellationToken ct);
}
