using System.Threading.Tasks;

namespace Cydetra.Enforcer.PAP;

/// <summary>
///      Defines the context in which the compiler is working, and the services that are available
///      to the compiler. 
///      The compiler queries this to determine the context and configuration of the policy being compiled.
///      For example, the <see cref="BindFunction(string, PolicyModels.FunctionSignature)"/> function is used by the compiler to bind function references
///     to their eventual PIP implementations.
/// </summary>
internal interface IAuthorizationPolicyCompilerServices
{
    /// <summary>
    ///    Reports an error encountered during compilation.
    /// </summary>
    /// <param name="sourceFile">The source file.</param>
    /// <param name="startLocation">The source position of the error.</param>
    /// <param name="endLocation">The end position of the error.</param>
    /// <param name="reason">The reason why this is an error.</param>
    Task AddError(string sourceFile, SourcePosition startLocation, SourcePosition endLocation, string reason);

    /// <summary>
    ///    Reports a warning encountered during compilation.
    /// </summary>
    /// <param name="sourceUri">The source file URI.</param>
    /// <param name="startLocation">The source position of the warning.</param>
    /// <param name="endLocation">The end position of the warning.</param>
    /// <param name="reason">The reason why this is a warning.</param>
    Task AddWarning(string sourceUri, SourcePosition startLocation, SourcePosition endLocation, string reason);

    /// <summary>
    ///     Binds a function to its corresponding implementation.
    /// </summary>
    /// <param name="identifier">A unique identifier for the function.</param>
    /// <param name="signature">The function signature.</param>
    /// <returns>The result of the bind operation.</returns>
    BindResult BindFunction(string identifier, PolicyModels.FunctionSignature signature);
}
