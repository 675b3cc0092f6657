/*
 * Registered as both the lexer listener (int symbol) and the parser listener (token symbol), it
 * reports every syntax error through the compiler services. FileName is read at each report, so
 * errors are tagged with whatever file is set at that moment.
 */
using Alfa.Parser;

using Antlr4.Runtime;

using Cydetra.Enforcer.PAP;

using System;
using System.IO;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Turns ANTLR syntax errors into compiler errors with friendly wording and a span over the
/// offending token; errors raised by the lexer are reported at the offending character.
/// </summary>
class AlfaSyntaxErrorListener : AlfaBaseListener, IAntlrErrorListener<IToken>, IAntlrErrorListener<int>
{
    private readonly IAuthorizationPolicyCompilerServices compilerServices;
    private readonly IFriendlyErrorMessageResolver friendlyErrorMessageResolver;

    public AlfaSyntaxErrorListener(
        IAuthorizationPolicyCompilerServices compilerServices,
        IFriendlyErrorMessageResolver friendlyErrorMessageResolver)
    {
        this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
        this.friendlyErrorMessageResolver = friendlyErrorMessageResolver ?? throw new ArgumentNullException(nameof(friendlyErrorMessageResolver));
    }

    public string FileName { get; set; }

    public void SyntaxError(TextWriter output, IRecognizer recognizer, int offendingSymbol,
        int line, int charPositionInLine, string msg, RecognitionException e)
        => _ = compilerServices.AddError(FileName, new SourcePosition(line, charPositionInLine), new SourcePosition(line, charPositionInLine + 1), $"Syntax error: {msg}");

    public void SyntaxError(TextWriter output, IRecognizer recognizer, IToken offendingSymbol,
        int line, int charPositionInLine, string msg, RecognitionException e)
    {
        AlfaParser? parser = recognizer as AlfaParser;

        // Errors from a recognizer other than AlfaParser are dropped by this overload.
        if (parser is not null)
        {
            ParserRuleContext ctx = parser.Context;

            string normalizeErrorMessage(ParserRuleContext context, string msg)
            {
                if (friendlyErrorMessageResolver.TryResolveErrorMessage(context, msg, out string friendlyMsg))
                    return friendlyMsg;
                return msg;
            }

            // Without a friendly name, the grammar's raw rule name for the current context is
            // used.
            if (!friendlyErrorMessageResolver.TryResolveRuleName(ctx, out string ruleName))
                ruleName = AlfaParser.ruleNames[ctx.RuleIndex];

            msg = normalizeErrorMessage(ctx, msg);

            string fullMessage = $"Syntax error in {ruleName}: {msg}";

            // The width is the offending token's text length, at least 1: token "policy" at column
            // 4 spans columns 4 to 10, while a missing token or empty text gives width 1.
            int offendingSymbolLength = offendingSymbol?.Text.Length ?? 1;
            offendingSymbolLength = offendingSymbolLength < 1 ? 1 : offendingSymbolLength;

            SourcePosition startLocation = new SourcePosition(line, charPositionInLine);
            SourcePosition endLocation = new SourcePosition(line, charPositionInLine + offendingSymbolLength);

            _ = compilerServices.AddError(FileName, startLocation, endLocation, fullMessage);
        }
    }
}
