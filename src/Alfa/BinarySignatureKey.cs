/*
 * Dictionary key for a two-operand operator signature. It equals another key only when that key is
 * the same class and both operand types match in position.
 */
namespace Cydetra.Enforcer.Alfa;

internal class BinarySignatureKey : IFunctionSignatureKey, IEquatable<IFunctionSignatureKey>, IEquatable<BinarySignatureKey>
{
    public BinarySignatureKey(Type lhs, Type rhs)
    {
        Lhs = lhs;
        Rhs = rhs;
    }

    public Type Lhs { get; }
    public Type Rhs { get; }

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

        // The exact-class check keeps a binary key from ever matching a unary key or an instance
        // of a subclass.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((BinarySignatureKey)obj);
    }

    public bool Equals(BinarySignatureKey? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return Equals(Lhs, other.Lhs) && Equals(Rhs, other.Rhs);
    }

    public override int GetHashCode()
    {
        // Hashes the ordered pair, consistent with Equals, so swapping Lhs and Rhs gives a
        // different key.
        return (Lhs, Rhs).GetHashCode();
    }
}
