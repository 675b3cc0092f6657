/*
 * Maps a PolicyCombineRule value to a combining strategy instance.
 */
using Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal interface IPolicyCombiningAlgorithmsFactory
{
    IOasisPolicyCombineStrategy Create(PolicyCombineRule combineRule);
}
