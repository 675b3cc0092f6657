/*
 * Masking attribute that replaces a matching property's value with MaskedValue, set as a named
 * attribute argument; left unset, that value is null.
 */
namespace Cydetra.Enforcer.Services.DataMasking
{
    public class ConstantValueMaskingCategoryAttribute : MaskingCategoryAttribute
    {
        public ConstantValueMaskingCategoryAttribute(string maskingCategory,
            params string[] additionalMaskingCategories)
            : base(maskingCategory, additionalMaskingCategories)
        {
        }

        public object MaskedValue { get; set; }

        public override object GetMaskedValue(object value)
        {
            return MaskedValue;
        }
    }
}
