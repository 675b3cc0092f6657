using System;
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.Alfa;

namespace Cydetra.Enforcer;

/// <summary>
/// An AttributeBag that returns true whenever all of the values return true from some predicate.
/// </summary>
/// <typeparam name="T">The value type, which must implement IComparable{T}, eg string, int32, datetime etc.</typeparam>
class AllAttributeBag<T> : AttributeBag<T> where T : IComparable<T>
{
    public AllAttributeBag(IReadOnlyCollection<T> values) : base(values)
    {
    }

    /// <summary>
    /// Although named "compare", this method compares using some predicate [that happens to include some comparisons] to see is ALL of the values returns true.
    /// </summary>
    /// <param name="predicate"></param>
    /// <returns></returns>
    protected override bool BagCompare(Func<T, bool> predicate)
    {
        // On an empty bag All returns true.
        return values.All(predicate);
    }
}
