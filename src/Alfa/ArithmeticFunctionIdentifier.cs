/*
 * Resolves an arithmetic operator, given as an AlfaParser token constant, together with one or two
 * operand types, to the function identifier and result type the operation compiles to. The public
 * overloads wrap the types in a UnarySignatureKey or BinarySignatureKey. Each private helper then
 * looks up the operator's FunctionSignatureMap and reads one field of the matched FunctionInfo. An
 * unknown operator or an unlisted type combination gives null rather than an exception. For
 * example, FindReturnType(typeof(Date), typeof(Date), AlfaParser.OP_MINUS) returns
 * typeof(TimeSpan).
 */
using Alfa.Parser;

namespace Cydetra.Enforcer.Alfa;

internal class ArithmeticFunctionIdentifier
{
    /// <summary>
    /// Static, so the four tables are built once and shared by every instance. Only plus, minus,
    /// times and divide are keyed, so any other token reaches the null branch.
    /// </summary>
    private static readonly Dictionary<int, FunctionSignatureMap> operatorFunctions = new Dictionary<int, FunctionSignatureMap>
                                                                                      {
                                                        {
                                                            AlfaParser.OP_PLUS,
                                                            new AdditionFunctions()
                                                        },
                                                        {
                                                            AlfaParser.OP_MINUS,
                                                            new SubtractionFunctions()
                                                        },
                                                        {
                                                            AlfaParser.OP_TIMES,
                                                            new MultiplicationFunctions()
                                                        },
                                                        {
                                                            AlfaParser.OP_DIV,
                                                            new DivisionFunctions()
                                                        }
                                                    };

    /// <summary>
    /// The unary form handles a leading sign. Only the plus and minus tables hold unary keys, so
    /// under OP_TIMES or OP_DIV this returns null for every type.
    /// </summary>
    public Type? FindReturnType(Type unaryArgument, int opType)
    {
        var signatureKey = new UnarySignatureKey(unaryArgument);
        return FindReturnType(opType, signatureKey);
    }

    /// <summary>
    /// Operand order is kept: (TimeSpan, double) and (double, TimeSpan) are separate keys, and
    /// under OP_DIV only the first resolves.
    /// </summary>
    public Type? FindReturnType(Type lhs, Type rhs, int opType)
    {
        var signatureKey = new BinarySignatureKey(lhs, rhs);
        return FindReturnType(opType, signatureKey);
    }

    private static Type? FindReturnType(int opType, IFunctionSignatureKey signatureKey)
    {
        if (!operatorFunctions.TryGetValue(opType, out var map))
        {
            return null;
        }

        var functionInfo = map.ResolveFor(signatureKey);
        return functionInfo?.ReturnType;
    }

    public string? FindFunctionId(Type unaryArgument, int opType)
    {
        var signatureKey = new UnarySignatureKey(unaryArgument);
        return FindFunctionId(opType, signatureKey);
    }

    public string? FindFunctionId(Type lhs, Type rhs, int opType)
    {
        var signatureKey = new BinarySignatureKey(lhs, rhs);
        return FindFunctionId(opType, signatureKey);
    }

    private static string? FindFunctionId(int opType, IFunctionSignatureKey signatureKey)
    {
        if (!operatorFunctions.TryGetValue(opType, out var map))
        {
            return null;
        }

        var functionInfo = map.ResolveFor(signatureKey);
        return functionInfo?.FunctionId;
    }
}
