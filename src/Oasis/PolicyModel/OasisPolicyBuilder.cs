using System;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// The Oasis policy builder.
    /// </summary>
    internal class OasisPolicyBuilder : OasisPolicyCompositeBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicyBuilder"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public OasisPolicyBuilder(string name) : base(name)
        {
        }
        
        public OasisPolicyBuilder(String name, IPolicyCombiningAlgorithmsFactory policyCombiningAlgorithmsFactory)
            : base(name, policyCombiningAlgorithmsFactory)
        {
        }

        /// <summary>
        /// Policies accept rules but, through the base default, not child policies.
        /// </summary>
        protected override bool CanAddRule => true;

        protected override PolicyElementType TypeToBuild => PolicyElementType.Policy;
    }
}
