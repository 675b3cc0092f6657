/*
 * Offers generic bag operations to policies as functions over read-only collections of any element
 * type.
 */
using Cydetra.Enforcer.PAP.Functions;

namespace Cydetra.Enforcer.Oasis.Functions;

public static class BagFunctions
{
    [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-one-and-only")]
    public static T Single<T>(IReadOnlyCollection<T> bag)
    {
        // An empty bag, or one with two or more items, throws PolicyProcessingErrorException with
        // the count, e.g. "Called Single on bag with 0 items".
        if (bag.Count != 1)
            throw new PolicyProcessingErrorException($"Called {nameof(Single)} on bag with {bag.Count} items");

        return bag.Single();
    }

    [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-bag-size")]
    public static long Size<T>(IReadOnlyCollection<T> bag) => bag.Count;

    [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-is-in")]
    public static bool Contains<T>(T itemToCheck, IReadOnlyCollection<T> bag) => bag.Contains(itemToCheck);

    [PolicyFunction("urn:oasis:names:tc:xacml:x.x:function:type-bag")]
    public static IReadOnlyCollection<T> ToBag<T>(params T[] items) => items;
}
