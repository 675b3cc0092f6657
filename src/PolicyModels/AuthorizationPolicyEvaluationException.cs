/*
 * Exception for failures while evaluating a policy; since it derives from
 * AuthorizationPolicyException, handlers catching that base also catch it.
 */
using System;

namespace Cydetra.Enforcer.PolicyModels
{
    public class AuthorizationPolicyEvaluationException : AuthorizationPolicyException
    {
        public AuthorizationPolicyEvaluationException(string message) : base(message)
        {
        }

        public AuthorizationPolicyEvaluationException(string message, Exception innerException) : base(message,
            innerException)
        {
        }
    }
}
