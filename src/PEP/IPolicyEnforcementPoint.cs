using System.Threading.Tasks;
using Cydetra.Enforcer.PIP;

namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Represents a policy enforcement point.
/// </summary>
public interface IPolicyEnforcementPoint
{
    /// <summary>
    ///     Asynchronously evaluates an authorization request by invoking the PDP with the given attribute data.
    ///     This function will evaluate all pip attributes that are to be resolved when evaluating the policy.
    /// </summary>
    /// <param name="requestContext">The request attribute data.</param>
    /// <param name="scopedOutcomeActionHandlers">Any scoped Action Handlers to use when evaluating this request.</param>
    /// <returns>A <see cref="PolicyEvaluationOutcome" /> that encapsulates the final outcome of authorization.</returns>
    Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext, OutcomeActionHandler[] scopedOutcomeActionHandlers);

    /// <summary>
    ///     Asynchronously evaluates an authorization request by invoking the PDP with the given attribute data.
    ///     This function will evaluate all pip attributes that are to be resolved when evaluating the policy.
    /// </summary>
    /// <param name="requestContext">The request attribute data.</param>
    /// <param name="scopedOutcomeActionHandlers">Any scoped Action Handlers to use when evaluating this request.</param>
    /// <param name="ct">A cancellation token to cancel this operation.</param>
    /// <returns>A <see cref="PolicyEvaluationOutcome" /> that encapsulates the final outcome of authorization.</returns>
    Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext, OutcomeActionHandler[] scopedOutcomeActionHandlers, System.Threading.CancellationToken ct);

    /// <summary>
    ///     Asynchronously evaluates an authorization request by invoking the PDP with the given attribute data.
    ///     This function will evaluate all pip attributes that are to be resolved when evaluating the policy.
    /// </summary>
    /// <param name="requestContext">The request attribute data.</param>
    /// <returns>A <see cref="PolicyEvaluationOutcome" /> that encapsulates the final outcome of authorization.</returns>
    Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext);

    /// <summary>
    ///     Asynchronously evaluates an authorization request by invoking the PDP with the given attribute data.
    ///     This function will evaluate all pip attributes that are to be resolved when evaluating the policy.
    /// </summary>
    /// <param name="requestContext">The request attribute data.</param>
    /// <param name="ct">A cancellation token to cancel this operation.</param>
    /// <returns>A <see cref="PolicyEvaluationOutcome" /> that encapsulates the final outcome of authorization.</returns>
    Task<PolicyEvaluationOutcome> Evaluate(IAttributeValueProvider requestContext, System.Threading.CancellationToken ct);

    /// <summary>
    ///     Asynchronously evaluates an authorization request by invoking the PDP with attribute data from any attribute providers registered in the container.
    ///     This function will evaluate all pip attributes that are to be resolved when evaluating the policy.
    /// </summary>
    /// <returns>A <see cref="PolicyEvaluationOutcome" /> that encapsulates the final outcome of authorization.</returns>
    Task<PolicyEvaluationOutcome> Evaluate();

    /// <summary>
    ///     Asynchronously evaluates an authorization request by invoking the PDP with attribute data from any attribute providers registered in the container.
    ///     This function will evaluate all pip attributes that are to be resolved when evaluating the policy.
    /// </summary>
    /// <param name="ct">A cancellation token to cancel this operation.</param>
    /// <returns>A <see cref="PolicyEvaluationOutcome" /> that encapsulates the final outcome of authorization.</returns>
    Task<PolicyEvaluationOutcome> Evaluate(System.Threading.CancellationToken ct);
}
