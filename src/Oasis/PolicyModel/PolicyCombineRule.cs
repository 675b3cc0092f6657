/*
 * Combining algorithm choice, passed to IPolicyCombiningAlgorithmsFactory.Create for a strategy.
 */
namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal enum PolicyCombineRule
{
    PermitUnlessDeny,
    DenyUnlessPermit,
    DenyOverrides,
    PermitOverrides,
    FirstApplicable,
    OnlyOne
}
