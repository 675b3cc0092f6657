/*
 * Signals a policy building or evaluation failure, optionally wrapping the underlying exception as
 * its inner exception.
 */
using System;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    internal class OasisPolicyException : Exception
    {
        public OasisPolicyException(string message) : base(message)
        {
        }

        public OasisPolicyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
