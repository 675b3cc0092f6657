using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.Alfa;

internal class BinaryFunctionInfo
{
    public BinaryFunctionInfo(string functionId, Type returnType)
    {
        FunctionId = functionId;
        ReturnType = returnType;
    }

    public string FunctionId { get; }
    public Type ReturnType { get; }
}

internal abstract class BinaryFunctionMap
{
    /// <summary>
    /// Subclasses supply the table; lookups match keys by BinarySignatureKey's own equality and
    /// hashing.
    /// </summary>
    protected abstract Dictionary<BinarySignatureKey, BinaryFunctionInfo> FunctionMap { get; }

    public BinaryFunctionInfo ResolveFor(BinarySignatureKey key)
    {
        // An unknown signature yields null instead of throwing, so callers must check for null.
        return FunctionMap.TryGetValue(key, out var info) ? info : null;
    }
}
