using System.Threading.Tasks;

namespace Cydetra.Enforcer.PAP;

/// <summary>
///     Defines the contract used to compile a policy document into an executable format.
/// </summary>
internal interface IAuthorizationPolicyCompiler
{
    /// <summary>
    ///     Asynchronously compiles an authorization policy into an executable form.
    /// </summary>
    /// <param name="compilationRequest">The policy compilation request.</param>
    /// <param name="compilerServices">The compiler services used during the compilation process.</param>
    /// <returns>A <see cref="PolicyCompilationResult" /> that represents the result of the compilation.</returns>
    Task<PolicyCompilationResult> Compile(PolicyCompilationRequest compilationRequest,
        IAuthorizationPolicyCompilerServices compilerServices);

    /// <summary>
    ///     Asynchronously compiles an authorization policy into an executable form.
    /// </summary>
    /// <param name="compilationRequest">The policy compilation request.</param>
    /// <param name="compilerServices">The compiler services used during the compilation process.</param>
    /// <param name="ct">A cancellation token to halt operation.</param>
    /// <returns>A <see cref="PolicyCompilationResult" /> that represents the result of the compilation.</returns>
    Task<PolicyCompilationResult> Compile(PolicyCompilationRequest compilationRequest,
        IAuthorizationPolicyCompilerServices compilerServices, System.Threading.CancellationToken ct);
}
