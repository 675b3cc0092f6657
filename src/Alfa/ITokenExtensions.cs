/*
 * Converts an ANTLR token into start and end SourcePositions. The end column is the start column
 * plus the token text's length; for example, "abc" at column 4 ends at column 7.
 */
using Antlr4.Runtime;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa;

internal static class ITokenExtensions
{
    internal static SourcePosition StartPosition(this IToken token) => new(token.Line, token.Column);

    internal static SourcePosition EndPosition(this IToken token) => new(token.Line, token.Column + token.Length());

    /// <summary>
    /// Counts the characters of the token's text, so the span reflects what was matched.
    /// </summary>
    internal static int Length(this IToken token) => token.Text.Length;
}
