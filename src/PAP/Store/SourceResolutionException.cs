/*
 * Exception for failures while resolving policy sources, with the usual empty, message and
 * message-plus-inner constructors.
 */
namespace Cydetra.Enforcer.PAP.Store;

public class SourceResolutionException : Exception
{
    public SourceResolutionException()
    {
    }

    public SourceResolutionException(string message) : base(message)
    {
    }

    public SourceResolutionException(string message, Exception inner) : base(message, inner)
    {
    }
}
