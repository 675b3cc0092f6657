using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// Any policy element that can be evaluated asynchronously; HasName is false for anonymous
/// elements.
/// </summary>
internal interface IOasisEvaluable<TEvaluationResult>
{
    /// <summary>
    /// Name used to identify this element in logs and results.
    /// </summary>
    string Name { get; }
    bool HasName { get; }

    /// <summary>
    ///     Evaluates this element asynchronously within the given context.
    /// </summary>
    /// <param name="context">The evaluation context.</param>
    /// <param name="ct">The <see cref="CancellationToken" />.</param>
    /// <returns>
    ///     A <see cref="Task" /> for the evaluation with the result of this evaluation.
    /// </returns>
    Task<TEvaluationResult> Evaluate(PolicyEvaluationContext context, CancellationToken ct);
}
