namespace Cydetra.Enforcer.PAP;

/// <summary>
/// A line and column in a policy source; positions with the same line and column are equal.
/// </summary>
internal readonly record struct SourcePosition(int Line, int Column)
{
    public static readonly SourcePosition Zero = new(0, 0);
}
