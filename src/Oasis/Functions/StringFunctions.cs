/*
 * Provides the string-related policy functions: conversions between strings and typed values,
 * prefix, suffix and substring tests, substring extraction, case and whitespace normalisation,
 * case-insensitive equality, and rendering bags as text. Each parser returns the parsed value or
 * throws PolicyProcessingErrorException naming the input, so a bad value surfaces as a processing
 * error rather than as a default. The test functions are overloaded for each mix of single string
 * and bag. A bag paired with a string maps the single-string version over the bag, and two bags go
 * through BagWithBagTest, which builds a cross product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Cydetra.Enforcer.Alfa;
using Cydetra.Enforcer.PAP.Functions;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis.Functions
{
    public static class StringFunctions
    {
        /// <summary>
        /// Delimiter used by the to-string overloads that take none, so a bag [1, 2, 3] renders as
        /// "1, 2, 3".
        /// </summary>
        private const string StandardBagStringDelimiter = ", ";

        [PolicyFunction("urn:oasis:names:tc:xacml:2.0:function:string-concatenate")]
        public static string Concatenate(string first, string second, params string[] additional)
        {
            // string.Join over an empty additional array gives an empty string, so a two-argument
            // call just joins first and second; a null first or second concatenates as empty text.
            return first + second + string.Join("", additional);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:boolean-from-string")]
        public static bool ToBoolean(string toConvert)
        {
            // bool.TryParse accepts "true" or "false" in any letter case with surrounding
            // whitespace; anything else, such as "1" or "yes", falls through to the throw.
            if (bool.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to boolean");
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:integer-from-string")]
        public static long ToInteger(string toConvert)
        {
            // Parsing follows the current culture; a value outside the long range fails and throws
            // instead of wrapping.
            if (long.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to Integer");
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:double-from-string")]
        public static double ToDouble(string toConvert)
        {
            // Parsing follows the current culture, so which decimal separator is accepted depends
            // on the host's settings.
            if (double.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to Double");
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:time-from-string")]
        public static Time ToTime(string toConvert)
        {
            if (Time.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to Time");
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:date-from-string")]
        public static Date ToDate(string toConvert)
        {
            if (Date.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to Date");
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:dateTime-from-string")]
        public static DateTime ToDateTime(string toConvert)
        {
            // DateTime.TryParse uses the current culture and accepts many layouts, including ISO
            // 8601 text.
            if (DateTime.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to DateTime");
        }

        [PolicyFunction("urn:cydetra:function:duration-from-string")]
        public static TimeSpan ToDuration(string toConvert)
        {
            // The .NET form, such as "01:30:00" or "1.02:00:00", is tried first, so text in that
            // form never reaches the ISO branch.
            if (TimeSpan.TryParse(toConvert, out var result))
            {
                return result;
            }

            try
            {
                // An ISO 8601 duration such as "PT1H30M" fails the first parse and is read here as
                // one hour thirty minutes. Anything else makes XmlConvert throw, and that
                // exception is kept as the inner exception.
                return XmlConvert.ToTimeSpan(toConvert);
            }
            catch (Exception e)
            {
                throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to TimeSpan", e);
            }
        }

        [PolicyFunction("urn:cydetra:function:money-from-string")]
        public static decimal ToMoney(string toConvert)
        {
            if (decimal.TryParse(toConvert, out var result))
            {
                return result;
            }

            throw new PolicyProcessingErrorException($"Cannot convert the value {toConvert} to decimal");
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-boolean")]
        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-integer")]
        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-double")]
        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-time")]
        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-date")]
        [PolicyFunction("urn:cydetra:function:string-from-money")]
        [PolicyFunction("urn:cydetra:function:to-string")]
        public static string ToString<T>(T toConvert)
        {
            // One generic body serves every listed identifier by calling the value's own ToString,
            // so numbers follow the current culture and a bool renders as "True" or "False".
            return toConvert.ToString();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-duration")]
        public static string ToStringISO(TimeSpan toConvert)
        {
            // Writes the ISO 8601 duration form, for example one hour thirty minutes as "PT1H30M",
            // which ToDuration reads back through its XmlConvert branch.
            return XmlConvert.ToString(toConvert);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-from-dateTime")]
        [PolicyFunction("urn:cydetra:function:to-string")]
        public static string FromDateTime(DateTime toConvert)
        {
            // Uses a fixed invariant pattern with whole seconds, so fractional seconds and any
            // time zone or offset are dropped.
            return toConvert.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-starts-with")]
        public static bool StartsWith(string query, string toTest)
        {
            // The first argument is the prefix and the second is the string searched;
            // string.StartsWith(string) compares with the current culture, not ordinally.
            return toTest.StartsWith(query);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-starts-with")]
        public static IReadOnlyCollection<bool> StartsWith(string query, IReadOnlyCollection<string> toTest)
        {
            return toTest.Select(item => StartsWith(query, item)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-starts-with")]
        public static IReadOnlyCollection<bool> StartsWith(IReadOnlyCollection<string> query, string toTest)
        {
            return query.Select(item => StartsWith(item, toTest)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-starts-with")]
        public static IReadOnlyCollection<bool> StartsWith(IReadOnlyCollection<string> query, IReadOnlyCollection<string> toTest)
        {
            return BagWithBagTest(query, toTest, (q,t) => t.StartsWith(q));    
        }

        private static IReadOnlyCollection<bool> BagWithBagTest<T>(IReadOnlyCollection<T> query, IReadOnlyCollection<T> toTest, Func<T, T, bool> test)
        {
            // Query-major cross product: queries [q1, q2] with values [a, b, c] give six results,
            // q1 with a, b and c, then q2 with a, b and c. An empty bag on either side gives none.
            return query
                .SelectMany(queryItem => toTest, (queryItem, testItem) => test(queryItem, testItem)) 
                .ToList();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-ends-with")]
        public static bool EndsWith(string query, string toTest)
        {
            // The first argument is the suffix; like StartsWith, this compares with the current
            // culture.
            return toTest.EndsWith(query);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-ends-with")]
        public static IReadOnlyCollection<bool> EndsWith(string query, IReadOnlyCollection<string> toTest)
        {
            return toTest.Select(item => EndsWith(query, item)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-ends-with")]
        public static IReadOnlyCollection<bool> EndsWith(IReadOnlyCollection<string> query, string toTest)
        {
            return query.Select(item => EndsWith(item, toTest)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-ends-with")]
        public static IReadOnlyCollection<bool> EndsWith(IReadOnlyCollection<string> query, IReadOnlyCollection<string> toTest)
        {
            return BagWithBagTest(query, toTest, (q,t) => t.EndsWith(q));    
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-contains")]
        public static bool Contains(string query, string toTest)
        {
            // The first argument is the text sought; string.Contains compares ordinally, unlike
            // the culture-aware StartsWith and EndsWith.
            return toTest.Contains(query);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-contains")]
        public static IReadOnlyCollection<bool> Contains(string query, IReadOnlyCollection<string> toTest)
        {
            return toTest.Select(item => Contains(query, item)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-contains")]
        public static IReadOnlyCollection<bool> Contains(IReadOnlyCollection<string> query, string toTest)
        {
            return query.Select(item => Contains(item, toTest)).ToArray();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-contains")]
        public static IReadOnlyCollection<bool> Contains(IReadOnlyCollection<string> query, IReadOnlyCollection<string> toTest)
        {
            return BagWithBagTest(query, toTest, (q,t) => t.Contains(q));
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:3.0:function:string-substring")]
        public static string Substring(string source, long start, long end)
        {
            // Start must index an existing character, so an empty source always throws, and
            // "abcdef" with start 6 throws.
            if (start < 0 || start >= source.Length)
            {
                throw new PolicyProcessingErrorException($"{nameof(start)} value {start} is not valid for string {source}");
            }

            // The end index is exclusive and -1 means "to the end"; for example "abcdef" from 2
            // with -1 gives "cdef", with 4 gives "cd".
            if (end < -1 || end > source.Length || (end != -1 && end < start))
            {
                throw new PolicyProcessingErrorException($"{nameof(end)} value {end} is out of bounds for string {source} from {nameof(start)} {start}");
            }

            // The checks above keep both indices within the string length, so the casts to int
            // cannot truncate.
            return end == -1 ? source.Substring((int)start) : source.Substring((int)start, (int)(end - start));
        }

        [PolicyFunction("urn:cydetra:function:to-string")]
        public static string BagToString<T>(IReadOnlyCollection<T> bag)
        {
            return BagToString(bag, StandardBagStringDelimiter);
        }

        [PolicyFunction("urn:cydetra:function:to-string")]
        public static string DateTimeBagToString(IReadOnlyCollection<DateTime> bag)
        {
            // Kept apart from the generic overload so that each DateTime is rendered by
            // FromDateTime rather than by its culture-dependent ToString.
            return DateTimeBagToString(bag, StandardBagStringDelimiter);
        }

        [PolicyFunction("urn:cydetra:function:to-string")]
        public static string DateTimeBagToString(IReadOnlyCollection<DateTime> bag, string delimiter)
        {
            // The flag puts the delimiter before every item except the first; an empty bag yields
            // an empty string.
            var isNotFirst = false;
            var stringBuilder = new StringBuilder();
            foreach (var item in bag)
            {
                if (isNotFirst)
                {
                    stringBuilder.Append(delimiter);
                }

                isNotFirst = true;
                stringBuilder.Append(FromDateTime(item));
            }

            return stringBuilder.ToString();
        }

        [PolicyFunction("urn:cydetra:function:to-string")]
        public static string BagToString<T>(IReadOnlyCollection<T> bag, string delimiter)
        {
            // string.Join calls ToString on each item and writes null items as empty text.
            return string.Join(delimiter, bag);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-normalize-to-lower-case")]
        public static string ToLower(string input)
        {
            // ToLower without arguments applies the current culture's casing rules.
            return input.ToLower();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-normalize-to-lower-case")]
        public static IReadOnlyCollection<string> ToLower(IReadOnlyCollection<string> input)
        {
            return input.Select(item => item.ToLower()).ToArray();
        }

        internal const string StringIgnoreCaseIdentifier = "urn:oasis:names:tc:xacml:3.0:function:string-equal-ignore-case";
        
        [PolicyFunction(StringIgnoreCaseIdentifier)]
        public static bool IsEqualIgnoreCase(string lhs, string rhs)
        {
            // Ordinal ignore-case comparison, independent of culture; two nulls compare equal.
            return String.Compare(lhs, rhs, System.StringComparison.OrdinalIgnoreCase) == 0;
        }

        [PolicyFunction(StringIgnoreCaseIdentifier)]
        public static bool IsEqualIgnoreCase(IReadOnlyCollection<string> lhsBag, string rhs)
        {
            // True when any bag entry matches, or every entry for a bag from all(); an empty bag
            // gives false, or true from all().
            Func<string, bool> matches = lhs => IsEqualIgnoreCase(lhs, rhs);
            return lhsBag is AllAttributeBag<string> ? lhsBag.All(matches) : lhsBag.Any(matches);
        }

        [PolicyFunction(StringIgnoreCaseIdentifier)]
        public static bool IsEqualIgnoreCase(string lhs, IReadOnlyCollection<string> rhsBag)
        {
            // Equality is symmetric, so the arguments are swapped to reuse the bag-first overload
            // and its all() handling.
            return IsEqualIgnoreCase(rhsBag, lhs);
        }

        [PolicyFunction(StringIgnoreCaseIdentifier)]
        public static bool IsEqualIgnoreCase(IReadOnlyCollection<string> lhsBag, IReadOnlyCollection<string> rhsBag)
        {
            // Compares the bags as sets after lowercasing with the current culture. The counts
            // must match and each lhs item must appear in rhs, so order does not matter.
            // Duplicates are checked only through the count, so ["A", "a"] against ["a", "b"]
            // gives true.
            var rhsBagSet = new HashSet<string>(rhsBag.Select(item => item.ToLower()));
            return lhsBag.Count == rhsBag.Count &&
                   lhsBag.All(item => rhsBagSet.Contains(item.ToLower()));
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-normalize-space")]
        public static string Trim(string input)
        {
            // Removes leading and trailing whitespace only; runs of spaces inside the string are
            // kept.
            return input.Trim();
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:string-normalize-space")]
        public static IReadOnlyCollection<string> Trim(IReadOnlyCollection<string> input)
        {
            return input.Select(Trim).ToArray();
        }
    }
}
