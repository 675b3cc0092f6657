using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

/// <summary>
/// Finds the implementation that matches a policy function's name and signature.
/// </summary>
internal interface IPolicyFunctionResolver
{
    /// <summary>
    ///  Attempts to resolve a function by its name and return the resulting bind outcome.
    /// </summary>
    /// <param name="functionName">The function name of interest.</param>
    /// <param name="signature">The signature of the function to bind against.</param>
    /// <returns>
    ///  A <see cref="BindResult"/> that describes the outcome of function to bind to.
    /// </returns>
    BindResult ResolveFunction(string functionName, FunctionSignature signature);
}
