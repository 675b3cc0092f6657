/*
 * Masking attribute returning the value unchanged, so MaskingService writes it back; the property
 * still must be writable.
 */
namespace Cydetra.Enforcer.Services.DataMasking
{
    public class IgnoreForMaskingAttribute : MaskingCategoryAttribute
    {
        public IgnoreForMaskingAttribute(string maskingCategory, params string[] additionalMaskingCategories)
            : base(maskingCategory, additionalMaskingCategories)
        {
        }

        public override object GetMaskedValue(object value)
        {
            return value;
        }
    }
}
