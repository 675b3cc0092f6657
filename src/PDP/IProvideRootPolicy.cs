using System.Threading.Tasks;

namespace Cydetra.Enforcer.PDP;

/// <summary>
///   Provides a means to access a reference to the "root" or main policy.
/// </summary>
public interface IProvideRootPolicy
{
    /// <summary>
    ///   Retrieves the name of the "root" or main policy.
    /// </summary>
    /// <returns>A string containing the name of the root policy.</returns>
    Task<string> GetRootPolicyName();
}
