/*
 * Marks a static method as a policy function; AllowMultiple lets one method register several
 * names.
 */
using System;

namespace Cydetra.Enforcer.PAP.Functions;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class PolicyFunctionAttribute : Attribute
{
    public string FunctionName { get; }

    public PolicyFunctionAttribute(string functionName)
    {
        FunctionName = functionName;
    }
}
