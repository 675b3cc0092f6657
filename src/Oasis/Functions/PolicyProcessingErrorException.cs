using System;

namespace Cydetra.Enforcer.Oasis.Functions
{
    /// <summary>
    /// Represents an error occurred during the evaluation of a policy rule.
    /// </summary>
    public class PolicyProcessingErrorException : Exception
    {
        /// <summary>
        /// Thrown by the policy functions when an argument cannot be converted or is out of range
        /// for the requested operation.
        /// </summary>
        public PolicyProcessingErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying parse failure as the inner exception, as the duration conversion
        /// does.
        /// </summary>
        public PolicyProcessingErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
