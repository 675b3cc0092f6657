/*
 * Groups four string-keyed dictionaries for policies, rules, condition builders and let expression
 * builders. Each starts empty for every instance. The properties have no setters, so the
 * dictionaries cannot be replaced, but their contents can change. Keys use the default
 * case-sensitive string comparison.
 */
using System.Collections.Generic;
using Cydetra.Enforcer.Alfa;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class PolicyElementsUnderConstruction
    {
        public Dictionary<string, IOasisAuthorizationPolicy> Policies { get; } = new Dictionary<string, IOasisAuthorizationPolicy>();
        public Dictionary<string, IPolicyRule> Rules { get; } = new Dictionary<string, IPolicyRule>();
        public Dictionary<string, IPolicyConditionBuilder> ConditionBuilders { get; } = new Dictionary<string, IPolicyConditionBuilder>();
        public Dictionary<string, ILetExpressionBuilder> LetExpressionBuilders { get; } = new Dictionary<string, ILetExpressionBuilder>();
    }
}
