/*
 * Identified lookup that finds a function signature matching an argument array.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

internal interface IFunctionSignatureLookup
{
    string Id { get; }
    bool TryFindSignature(FunctionArgument[] arguments, out FunctionSignature signature);
}
