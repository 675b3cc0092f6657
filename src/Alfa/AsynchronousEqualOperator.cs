using System;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents the ALFA equal operator asynchronously.
    /// </summary>
    internal class AsynchronousEqualOperator : AsynchronousBinaryOperator<bool>
    {
        /// <summary>
        /// Applies the equal operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if the values are equal otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, T rhs)
        {
            // Equality here means CompareTo returns 0, not Equals, so types whose two definitions
            // disagree follow CompareTo.
            return lhs.CompareTo(rhs) == 0;
        }

        /// <summary>
        /// Applies the equal operator on 2 attribute bags.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one item from the lhs attribute bag matches an item in the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, AttributeBag<T> rhs)
        {
            // This is true when any pair matches. An empty bag on either side gives false.
            return lhs == rhs;
        }

        /// <summary>
        /// Applies the equal operator on a value against an attribute bag.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one item from the rhs attribute bag matches the value otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, AttributeBag<T> rhs)
        {
            // This calls the value-on-the-left == operator, which swaps to the bag-first form.
            return lhs == rhs;
        }

        /// <summary>
        /// Applies the equal operator on an attribute bag against a value.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if at least one item in the lhs attribute bag matches the specified value otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, T rhs)
        {
            return lhs == rhs;
        }
    }
}
