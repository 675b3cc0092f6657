/*
 * Combines first-pass services and policy compiler services with a settable compiler step factory.
 */
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa;

internal interface IAlfaCompilerServices : IFirstPassAlfaCompilerServices, IAuthorizationPolicyCompilerServices
{
    ICompilerStepFactory CompilerStepFactory { get; set; }
}
