using System;

namespace Cydetra.Enforcer.PolicyModels.StructuredAttributes
{
    /// <summary>
    /// Thrown if a structured attribute value is found bound to two fields
    /// For example, two properties returning data with the same attribute name
    /// </summary>
    internal class MultipleFieldBindingsException : DynamicSourceException
    {
        /// <summary>
        /// Raised when two properties resolve to the same field name, for example one named by this
        /// attribute and another by its own identifier.
        /// </summary>
        public MultipleFieldBindingsException(Type source)
            : base($"At least two fields mapped to the same value on type '{source.FullName} ")
        { }
    }
}
