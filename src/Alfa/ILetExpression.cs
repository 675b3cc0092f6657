using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// A let expression that can be evaluated like any other policy element during a request.
/// </summary>
internal interface ILetExpression<T> : IOasisEvaluable<T>, ILetExpression
{
    bool IsCompiled { get; }
}

/// <summary>
/// A let expression whose result type is only known at run time.
/// </summary>
internal interface ILetExpression
{
}
