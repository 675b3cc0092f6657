using System.Threading.Tasks;
using Cydetra.Enforcer.PIP;
 using Cydetra.Enforcer.PolicyModels;
 using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PDP;

/// <summary>
///     Represents a policy decision point.
/// </summary>
public interface IPolicyDecisionPoint
{
    /// <summary>
    ///     Attempts to preload a registered policy based on the provided <see cref="EnforcerOptions" />.
    /// </summary>
    Task PreLoadPolicies();

    /// <summary>
    ///     Asynchronously evaluates a policy given the provided request context and optional parameters.
    /// </summary>
    /// <param name="requestContext">The policy request context.</param>
    /// <param name="evaluationLogger">
    ///     The logger to emit policy evaluation logging information to.
    /// </param>
    /// <returns>A <see cref="PolicyEvaluationResult" /> that encapsulates the decision.</returns>
    Task<PolicyEvaluationResult> EvaluatePolicy(IAttributeValueProvider requestContext, IEnforcerLogger evaluationLogger);

    /// <summary>
    ///     Asynchronously evaluates a policy given the provided request context and optional parameters.
    /// </summary>
    /// <param name="requestContext">The policy request context.</param>
    /// <param name="evaluationLogger">
    ///     The logger to emit policy evaluation logging information to.
    /// </param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>A <see cref="PolicyEvaluationResult" /> that encapsulates the decision.</returns>
    Task<PolicyEvaluationResult> EvaluatePolicy(IAttributeValueProvider requestContext, IEnforcerLogger evaluationLogger, System.Threading.CancellationToken ct);
}
