/*
 * Compiles a parsed list of attribute assignments into one async delegate that yields an array of
 * PolicyAttributeValue when evaluated.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Alfa.Parser;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.PolicyOutcomeActions;

internal interface IPolicyAttributeValueCollectionCompiler
{
    Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> Compile(
        AlfaParser.AttributeAssignmentsContext context);
}
