/*
 * Adapts an already compiled async delegate into a named let expression: Evaluate just forwards
 * the context and token, and IsCompiled and HasName are fixed at true.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

internal class DelegateLetExpression<T> : ILetExpression<T>
{
    private readonly Func<PolicyEvaluationContext, CancellationToken, Task<T>> expressionFunc;

    public DelegateLetExpression(
        Func<PolicyEvaluationContext, CancellationToken, Task<T>> expressionFunc,
        string fullyQualifiedName
    )
    {
        this.expressionFunc = expressionFunc;
        Name = fullyQualifiedName;
    }

    public string Name    { get; }
    public bool   HasName => true;

    public Task<T> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
    {
        return expressionFunc(context, ct);
    }

    public bool IsCompiled => true;
}
