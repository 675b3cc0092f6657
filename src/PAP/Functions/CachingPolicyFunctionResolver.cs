using System;
using System.Collections.Concurrent;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

/// <summary>
/// Strategy that wraps a source <see cref="IPolicyFunctionResolver"/> and delegates to it
/// while caching the results for future usage.
/// </summary>
internal class CachingPolicyFunctionResolver : IPolicyFunctionResolver
{
    /// <summary>
    /// Keyed on name and signature, so overloads resolved for different signatures are cached
    /// separately. Failed results are cached too.
    /// </summary>
    private ConcurrentDictionary<(string, FunctionSignature), BindResult> cache = new ConcurrentDictionary<(string, FunctionSignature), BindResult>();
        
    private readonly IPolicyFunctionResolver source;

    public CachingPolicyFunctionResolver(IPolicyFunctionResolver source)
    {
        this.source = source ?? throw new ArgumentNullException(nameof(source));
    }

    public BindResult ResolveFunction(string functionName, FunctionSignature signature)
    {
        var key = (functionName, signature);
        // Under contention the factory may run more than once for a key, but only one result is
        // kept.
        return cache.GetOrAdd(key, key =>
        {
            return source.ResolveFunction(key.Item1, key.Item2);
        });
    }
}
