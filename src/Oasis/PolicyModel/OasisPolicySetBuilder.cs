namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// The Oasis policy set builder.
    /// Only policy sets accept child policies; child policies are enabled through CanAddChildPolicy.
    /// </summary>
    internal class OasisPolicySetBuilder : OasisPolicyCompositeBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicySetBuilder"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public OasisPolicySetBuilder(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicySetBuilder"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="policyCombiningAlgorithmsFactory">The POLICY combine algorithm factory.</param>
        public OasisPolicySetBuilder(string name, IPolicyCombiningAlgorithmsFactory policyCombiningAlgorithmsFactory)
            : base(name, policyCombiningAlgorithmsFactory)
        {
        }

        /// <summary>
        /// Policy sets accept child policies but, through the base default, not rules.
        /// </summary>
        protected override bool CanAddChildPolicy => true;

        protected override PolicyElementType TypeToBuild => PolicyElementType.PolicySet;
    }
}
