/*
 * Generic set operations over read-only bags, built on LINQ and returned as ReadOnlyCollection.
 * AtLeastOneMemberOf and IsEqual are derived from Intersection and IsSubset.
 */
using Cydetra.Enforcer.PAP.Functions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cydetra.Enforcer.Oasis.Functions
{
    public static partial class SetFunctions
    {
        [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-intersection")]
        public static IReadOnlyCollection<T> Intersection<T>(IReadOnlyCollection<T> first, IReadOnlyCollection<T> second)
        {
            // Intersect uses the default equality comparer and yields the distinct items of first
            // that occur in second, in first's order, so [1, 1, 2] with [1, 3] gives [1].
            var list = first.Intersect(second).ToList();
            return new ReadOnlyCollection<T>(list);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-at-least-one-member-of")]
        public static bool AtLeastOneMemberOf<T>(IReadOnlyCollection<T> members, IReadOnlyCollection<T> target)
        {
            // An empty bag on either side gives false.
            return Intersection(members, target).Count > 0;
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-union")]
        public static IReadOnlyCollection<T> Union<T>(IReadOnlyCollection<T> first, IReadOnlyCollection<T> second)
        {
            // Union also drops duplicates, keeping first's items before second's: [1, 2] with [2,
            // 3] gives [1, 2, 3].
            var list = first.Union(second).ToList();
            return new ReadOnlyCollection<T>(list);
        }

        [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-set-equals")]
        public static bool IsEqual<T>(IReadOnlyCollection<T> first, IReadOnlyCollection<T> second)
        {
            // True only when IsSubset holds in both directions.
            return IsSubset(first, second) && IsSubset(second, first);
        }
    }
}
