/*
 * Options exposing one read-only flag for case-insensitive string comparisons.
 */
namespace Cydetra.Enforcer.Alfa;

public interface ICompilerOptions
{
    public bool EnableCaseInsensitiveStringComparisons { get; }
}
