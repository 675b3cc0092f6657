/*
 * Builds a proxy System.Type for a target method, naming its static invocation method.
 */
using System.Reflection;

namespace Cydetra.Enforcer.PAP.Functions;

internal interface IAsyncFunctionAdapterFactory
{
    System.Type CreateAsynchronousFunctionProxy(MethodInfo target, string staticInvocationMethodName);
}
