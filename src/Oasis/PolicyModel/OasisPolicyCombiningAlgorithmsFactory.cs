/*
 * Maps each PolicyCombineRule value to a combining strategy through a static table, so every
 * policy built with the same rule shares one strategy instance.
 */
using System.Collections.Generic;
using Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class OasisPolicyCombiningAlgorithmsFactory : IPolicyCombiningAlgorithmsFactory
    {
        /// <summary>
        /// The table is built once per process, and its six entries are the only rules Create
        /// accepts.
        /// </summary>
        private static readonly Dictionary<PolicyCombineRule, IOasisPolicyCombineStrategy> policyCombineRules =
            new Dictionary<PolicyCombineRule, IOasisPolicyCombineStrategy>
            {
                [PolicyCombineRule.FirstApplicable] = new FirstApplicable(),
                [PolicyCombineRule.PermitOverrides] = new PermitOverrides(),
                [PolicyCombineRule.DenyOverrides] = new DenyOverrides(),
                [PolicyCombineRule.DenyUnlessPermit] = new DenyUnlessPermit(),
                [PolicyCombineRule.PermitUnlessDeny] = new PermitUnlessDeny(),
                [PolicyCombineRule.OnlyOne] = new OnlyOneApplicable()
            };

        public IOasisPolicyCombineStrategy Create(PolicyCombineRule combineRule)
        {
            // The dictionary indexer throws KeyNotFoundException for any rule value missing from
            // the table.
            return policyCombineRules[combineRule];
        }
    }
}
