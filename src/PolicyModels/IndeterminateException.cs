using System;

namespace Cydetra.Enforcer.PolicyModels
{
    /// <summary>
    /// Raised when an evaluation result is indeterminate.
    /// </summary>
    public class IndeterminateException : AuthorizationPolicyException
    {
        public IndeterminateException(string message) : base(message)
        {
        }

        public IndeterminateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
