/*
 * Pairs an operator's function identifier with the type its result has after compilation.
 */
namespace Cydetra.Enforcer.Alfa;

internal class FunctionInfo
{
    public FunctionInfo(string functionId, Type returnType)
    {
        FunctionId = functionId;
        ReturnType = returnType;
    }

    public string FunctionId { get; }
    public Type ReturnType { get; }
}
