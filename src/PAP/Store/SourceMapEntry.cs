/*
 * Marks the 1-based line of a combined policy text at which a named source begins.
 */
namespace Cydetra.Enforcer.PAP.Store
{
    internal class SourceMapEntry
    {
        public SourceMapEntry(string source, int startingLineNumber)
        {
            Source = source;
            StartingLineNumber = startingLineNumber;
        }
        
        public string Source { get; }
        public int StartingLineNumber { get; }
    }
}
