using System;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents the ALFA greater than operator performed asynchronously.
    /// </summary>
    internal class AsynchronousGreaterThanOperator : AsynchronousBinaryOperator<bool>
    {
        /// <summary>
        /// Applies the greater than operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if the lhs value is greater than the rhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, T rhs)
        {
            // Ordering comes only from T's CompareTo.
            return lhs.CompareTo(rhs) > 0;
        }

        /// <summary>
        /// Applies the greater than operator between 2 attribute bags.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one value in the lhs attribute bag is greater than a value in the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, AttributeBag<T> rhs)
        {
            // This is true when some lhs element exceeds some rhs element. For example, {1,5} >
            // {3,9} is true because 5 > 3, and {} > {1} is false.
            return lhs > rhs;
        }

        /// <summary>
        /// Applies the greater than operator between a value and an attribute bag.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if the lhs value is greater than any value in the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, AttributeBag<T> rhs)
        {
            // This is true when lhs exceeds at least one bag element, not all of them. For
            // example, 4 > {3,9} is true.
            return lhs > rhs;
        }

        /// <summary>
        /// Applies the greater than operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if any value in the lhs attribute bag is greater than the rhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, T rhs)
        {
            return lhs > rhs;
        }
    }
}
