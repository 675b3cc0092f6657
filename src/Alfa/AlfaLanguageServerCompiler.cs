/*
 * Sets up the ALFA compiler for language-server use. It pairs a null policy builder factory with
 * sources from the compiler assembly's embedded resources, and wraps the compiler services in a
 * language-server variant.
 */
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.NullPolicyBuilders;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa;

class AlfaLanguageServerCompiler : AlfaCompiler
{
    public AlfaLanguageServerCompiler() : base(new NullPolicyBuilderFactory(), new IInternalSourceProvider[] { new EmbeddedResourceInternalSourceProvider(typeof(AlfaCompiler).Assembly) })
    { }

    protected override IAlfaCompilerServices CreateAlfaCompilerServices(IAuthorizationPolicyCompilerServices compilerServices)
    {
        // Wraps the base services rather than replacing them.
        return new AlfaCompilerServicesForLanguageServer(base.CreateAlfaCompilerServices(compilerServices));
    }
}
