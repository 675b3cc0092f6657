/*
 * A factory whose parameterless Create method returns an IAuthorizationPolicyCompiler.
 */
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa;

internal interface IAlfaLanguageServerCompilerFactory
{
    IAuthorizationPolicyCompiler Create();
}
