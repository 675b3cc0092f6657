/*
 * Common base exception of the policy model; both constructors forward the message and optional
 * inner exception to Exception.
 */
using System;

namespace Cydetra.Enforcer.PolicyModels
{
    public class AuthorizationPolicyException : Exception
    {
        public AuthorizationPolicyException(string message) : base(message)
        {
        }

        public AuthorizationPolicyException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
