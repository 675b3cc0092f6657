using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PEP.OutcomeActionHandlers
{
    /// <summary>
    /// Parameters for the MaskingOutcomeActionHandler.
    /// </summary>
    public class MaskingParameters
    {
        /// <summary>
        /// Policy attribute name for categories to mask
        /// </summary>
        public const string MaskingCategoryAttributeName = "enforcer.dataMasking.category";
        /// <summary>
        /// Policy attribute category for masking
        /// </summary>
        public const string MaskingAttributeCategory = "urn:cydetra:names:enforcer:1.2:attribute-category:masking";

        /// <summary>
        /// Masking category to mask. Will be policy attribute MaskingCategoryAttributeName
        /// </summary>
        [PolicyAttribute(MaskingAttributeCategory, MaskingCategoryAttributeName, MustBePresent = true)]
        public string[] CategoriesToMask
        {
            // This is filled from the policy attribute in MaskingAttributeCategory named
            // MaskingCategoryAttributeName, and MustBePresent marks it as required. Every entry is
            // added to the masking handler's category list.
            get; set;
        }
    }

}
