using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// An ALFA AttributeBag representing a list of values.
    /// </summary>
    /// <typeparam name="T">The type of the AttributeBag values.</typeparam>
    internal class AttributeBag<T> : IReadOnlyCollection<T> where T : IComparable<T>
    {
        /// <summary>
        /// The values contained in the attribute bag.
        /// </summary>
        protected readonly IReadOnlyCollection<T> values;

        /// <summary>
        /// Casts an <see cref="AttributeBag{T}"/> of one type to an <see cref="AttributeBag{T}"/> of another type.
        /// </summary>
        /// <typeparam name="TDest">The destination type of the <see cref="AttributeBag{T}"/>.</typeparam>
        /// <returns>The cast <see cref="AttributeBag{T}"/>.</returns>
        public AttributeBag<TDest> Cast<TDest>() where TDest : IComparable<TDest>
        {
            // Each element goes through Convert.ChangeType, so the element type must support
            // IConvertible. A failed conversion throws while building the array, and no partial
            // bag is returned. ToArray makes the new bag a snapshot: later changes to this bag's
            // source collection do not reach it.
            return new AttributeBag<TDest>(
                            this
                            .Select(i => (TDest)Convert.ChangeType(i, typeof(TDest)))
                            .ToArray());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeBag{T}"/> class.
        /// </summary>
        /// <param name="values">The values to contain in the attribute bag.</param>
        public AttributeBag(IReadOnlyCollection<T> values) { this.values = values; }
       /// <inheritdoc/>
        public IEnumerator<T> GetEnumerator() => values.GetEnumerator();

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Checks if at least one element of the attribute bag is equal to the specified value.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if at least one element of the attribute bag is equal to the value otherwise false.</returns>
        public static bool operator == (AttributeBag<T> lhsSource, T rhs) => lhsSource.BagCompare(i => i.CompareTo(rhs) == 0);

        /// <summary>
        /// Checks if at least one element of the attribute bag is equal to the specified value.
        /// </summary>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one element of the attribute bag is equal to the value otherwise false.</returns>
        public static bool operator == (T lhs, AttributeBag<T> rhs) => rhs == lhs;

        /// <summary>
        /// Checks if at least one element of the attribute bag is not equal to the specified value.
        /// </summary>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one element of the attribute bag is not equal to the specified value otherwise false.</returns>
        public static bool operator != (T lhs, AttributeBag<T> rhs) => rhs != lhs;

        /// <summary>
        /// Performs a comparison on the bag in which at least one element must match the specified predicate. 
        /// </summary>
        /// <param name="predicate">The comparison predicate to apply.</param>
        /// <returns>True if the comparison matches for at least one element.</returns>
        protected virtual bool BagCompare(Func<T, bool> predicate)
        {
            // Any over an empty bag returns false, so every bag comparison is false when either
            // side is empty. For example, an empty bag != 5 is false, and so is an empty bag == 5.
            // A null element makes CompareTo throw a NullReferenceException for that element.
            return this.values.Any(predicate);
        }

        /// <summary>
        /// Checks if the lhs attribute bag contains at least one element which is contained with the rhs attribute bag.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains at least one element which is contained with the rhs attribute bag otherwise false.</returns>
        public static bool operator == (AttributeBag<T> lhsSource, AttributeBag<T> rhsSource) 
        {
            // An AllAttributeBag on the right is handed to its own == by swapping the operands, so
            // its semantics apply instead of the any-element rule. The null check is a pattern, so
            // it does not resolve to the bag-versus-bag != operator.
            if (rhsSource is AllAttributeBag<T> && lhsSource is not null)
            {
                // The operands are swapped, so the AllAttributeBag is now on the left. This
                // resolves to a static == with a bag on each side. If AllAttributeBag declares no
                // == of its own, this call re-enters the same operator, where the type test fails
                // on the swapped operands.
                return rhsSource == lhsSource;
            }
            // This is a nested any-match: the result is true when some lhs element equals some rhs
            // element. For example, {1,2} == {2,3} is true, and {1} == {} is false.
            return lhsSource.BagCompare(i => rhsSource.BagCompare(rhs => rhs.CompareTo(i) == 0));
        }
        
        /// <summary>
        /// Checks if the lhs attribute bag contains at least one element which differs from an element of the rhs attribute bag.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains at least one element which differs from an element of the rhs attribute bag otherwise false.</returns>
        public static bool operator != (AttributeBag<T> lhsSource, AttributeBag<T> rhsSource)
        {
            // The redirect mirrors ==.
            if (rhsSource is AllAttributeBag<T> && lhsSource is not null)
            {
                return rhsSource != lhsSource;
            }
            // The result is true when some pair differs, so != is not the negation of ==. For
            // example, {1,2} != {1,2} is true because 1 differs from 2. A bag {1} != {1} is false.
            return lhsSource.BagCompare(i => rhsSource.BagCompare(rhs => rhs.CompareTo(i) != 0));
        }

        /// <summary>
        /// Checks if the attribute bag contains at least one element which is not equal to the specified value.
        /// </summary>
        /// <param name="lhsSource">The attribute bag.</param>
        /// <param name="rhs">The specified value.</param>
        /// <returns>True if the attribute bag contains at least one element which is not equal to the specified value otherwise false.</returns>
        public static bool operator != (AttributeBag<T> lhsSource, T rhs) => lhsSource.BagCompare(i => i.CompareTo(rhs) != 0);

        /// <summary>
        /// Checks if the lhs attribute bag contains any element which is greater than or equal to the specified value.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhs">The specified value.</param>
        /// <returns>True if the lhs attribute bag contains any element which is greater than or equal to the specified value otherwise false.</returns>
        public static bool operator >=(AttributeBag<T> lhsSource, T rhs) => lhsSource.BagCompare(lhs => lhs.CompareTo(rhs) >= 0);

        /// <summary>
        /// Checks if the lhs attribute bag contains any element which is greater than or equal to any element in the rhs attribute bag.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains any element which is greater than or equal to any element in the rhs attribute bag otherwise false.</returns>
        public static bool operator >=(AttributeBag<T> lhsSource, AttributeBag<T> rhsSource) => lhsSource.BagCompare(lhs => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) >= 0));

        /// <summary>
        /// Checks if the specified value is greater than or equal to any element in the rhs attribute bag.
        /// </summary>
        /// <param name="lhs">The specified value.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the specified value is greater than or equal to any element in the rhs attribute bag otherwise false.</returns>
        public static bool operator >=(T lhs, AttributeBag<T> rhsSource) => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) >= 0);

        /// <summary>
        /// Checks if the attribute bag contains any element which is greater than the specified value.
        /// </summary>
        /// <param name="lhsSource">The attribute bag.</param>
        /// <param name="rhs">The specified value.</param>
        /// <returns>True if the attribute bag contains any element greater than the specified value otherwise false.</returns>
        public static bool operator >(AttributeBag<T> lhsSource, T rhs) => lhsSource.BagCompare(lhs => lhs.CompareTo(rhs) > 0);

        /// <summary>
        /// Checks if the attribute bag contains any element lower than the specified value.
        /// </summary>
        /// <param name="lhsSource">The attribute bag.</param>
        /// <param name="rhs">The specified value.</param>
        /// <returns>True if the attribute bag contains any element lower than the specified value otherwise false.</returns>
        public static bool operator <(AttributeBag<T> lhsSource, T rhs) => lhsSource.BagCompare(lhs => lhs.CompareTo(rhs) < 0);

        /// <summary>
        /// Checks if the lhs attribute bag contains any value greater than any value in the rhs attribute bag.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains any value greater than any value in the rhs bag otherwise false.</returns>
        public static bool operator >(AttributeBag<T> lhsSource, AttributeBag<T> rhsSource) => lhsSource.BagCompare(lhs => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) > 0));

        /// <summary>
        /// Checks if the lhs attribute bag contains any value less than any value in the rhs attribute bag.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains any value less than any value in the rhs bag otherwise false.</returns>
        public static bool operator <(AttributeBag<T> lhsSource, AttributeBag<T> rhsSource) => lhsSource.BagCompare(lhs => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) < 0));

        /// <summary>
        /// Checks if any value in the rhs attribute bag is less than the specified value.
        /// </summary>
        /// <param name="lhs">The specified value</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if any value in the rhs attribute bag is less than the specified value otherwise false.</returns>
        public static bool operator >(T lhs, AttributeBag<T> rhsSource) => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) > 0);

        /// <summary>
        /// Checks if any value in the rhs attribute bag is greater than the specified value.
        /// </summary>
        /// <param name="lhs">The specified value</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if any value in the rhs attribute bag is greater than the specified value otherwise false.</returns>
        public static bool operator <(T lhs, AttributeBag<T> rhsSource) => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) < 0);

        /// <summary>
        /// Checks if the lhs attribute bag contains any value less than or equal to any value in the rhs attribute bag.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains any value less than or equal to any value in the rhs bag otherwise false.</returns>
        public static bool operator <=(AttributeBag<T> lhsSource, AttributeBag<T> rhsSource) => lhsSource.BagCompare(lhs => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) <= 0));

        /// <summary>
        /// Checks if the lhs attribute bag contains any value less than or equal to the specified value.
        /// </summary>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhs">The specified value.</param>
        /// <returns>True if the lhs attribute bag contains any value less than or equal to the specified value otherwise false.</returns>
        public static bool operator <=(AttributeBag<T> lhsSource, T rhs) => lhsSource.BagCompare(lhs => lhs.CompareTo(rhs) <= 0);

        /// <summary>
        /// Checks if any value in the rhs attribute bag is greater than or equal to the specified value.
        /// </summary>
        /// <param name="lhs">The specified value.</param>
        /// <param name="rhsSource">The rhs attribute bag.</param>
        /// <returns>True if the rhs attribute bag contains any value greater than or equal to the specified value otherwise false.</returns>
        public static bool operator <=(T lhs, AttributeBag<T> rhsSource) => rhsSource.BagCompare(rhs => lhs.CompareTo(rhs) <= 0);

        /// <summary>
        /// Gets the number of values in attribute bag.
        /// </summary>
        public int Count => values.Count;
    }
}
