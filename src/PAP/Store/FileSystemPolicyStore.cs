/*
 * Adapts an IFileSystem into a policy store: it forwards change notifications as ReloadPolicy and
 * returns every file the file system yields.
 */
using Cydetra.Enforcer.PAP.Store.FileSystem;

namespace Cydetra.Enforcer.PAP.Store;

public class FileSystemPolicyStore : IPolicyStore, IDisposable
{
    private readonly IFileSystem fileSystem;

    public FileSystemPolicyStore(IFileSystem fileSystem)
    {
        this.fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
        fileSystem.FileSystemChanged += RaiseReloadPolicy;
    }

    /// <summary>
    /// Re-raises the change with this store as sender.
    /// </summary>
    private void RaiseReloadPolicy(object sender, EventArgs e)
    {
        ReloadPolicy(this, EventArgs.Empty);
    }

    public event EventHandler ReloadPolicy = (_, _) => { };

    /// <summary>
    /// The name argument is ignored; all files are read into a list.
    /// </summary>
    public async Task<IReadOnlyCollection<PolicyFile>> GetDocuments(string name)
    {
        var files = new List<PolicyFile>();
        await foreach (var file in fileSystem.GetFiles().ConfigureAwait(false))
        {
            files.Add(file);
        }

        return files;
    }

    /// <summary>
    /// The store disposes the file system it was given, so that file system must not be shared.
    /// </summary>
    public void Dispose()
    {
        fileSystem.FileSystemChanged -= RaiseReloadPolicy;
        fileSystem.Dispose();
    }
}
