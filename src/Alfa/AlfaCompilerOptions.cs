/*
 * Holds compiler settings, with a factory for a default instance that keeps string comparisons
 * case-sensitive.
 */
namespace Cydetra.Enforcer.Alfa
{
    public class AlfaCompilerOptions : ICompilerOptions
    {
        public static AlfaCompilerOptions Default
        {
            // Each read builds a fresh instance, so changing one instance never affects later
            // Default results.
            get
            {
                return new AlfaCompilerOptions
                {
                    EnableCaseInsensitiveStringComparisons = false
                };
            }
        }

        public bool EnableCaseInsensitiveStringComparisons { get; internal set; }
    }
}
