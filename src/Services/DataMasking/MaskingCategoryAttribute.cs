/*
 * Base for masking attributes: holds one or more category names and the rule turning a property's
 * current value into its mask.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Services.DataMasking
{
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class MaskingCategoryAttribute : Attribute
    {
        private readonly List<string> categories;

        public abstract object GetMaskedValue(object value);

        protected MaskingCategoryAttribute(string maskingCategory, params string[] additionalMaskingCategories)
        {
            // The primary category is appended after the additional ones; order does not matter to
            // matching.
            categories = new List<string>(additionalMaskingCategories) {maskingCategory};
        }

        public virtual bool MatchesCategory(string[] toMatch)
        {
            if (toMatch == null)
            {
                throw new ArgumentNullException(nameof(toMatch));
            }

            // Any shared name matches, compared case-sensitively; an empty array never matches.
            return categories.Intersect(toMatch).Any();
        }
    }
}
