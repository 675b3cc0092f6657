using System;

namespace Cydetra.Enforcer.PolicyModels.StructuredAttributes
{
    /// <summary>
    /// Thrown when values can not be read from a structured attribute
    /// </summary>
    internal class DynamicSourceException : Exception
    {
        /// <summary>
        /// Base for errors raised while reading values out of a structured attribute.
        /// </summary>
        public DynamicSourceException(string message)
            : base(message)
        { }
    }
}
