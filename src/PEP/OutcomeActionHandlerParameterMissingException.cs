using System.Text;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Thrown when a parameter is missing from the attributes collection for a <see cref="OutcomeActionHandler" />.
/// </summary>
public class OutcomeActionHandlerParameterMissingException : Exception
{
    /// <summary>
    /// The header has no trailing newline, so the first entry follows it on the same line, and each
    /// entry starts with a tab and ends with a newline. An empty array yields only the header.
    /// </summary>
    private static string FormatExceptionMessage(PolicyAttribute[] attributes)
    {
        var message = new StringBuilder();
        message.Append("An obligation handler required the following parameters but they were missing:");
        foreach (var attribute in attributes)
        {
            message.Append($"\tName:{attribute.Name} Category:{attribute.Category}{Environment.NewLine}");
        }

        return message.ToString();
    }

    /// <inheritdoc />
    public OutcomeActionHandlerParameterMissingException(string message) : base(message)
    {
    }
    
    /// <param name="missingParameters">The parameters that are required that were missing</param>
    public OutcomeActionHandlerParameterMissingException(PolicyAttribute[] missingParameters) : this(FormatExceptionMessage(missingParameters))
    {
    }
}
