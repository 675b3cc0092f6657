/*
 * Thrown when a policy is looked up by name and not found.
 */
namespace Cydetra.Enforcer.PAP;

public class PolicyNotFoundException : Exception
{
    public PolicyNotFoundException(string policyName) : base($"Policy with name {policyName} could not be found")
    {
    }
}
