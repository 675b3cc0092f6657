/*
 * Serves policy files and the configuration file from manifest resources embedded in one assembly
 * under a dotted root name. The constructor validates the root and options and normalises the
 * extension; GetFiles then reads each matching resource as text and yields it tagged as a policy
 * file or configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cydetra.Enforcer.PAP.Store.FileSystem;

internal class ResourceFileSystem : IFileSystem
{
    private readonly System.Reflection.Assembly resourceAssembly;
    private readonly string resourceRoot;
    private readonly string resourceExtension;
    private readonly string alfaConfigFile;

    public event EventHandler FileSystemChanged = (a, e) => { };

    public ResourceFileSystem(System.Reflection.Assembly resourceAssembly, string resourceRoot, Microsoft.Extensions.Options.IOptions<FileSystemOptions> options)
    {
        var fsOptions = options.Value;

        this.resourceAssembly = resourceAssembly ?? throw new ArgumentNullException(nameof(resourceAssembly));
        // All(char.IsWhiteSpace) is true for an empty string, so empty and blank roots are both
        // rejected.
        if (resourceRoot == null || resourceRoot.All(char.IsWhiteSpace))
        {
            throw new ArgumentException("You must supply a valid resource root", nameof(resourceRoot));
        }
        if (string.IsNullOrWhiteSpace(fsOptions.PolicyFileExtension))
        {
            throw new ArgumentException("You must supply a valid resource extension", nameof(fsOptions.PolicyFileExtension));
        }
        if (string.IsNullOrWhiteSpace(fsOptions.ConfigFileName))
        {
            throw new ArgumentException("You must supply a valid alfa config file name", nameof(fsOptions.ConfigFileName));
        }

        this.resourceRoot = resourceRoot;
        alfaConfigFile = fsOptions.ConfigFileName;
        // Both "pol" and ".pol" become ".pol", so the EndsWith test only matches after a dot.
        resourceExtension = fsOptions.PolicyFileExtension.StartsWith(".") ? fsOptions.PolicyFileExtension : "." + fsOptions.PolicyFileExtension;
    }

    public void Dispose()
    {
    }

    public async IAsyncEnumerable<PolicyFile> GetFiles()
    {
        // Resources are read one at a time as the caller enumerates, and each stream is disposed
        // before the next one is opened.
        var resourceNames = resourceAssembly.GetManifestResourceNames();
        foreach (var resourceName in resourceNames)
        {
            // Only resources under the root folder: a root of "A.B" accepts "A.B.*", not "A.BC.*".
            if (resourceName.StartsWith(resourceRoot + ".") && IsAlfaOrConfigFile(resourceName))
            {
                using var stream = resourceAssembly.GetManifestResourceStream(resourceName);
                using var streamReader = new StreamReader(stream);

                var content = await streamReader.ReadToEndAsync().ConfigureAwait(false);

                // The extension test runs first, so a config file name ending with the policy
                // extension is yielded as a policy file.
                var type = IsAlfaFile(resourceName) ? PolicyFileType.PolicyFile : PolicyFileType.AlfaConfiguration;

                yield return new PolicyFile(resourceName, content, type);
            }
        }
    }

    private bool IsAlfaOrConfigFile(string resourceName)
    {
        return IsAlfaFile(resourceName) || IsAlfaConfigFile(resourceName);
    }

    private bool IsAlfaConfigFile(string resourceName)
    {
        // The config file must sit directly under the root: with root A.B and name c.json only
        // A.B.c.json matches.
        return resourceName.Equals(resourceRoot + "." + alfaConfigFile);
    }

    private bool IsAlfaFile(string resourceName)
    {
        return resourceName.EndsWith(resourceExtension);
    }
}
