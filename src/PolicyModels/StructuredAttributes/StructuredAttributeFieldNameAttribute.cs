using System;

namespace Cydetra.Enforcer.PolicyModels.StructuredAttributes
{
    /// <summary>
    /// The name of the structured attribute that this field represents
    /// </summary>
    /// <remarks>
    /// The structured attribute service disassembles the object using its
    /// public getter properties. If the getter field name is not the same as
    /// the attribute's name then use this attribute to set the value.
    /// 
    /// This can also be used to name properties with characters that are not
    /// valid in a C# identifier.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class StructuredAttributeFieldNameAttribute : Attribute
    {
        /// <summary>
        /// The name replaces the property name when the object is broken into fields, so it may
        /// contain characters a C# identifier cannot.
        /// </summary>
        public StructuredAttributeFieldNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
