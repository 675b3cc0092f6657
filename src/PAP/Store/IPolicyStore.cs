/*
 * Returns policy files for a name asynchronously and exposes a ReloadPolicy event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PAP.Store;

public interface IPolicyStore
{
    Task<IReadOnlyCollection<PolicyFile>> GetDocuments(string name);

    event EventHandler ReloadPolicy;
}
