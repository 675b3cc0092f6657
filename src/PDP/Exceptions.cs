/*
 * Defines two policy evaluation exceptions: one reports that an attribute provider failed for a
 * named attribute, the other carries the attribute whose resolution was found to recurse.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PDP
{
    /// <summary>
    /// Thrown when an AttributeProvider (PIP) fails when asked for an attribute
    /// </summary>
    public class AttributeProviderException : AuthorizationPolicyEvaluationException
    {
        /// <summary>
        /// The message joins the provider type's full name and the attribute name, and the caught
        /// failure is kept as the inner exception.
        /// </summary>
        public AttributeProviderException(Type providerType, string attributeName, Exception inner) : base($"{providerType.FullName} failed when asked for attribute {attributeName}", inner)
        {
        }
    }

    internal class AttributeResolveRecursionDetectedException : AuthorizationPolicyEvaluationException
    {
        public PolicyAttribute Attribute
        {
            get;
        }

        public AttributeResolveRecursionDetectedException(string message, PolicyAttribute attribute) : base(message)
        {
            Attribute = attribute;
        }
    }
}
