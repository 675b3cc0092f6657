/*
 * Implements the string-regexp-match policy function for each mix of single string and bag
 * arguments, all four overloads sharing one identifier. Each overload builds a Regex from the
 * pattern and tests with IsMatch, which matches anywhere in the string unless the pattern is
 * anchored. An invalid pattern makes the Regex constructor throw. A bag argument yields a bool
 * array, which is empty when that bag is empty.
 */
using Cydetra.Enforcer.PAP.Functions;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cydetra.Enforcer.Oasis.Functions
{
    public static class RegExpFunctions
    {
        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-regexp-match")]
        public static bool IsMatch(string pattern, string toTest)
        {
            var regex = new Regex(pattern);
            return regex.IsMatch(toTest);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-regexp-match")]
        public static IReadOnlyCollection<bool> IsMatch(string pattern, IReadOnlyCollection<string> toTest)
        {
            var regex = new Regex(pattern);
            return toTest.Select(item => regex.IsMatch(item)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-regexp-match")]
        public static IReadOnlyCollection<bool> IsMatch(IReadOnlyCollection<string> patterns, IReadOnlyCollection<string> toTest)
        {
            // Cross product ordered by pattern first: patterns [p1, p2] with values [a, b, c] give
            // six results, p1 against a, b and c, then p2 against a, b and c.
            return patterns
                .Select(pattern => new { 
                    pattern, 
                    regex = new Regex(pattern) 
                })
                .SelectMany(
                    a => toTest, 
                    (a, testItem) => a.regex.IsMatch(testItem))
                .ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-regexp-match")]
        public static IReadOnlyCollection<bool> IsMatch(IReadOnlyCollection<string> patterns, string toTest)
        {
            return patterns
                .Select(pattern => new { 
                    pattern, 
                    regex = new Regex(pattern) 
                })
                .Select(a => a.regex.IsMatch(toTest))
                .ToArray();    
        }
    }    
}
