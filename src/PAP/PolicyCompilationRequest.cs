/*
 * Bundles the source files to compile with the compiler options to use.
 */
using Cydetra.Enforcer.Alfa;

namespace Cydetra.Enforcer.PAP;

internal class PolicyCompilationRequest
{
    public PolicyCompilationRequest(IReadOnlyCollection<CompilationFile> sourceFiles, ICompilerOptions config)
    {
        SourceFiles = sourceFiles;
        // A null options argument falls back to the default ALFA compiler options.
        Configuration = config ?? AlfaCompilerOptions.Default;
    }
    public IReadOnlyCollection<CompilationFile> SourceFiles { get; }
    public ICompilerOptions Configuration { get; }
}
