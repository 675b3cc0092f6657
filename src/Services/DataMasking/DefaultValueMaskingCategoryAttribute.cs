/*
 * Masking attribute that sets matched properties to null, which reflection's SetValue turns into
 * the type default for value-type properties; it may also mark classes.
 */
using System;

namespace Cydetra.Enforcer.Services.DataMasking
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class DefaultValueMaskingCategoryAttribute : MaskingCategoryAttribute
    {
        public DefaultValueMaskingCategoryAttribute(string maskingCategory, params string[] additionalMaskingCategories)
            : base(maskingCategory, additionalMaskingCategories)
        {
        }

        public override object GetMaskedValue(object value)
        {
            return null;
        }
    }
}
