using System;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents the ALFA less than and equal to operator performed asynchronously.
    /// </summary>
    internal class AsynchronousLessThanAndEqualToOperator : AsynchronousBinaryOperator<bool>
    {
        /// <summary>
        /// Applies the less than and equal to operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if the lhs value is less than or equal to the rhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, T rhs)
        {
            // Ordering comes only from T's CompareTo.
            return lhs.CompareTo(rhs) <= 0;
        }

        /// <summary>
        /// Applies the less than and equal to operator between 2 attribute bags.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if the lhs attribute bag contains at least one value which is less than or equal to at least one value from the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, AttributeBag<T> rhs)
        {
            // This is true when some lhs element is at most some rhs element. For example, {5,9}
            // <= {3,6} is true because 5 <= 6.
            return lhs <= rhs;
        }

        /// <summary>
        /// Applies the less than and equal to operator between a value and an attribute bag.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one value in the rhs attribute bag is greater than or equal to the lhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, AttributeBag<T> rhs)
        {
            // This is true when the bag holds at least one element at least as large as lhs. For
            // example, 4 <= {1,4} is true.
            return lhs <= rhs;
        }

        /// <summary>
        /// Applies the less than and equal to operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if at least one value in the lhs attribute bag is less than or equal to rhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, T rhs)
        {
            return lhs <= rhs;
        }
    }
}
