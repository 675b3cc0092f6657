/*
 * Base for the per-operator type tables. ResolveFor looks a signature key up in the subclass's
 * dictionary and returns null when it is absent.
 */
namespace Cydetra.Enforcer.Alfa;

internal abstract class FunctionSignatureMap
{
    protected abstract Dictionary<IFunctionSignatureKey, FunctionInfo> FunctionMap { get; }

    public FunctionInfo? ResolveFor(IFunctionSignatureKey key)
    {
        if (!FunctionMap.TryGetValue(key, out var result))
        {
            return null;
        }

        return result;
    }
}
