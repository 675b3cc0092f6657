using System;
using System.Linq;

namespace Cydetra.Enforcer.PAP.Store
{
    internal class PolicyDocument : IPolicyDocument
    {
        public PolicyDocument(PolicyFormat format, string document, SourceMapEntry[] sourceMap)
        {
            if (format == PolicyFormat.None)
            {
                throw new ArgumentException("Invalid format", nameof(format));
            }

            if (sourceMap == null)
            {
                throw new ArgumentNullException(nameof(sourceMap));
            }

            Document = document ?? throw new ArgumentNullException(nameof(document));
            if (document == "" && sourceMap.Length != 0)
            {
                throw new ArgumentException("An empty document must have an empty source map");
            }
            if (document != "" && sourceMap.Length == 0)
            {
                throw new ArgumentException("An non empty document must have an non empty source map");
            }

            if (sourceMap.Length > 0)
            {
                // At least one entry must start at line 1, so every line from 1 upward falls under
                // some entry.
                if (sourceMap.All(sm => sm.StartingLineNumber != 1))
                {
                    throw new ArgumentException("Source map must have an entry that starts at line 1", nameof(sourceMap));
                }
            }
            // Sorted ascending so ResolveSource can scan from the end and stop at the last entry
            // starting at or before the line.
            SourceMap = sourceMap.OrderBy(sm => sm.StartingLineNumber).ToArray();
            Format = format;
        }

        public PolicyFormat Format { get; }
        public string Document { get; }
        public SourceMapEntry[] SourceMap { get;}
      
        public ResolvedSource ResolveSource(int lineNumber)
        {
            if (this.SourceMap.Length == 0)
            {
                throw new SourceResolutionException("Cannot resolve line number as source map is empty");
            }
            
            for (int i = this.SourceMap.Length - 1; i >= 0; --i)
            {
                var sourceMapEntry = SourceMap[i];

                if (sourceMapEntry.StartingLineNumber <= lineNumber)
                {
                    // Rebases to the entry's own numbering: an entry starting at 10 maps line 12
                    // to line 3 of its source.
                    int resolvedLineNumber = lineNumber - (sourceMapEntry.StartingLineNumber - 1);

                    return new ResolvedSource(sourceMapEntry.Source, resolvedLineNumber);
                }
            }


            // Reached only for line numbers below 1, since an entry at line 1 always exists; the
            // number is passed through unchanged.
            return new ResolvedSource(SourceMap[0].Source, lineNumber);
        }
    }
}
