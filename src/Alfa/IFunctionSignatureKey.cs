namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Dictionary key for the operand types of an operator, unary or binary.
/// </summary>
internal interface IFunctionSignatureKey
{
}
