/*
 * Disposable source that streams policy files asynchronously and exposes a FileSystemChanged
 * event.
 */
using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.PAP.Store.FileSystem
{
    public interface IFileSystem : IDisposable
    {
        IAsyncEnumerable<PolicyFile> GetFiles();

        event EventHandler FileSystemChanged;
    }
}
