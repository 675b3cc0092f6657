/*
 * Owns one run-only dynamic assembly and module and builds each adapter proxy type inside it
 * through AsyncFunctionAdapterBuilder.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Reflection.Emit;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PAP.Functions;

internal class DynamicAssemblyAsyncFunctionAdapterFactory : IAsyncFunctionAdapterFactory
{
    private readonly ModuleBuilder proxyModuleBuilder;

    private int typeCount;

    public DynamicAssemblyAsyncFunctionAdapterFactory()
    {
        AssemblyBuilder proxyBuilder = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("AlfaFunctionProxies"), AssemblyBuilderAccess.Run);
        proxyModuleBuilder = proxyBuilder.DefineDynamicModule("AlfaFunctionProxies");
    }

    public Type CreateAsynchronousFunctionProxy(MethodInfo target, string staticInvocationMethodName)
    {
        if (target == null)
        {
            throw new ArgumentNullException(nameof(target));
        }

        // The atomic counter gives each type a distinct name, so two targets with the same method
        // name, or concurrent calls, do not ask the module for a name it already defined.
        int fetchedTypeCount = Interlocked.Increment(ref typeCount);
        var adapterBuilder = new AsyncFunctionAdapterBuilder(proxyModuleBuilder, target);
        return adapterBuilder.Create($"FunctionProxy_{target.Name}_{fetchedTypeCount}", staticInvocationMethodName);
    }
}
