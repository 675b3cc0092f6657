namespace Cydetra.Enforcer.Oasis.PolicyModel;

/// <summary>
/// Only policy sets accept child policies; child policies are enabled through CanAddChildPolicy.
/// </summary>
internal class OasisPolicySetBuilder : OasisPolicyCompositeBuilder
{
    public OasisPolicySetBuilder(string name) : base(name)
    {
    }

    public OasisPolicySetBuilder(string name, IPolicyCombiningAlgorithmsFactory policyCombiningAlgorithmsFactory) :
        base(name, policyCombiningAlgorithmsFactory)
    {
    }

    protected override bool CanAddChildPolicy => true;

    protected override PolicyElementType TypeToBuild => PolicyElementType.PolicySet;

}
