/*
 * Builds one source text from every embedded resource whose name ends in ".alfa" in a given
 * assembly. The resources are read in the order the assembly lists them, each followed by a
 * newline so the last line of one cannot run into the first line of the next.
 */
using System.Reflection;
using System.Text;

namespace Cydetra.Enforcer.Alfa;

internal class EmbeddedResourceInternalSourceProvider : IInternalSourceProvider
{
    private readonly Assembly assembly;

    public EmbeddedResourceInternalSourceProvider(Assembly assembly)
    {
        this.assembly = assembly ?? throw new ArgumentNullException(nameof(assembly));
    }

    public string GetSource()
    {
        StringBuilder sb = new StringBuilder();
        // With no matching resources the loop never runs and an empty string is returned.
        foreach (var fileName in assembly.GetManifestResourceNames().Where(m => m.EndsWith(".alfa")))
        {
            sb.Append(this.LoadDefinition(fileName));
            sb.Append("\n");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Shared instance that reads the resources of the assembly that contains AlfaCompiler.
    /// </summary>
    static public EmbeddedResourceInternalSourceProvider Default { get; } = new EmbeddedResourceInternalSourceProvider(typeof(AlfaCompiler).Assembly);

    private string LoadDefinition(string name)
    {
        // The name comes straight from GetManifestResourceNames, so a stream is expected to exist
        // for it.
        using var reader = new StreamReader(assembly.GetManifestResourceStream(name)!);
        return reader.ReadToEnd();
    }
}
