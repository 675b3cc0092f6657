using System.Collections.Generic;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

/// <summary>
/// A declared function as the element lookups return it: its id and the overload that fits a call.
/// </summary>
internal interface IFunctionSymbol : ISymbolDeclaration
{
    string Id { get; }

    bool TryFindSignature(FunctionArgument[] args, out FunctionSignature signature);
}
