/*
 * Compiles one parsed attribute assignment into an async delegate that yields a single
 * PolicyAttributeValue when evaluated.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Alfa.Parser;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.PolicyOutcomeActions;

internal interface IAttributeAssignmentCompiler
{
    Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue>> Compile(
        AlfaParser.AttributeAssignmentContext context);
}
