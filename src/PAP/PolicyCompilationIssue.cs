/*
 * Immutable record of one compilation problem: where it happened (source, line, column) and what
 * went wrong.
 */
namespace Cydetra.Enforcer.PAP;

public class PolicyCompilationIssue
{
    public PolicyCompilationIssue(string source, int line, int column, string message)
    {
        Source = source;
        Line = line;
        Column = column;
        Message = message;
    }

    public string Source { get; }
    public int Line { get; }
    public int Column { get; }
    public string Message { get; }

    public override string ToString()
    {
        // Renders as, for example, "a.alfa: Line (3), Column (7): message".
        return $"{Source}: Line ({Line}), Column ({Column}): {Message}";
    }
}
