/*
 * Defines a stored policy document with a format and text that can map a line of that text back to
 * a source and a line within it.
 */
using Cydetra.Enforcer.PAP.Store;

namespace Cydetra.Enforcer.PAP
{
    public interface IPolicyDocument
    {
        PolicyFormat Format { get; }
        string Document { get; }
        
        ResolvedSource ResolveSource(int lineNumber);
    }
}

namespace Cydetra.Enforcer.PAP.Store
{
    public class ResolvedSource
    {  
        public ResolvedSource(string source, int lineNumber)
        {
            Source = source;
            LineNumber = lineNumber;
        }

        public int LineNumber { get; }
        public string Source { get; }
    }
}
