/*
 * Decorates another function resolver: a successful binding is replaced by the static entry method
 * of a freshly emitted adapter proxy, so callers receive a function taking Task arguments instead
 * of plain values.
 */
using System;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

internal class PolicyFunctionAsyncResolver : IPolicyFunctionResolver
{
    private readonly IPolicyFunctionResolver policyFunctionResolver;
    private readonly IAsyncFunctionAdapterFactory asyncFunctionAdapterFactory;

    public PolicyFunctionAsyncResolver(IPolicyFunctionResolver policyFunctionResolver)
        : this(policyFunctionResolver, new DynamicAssemblyAsyncFunctionAdapterFactory())
    {
    }

    public PolicyFunctionAsyncResolver(IPolicyFunctionResolver policyFunctionResolver,
        IAsyncFunctionAdapterFactory asyncFunctionAdapterFactory)
    {
        this.policyFunctionResolver = policyFunctionResolver ?? throw new ArgumentNullException(nameof(policyFunctionResolver));
        this.asyncFunctionAdapterFactory = asyncFunctionAdapterFactory ?? throw new ArgumentNullException(nameof(asyncFunctionAdapterFactory));
    }

    public BindResult ResolveFunction(string functionName, FunctionSignature signature)
    {
        var functionResult = this.policyFunctionResolver.ResolveFunction(functionName, signature);
        if (!functionResult.Success)
        {
            // A failed binding is passed through unchanged, with its message, and no proxy type is
            // emitted.
            return functionResult;
        }

        // Each successful call emits a new proxy type; the same name is used to define and then
        // look up the entry method.
        var proxyType = this.asyncFunctionAdapterFactory.CreateAsynchronousFunctionProxy(functionResult.Method, "ExecuteFunction");
        return new BindResult(proxyType.GetMethod("ExecuteFunction"));
    }
}
