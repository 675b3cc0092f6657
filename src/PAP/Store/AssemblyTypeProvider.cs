/*
 * Supplies the types from a fixed set of assemblies, either this class's own assembly or those
 * registered as function assemblies in the enforcer options.
 */
using System.Reflection;
using Microsoft.Extensions.Options;
using Cydetra.Enforcer.PAP.Functions;
using Cydetra.Enforcer.PDP;

namespace Cydetra.Enforcer.PAP.Store;

public class AssemblyTypeProvider : ITypeProvider
{
    private readonly Assembly[] assemblies;

    public AssemblyTypeProvider()
    {
        // Without options, only the assembly that declares this class is scanned.
        assemblies = new[] {GetType().Assembly};
    }
    
    public AssemblyTypeProvider(IOptions<EnforcerOptions> options)
    {
        assemblies = options.Value.GetRegisteredFunctionAssemblies();
    }

    public IEnumerable<Type> GetTypes()
    {
        // Enumeration is lazy, so the assemblies are scanned again on every pass.
        return assemblies.SelectMany(assembly => assembly.GetTypes());
    }
}
