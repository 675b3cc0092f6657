/*
 * Strips one matching pair of double or single quotes from the two ends of a string.
 */
namespace Cydetra.Enforcer
{
    internal static class StringExtensions
    {
        public static string TrimQuotes(this string str)
        {
            string[] quotes = [@"""", @"'"];
            // Null and strings shorter than two characters are returned unchanged. For example,
            // 'abc' becomes abc, but 'abc" stays as it is because its two ends differ. Only one
            // layer of quotes is removed.
            if (str == null || str.Length < 2)
            {
                return str;
            }

            foreach (string quote in quotes)
            {
                if (str.StartsWith(quote) && str.EndsWith(quote))
                {
                    return str[1..^1];
                }
            }

            return str;
        }
    }
}
