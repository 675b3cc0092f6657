/*
 * Dictionary key for a one-operand operator signature such as a leading minus. It equals another
 * key only when that key is the same class with the same operand type.
 */
namespace Cydetra.Enforcer.Alfa;

internal class UnarySignatureKey : IFunctionSignatureKey, IEquatable<IFunctionSignatureKey>, IEquatable<UnarySignatureKey>
{
    public UnarySignatureKey(Type operand)
    {
        Operand = operand;
    }

    public Type Operand { get; }

    public bool Equals(IFunctionSignatureKey? other)
    {
        return Equals((object?)other);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // The exact-class check means a unary key never matches a BinarySignatureKey, even in a
        // table that holds both kinds.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((UnarySignatureKey)obj);
    }

    public bool Equals(UnarySignatureKey? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return Equals(Operand, other.Operand);
    }

    public override int GetHashCode()
    {
        return Operand.GetHashCode();
    }
}
