using System;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents the ALFA greater than or equal to operator performed asynchronously.
    /// </summary>
    internal class AsynchronousGreaterThanAndEqualToOperator : AsynchronousBinaryOperator<bool>
    {
        /// <summary>
        /// Applies the greater than and equal to operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if the lhs value is greater than or equal to the rhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, T rhs)
        {
            // Ordering follows CompareTo. For strings that means the comparison rules of the
            // string type's CompareTo implementation.
            return lhs.CompareTo(rhs) >= 0;
        }

        /// <summary>
        /// Applies the greater than and equal to operator between 2 attribute bags.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one item in the lhs attribute bag is greater than or equal to an item in the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, AttributeBag<T> rhs)
        {
            // This is true when some lhs element is at least some rhs element. For example, {1,5}
            // >= {3,9} is true because 5 >= 3.
            return lhs >= rhs;
        }

        /// <summary>
        /// Applies the greater than and equal to operator between an value and an attribute bag.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if the lhs value if greater than or equal to at least one item in the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, AttributeBag<T> rhs)
        {
            return lhs >= rhs;
        }

        /// <summary>
        /// Applies the greater than and equal to operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The value types of the lhs and rhs.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if at least one item in the lhs attribute bag is greater than or equal to the rhs value otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, T rhs)
        {
            return lhs >= rhs;
        }
    }
}
