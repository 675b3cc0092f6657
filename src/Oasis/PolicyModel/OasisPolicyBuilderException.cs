using System;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// An exception representing an error creating a policy or policy rule.
    /// </summary>
    internal class OasisPolicyBuilderException : OasisPolicyException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicyBuilderException"/> class.
        /// </summary>
        /// <param name="message">The error associated with the exception.</param>
        public OasisPolicyBuilderException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OasisPolicyBuilderException"/> class.
        /// </summary>
        /// <param name="message">The error associated with the exception.</param>
        /// <param name="innerException">The captured inner exception.</param>
        public OasisPolicyBuilderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
