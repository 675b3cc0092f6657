using System.Collections.Generic;
using Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class OasisPolicyCombiningAlgorithmsFactory : IPolicyCombiningAlgorithmsFactory
    {
        /// <summary>
        /// Strategy instances are static and shared by every policy using the same rule, so they
        /// must hold no per-evaluation state.
        /// </summary>
        private static readonly Dictionary<PolicyCombineRule, IOasisPolicyCombineStrategy> policyCombineRules =
            new Dictionary<PolicyCombineRule, IOasisPolicyCombineStrategy>
            {
                [PolicyCombineRule.FirstApplicable] = new Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms.FirstApplicable(),
                [PolicyCombineRule.PermitOverrides] = new Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms.PermitOverrides(),
                [PolicyCombineRule.DenyOverrides] = new Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms.DenyOverrides(),
                [PolicyCombineRule.DenyUnlessPermit] = new Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms.DenyUnlessPermit(),
                [PolicyCombineRule.PermitUnlessDeny] = new Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms.PermitUnlessDeny(),
                [PolicyCombineRule.OnlyOne] = new Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms.OnlyOneApplicable()
            };

        public IOasisPolicyCombineStrategy Create(PolicyCombineRule combineRule)
        {
            return policyCombineRules[combineRule];
        }
    }
}
