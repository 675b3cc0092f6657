/*
 * Creates policy set, policy and rule builders by name, rejecting a null name with
 * ArgumentNullException before any builder is constructed. The set and policy builders created
 * here use the shared default combining-algorithm factory, because their one-argument constructors
 * pass no factory of their own.
 */
using System;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class OasisPolicyBuilderFactory : IPolicyBuilderFactory
    {
        public IPolicyBuilder CreatePolicySetBuilder(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            return new OasisPolicySetBuilder(name);
        }

        public IPolicyBuilder CreatePolicyBuilder(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            return new OasisPolicyBuilder(name);
        }

        public IPolicyBuilder CreatePolicyRuleBuilder(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            return new OasisPolicyRuleBuilder(name);
        }
    }
}
