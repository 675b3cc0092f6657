/*
 * Holds either a bound method or an error message, and Success is true exactly when Method is
 * non-null, which the attributes pass on to nullable analysis.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Cydetra.Enforcer.PAP;
public struct BindResult
{
    public BindResult(MethodInfo method)
    {
        Method = method;
        ErrorMessage = null;
    }

    public BindResult(string errorMessage)
    {
        Method = null;
        ErrorMessage = errorMessage;
    }

    [MemberNotNullWhen(true, nameof(Method))]
    [MemberNotNullWhen(false, nameof(ErrorMessage))]
    public bool Success => Method != null;

    public MethodInfo? Method { get; }
    public string? ErrorMessage { get; }
}
