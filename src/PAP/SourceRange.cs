namespace Cydetra.Enforcer.PAP;

/// <summary>
/// The span of policy source from Start to End.
/// </summary>
internal readonly record struct SourceRange(SourcePosition Start, SourcePosition End)
{
    public static readonly SourceRange Zero = new(SourcePosition.Zero, SourcePosition.Zero);
}
