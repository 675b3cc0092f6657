/*
 * Exception type with constructors for a message alone or a message plus an inner exception.
 */
using System;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    public class PolicyConfigurationException : Exception
    {
        public PolicyConfigurationException(string message)
            : base(message)
        {

        }

        public PolicyConfigurationException(string message, Exception inner)
            : base(message, inner)
        {

        }
    }
}
