/*
 * Exception raised for enforcer configuration errors, carrying only a message.
 */
namespace Cydetra.Enforcer
{
    using System;

    public class EnforcerConfigurationException : Exception
    {
        public EnforcerConfigurationException(string message) : base(message)
        {
        }
    }
}
