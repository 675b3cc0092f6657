/*
 * Reads policy files and a root-level config file from a directory tree and raises
 * FileSystemChanged when any such file changes. The constructor validates the options and starts a
 * recursive watcher that fires on every file. FireChangedEvent filters its events with the same
 * IsAlfaOrConfigFile rule that GetFiles uses to select what it reads, so only edits to files that
 * would be loaded trigger a reload.
 */
using Microsoft.Extensions.Options;

namespace Cydetra.Enforcer.PAP.Store.FileSystem;

internal class FileSystem : IFileSystem, IDisposable
{
    private readonly DirectoryInfo rootDirectory;
    private readonly FileSystemWatcher changeWatcher;
    private readonly string policyFileExtension;
    private readonly string configFileName;

    /// <summary>
    /// The watcher sees every file; filtering happens in FireChangedEvent.
    /// </summary>
    private const string EverythingFileFilter = "*.*";

    public FileSystem(string root, IOptions<FileSystemOptions> options)
    {
        var opts = options.Value;
        if (string.IsNullOrWhiteSpace(opts.PolicyFileExtension))
        {
            throw new ArgumentException("Must supply a valid extension", nameof(opts.PolicyFileExtension));
        }

        if (string.IsNullOrWhiteSpace(opts.ConfigFileName))
        {
            throw new ArgumentException("Must supply a valid config file name", nameof(opts.ConfigFileName));
        }

        configFileName = opts.ConfigFileName;
        policyFileExtension = NormaliseFileExtension(opts);
        // Trimming a trailing separator keeps rootDirectory.FullName equal to a file's
        // Directory.FullName, which IsRootLevelConfigFile compares.
        rootDirectory = new DirectoryInfo(Path.TrimEndingDirectorySeparator(root));
        changeWatcher = ConfigureFileSystemWatcher(root, EverythingFileFilter);
    }

    /// <summary>
    /// Keeps only the text after the last dot and prefixes one: "alfa", ".alfa" and "x.alfa" all
    /// become ".alfa".
    /// </summary>
    private static string NormaliseFileExtension(FileSystemOptions opts)
    {
        return "." + opts.PolicyFileExtension.Split('.').Last();
    }

    private FileSystemWatcher ConfigureFileSystemWatcher(string directory, string filter)
    {
        var watcher = new FileSystemWatcher(directory, filter)
        {
            IncludeSubdirectories = true
        };
        
        watcher.Created += FireChangedEvent;
        watcher.Changed += FireChangedEvent;
        watcher.Deleted += FireChangedEvent;
        watcher.Renamed += FireChangedEvent;
        watcher.EnableRaisingEvents = true;

        return watcher;
    }

    private void FireChangedEvent(object sender, FileSystemEventArgs e)
    {
        // Events for directories themselves are skipped.
        if (Directory.Exists(e.FullPath))
            return;

        // A rename counts by its new name and by its old one, so a file moved over a policy file
        // reloads, and so does a policy file renamed away.
        if(IsAlfaOrConfigFile(new FileInfo(e.FullPath)) || e is RenamedEventArgs renamed && IsAlfaOrConfigFile(new FileInfo(renamed.OldFullPath)))
            FileSystemChanged(this, EventArgs.Empty);
    }    

    /// <summary>
    /// Starting with an empty handler means raising the event never meets a null delegate.
    /// </summary>
    public event EventHandler FileSystemChanged = (_, _) => { };

    public async IAsyncEnumerable<PolicyFile> GetFiles()
    {
        // Walks the tree depth-first with a stack: each directory's matching files are yielded
        // before its subdirectories are visited.
        var toBrowse = new Stack<DirectoryInfo>();
        toBrowse.Push(rootDirectory);

        while (toBrowse.Count > 0)
        {
            var directory = toBrowse.Pop();
            foreach (var file in directory.GetFiles())
            {
                if (!IsAlfaOrConfigFile(file))
                    continue;

                // Each reader is disposed at the end of its loop iteration, after its content is
                // read.
                using var reader = file.OpenText();
                var content = await reader.ReadToEndAsync().ConfigureAwait(false);
                // A name with the policy extension counts as a policy file; any other file that
                // got this far is the root config file.
                yield return new PolicyFile(file.FullName, content, IsAlfaFile(file) ? PolicyFileType.PolicyFile : PolicyFileType.AlfaConfiguration);
            }

            foreach (var subDirectory in directory.GetDirectories())
            {
                toBrowse.Push(subDirectory);
            }
        }
    }

    private bool IsAlfaOrConfigFile(FileInfo file)
    {
        return IsAlfaFile(file) || IsRootLevelConfigFile(file);
    }

    private bool IsRootLevelConfigFile(FileInfo file)
    {
        // The match is exact and case-sensitive, and a file of that name in a subdirectory is not
        // a config file.
        if (!file.Name.Equals(configFileName))
            return false;

        return file.Directory?.FullName.Equals(rootDirectory.FullName) ?? false;
    }

    private bool IsAlfaFile(FileInfo file)
    {
        // A case-sensitive suffix test against the normalised extension.
        return file.Name.EndsWith(policyFileExtension);
    }

    public void Dispose()
    {
        // Handlers are detached before the watcher is disposed so no late event reaches this
        // instance.
        changeWatcher.Created -= FireChangedEvent;
        changeWatcher.Changed -= FireChangedEvent;
        changeWatcher.Deleted -= FireChangedEvent;
        changeWatcher.Renamed -= FireChangedEvent;
        changeWatcher.Dispose();
    }
}
