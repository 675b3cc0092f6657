using System;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Signals that an expression could not be compiled.
/// </summary>
public class AlfaCompilerExpressionException : AlfaCompilerException
{
    /// <summary>
    /// Initializes a new instance of the System.Exception class with a specified
    /// error message.
    /// </summary>
    /// <param name="message">
    /// The message that describes the error.
    /// </param>
    public AlfaCompilerExpressionException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the System.Exception class with a specified
    /// error message and a reference to the inner exception that is the cause of
    /// this exception.
    /// </summary>
    /// <param name="message">
    /// The error message that explains the reason for the exception.
    /// </param>
    /// <param name="innerException">
    /// The exception that is the cause of the current exception. If the innerException
    /// parameter is not a null reference, the current exception is raised in a catch
    /// block that handles the inner exception.
    /// </param>
    public AlfaCompilerExpressionException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
