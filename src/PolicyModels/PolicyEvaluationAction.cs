/*
 * Named action with attribute arguments, copied into a list at construction so later changes to
 * the source sequence are not seen.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.PolicyModels
{
    public class PolicyEvaluationAction
    {
        public PolicyEvaluationAction(string name, IEnumerable<PolicyAttributeValue> arguments)
        {
            Name = name;
            Arguments = arguments.ToList();
        }

        public string Name { get; }
        public IEnumerable<PolicyAttributeValue> Arguments { get; }
    }
}
