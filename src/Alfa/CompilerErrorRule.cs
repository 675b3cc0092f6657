using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Oasis.PolicyModel;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Placeholder rule for a compilation failure; reading its name or evaluating it throws with the
/// compiler message.
/// </summary>
class CompilerErrorRule : IPolicyRule
{
    private readonly string message;

    public CompilerErrorRule(string message)
    {
        this.message = message ?? throw new ArgumentNullException(nameof(message));
    }

    public string Name => throw new AlfaCompilerException(message);

    public bool HasName => throw new AlfaCompilerException(message);

    public Task<OasisPolicyEvaluationResult> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
        => throw new AlfaCompilerException(message);
}
