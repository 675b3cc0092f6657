/*
 * Compiler exception type; both constructors just pass their message and inner exception to
 * AlfaCompilerException.
 */
using System;

namespace Cydetra.Enforcer.Alfa;

[Serializable]
public class MissingAlfaErrorMessageException : AlfaCompilerException
{
    public MissingAlfaErrorMessageException(string message) : base(message)
    {
    }

    public MissingAlfaErrorMessageException(string message, Exception inner) : base(message, inner)
    {
    }
}
