using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Oasis.PolicyModel;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Placeholder policy for a compilation failure; using it in any way throws with the compiler
/// message.
/// </summary>
class CompilerErrorPolicy : IOasisAuthorizationPolicy
{
    private string message;

    public CompilerErrorPolicy(string message)
    {
        this.message = message ?? throw new ArgumentNullException(nameof(message));
    }

    public string Name => throw new AlfaCompilerException(message);

    public bool HasName => throw new AlfaCompilerException(message);

    public Task<OasisPolicyEvaluationResult> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
        => throw new AlfaCompilerException(message);
}
