using System;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents the ALFA not equal operator performed asynchronously.
    /// </summary>
    internal class AsynchronousNotEqualOperator : AsynchronousBinaryOperator<bool>
    {
        /// <summary>
        /// Applies the not equal operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if the values are not equal otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, T rhs)
        {
            // Inequality means CompareTo is nonzero, so values that compare as equal count as
            // equal.
            return lhs.CompareTo(rhs) != 0;
        }

        /// <summary>
        /// Applies the not equal operator between 2 attribute bags.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one item from the lhs attribute bag does not match an item in the rhs attribute bag otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, AttributeBag<T> rhs)
        {
            // This is true when any pair differs. For example, {1,2} != {1,2} is true, and only
            // identical single-valued bags, or an empty side, give false.
            return lhs != rhs;
        }

        /// <summary>
        /// Applies the not equal operator on a value against an attribute bag.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>True if at least one item from the rhs attribute bag does not match the value otherwise false.</returns>
        protected override bool ApplyOperator<T>(T lhs, AttributeBag<T> rhs)
        {
            // This is true when any bag element differs from lhs. For example, 1 != {1,2} is true,
            // and an empty bag gives false.
            return lhs != rhs;
        }

        /// <summary>
        /// Applies the not equal operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>True if at least one item from the lhs attribute bag does not match the value otherwise false.</returns>
        protected override bool ApplyOperator<T>(AttributeBag<T> lhs, T rhs)
        {
            return lhs != rhs;
        }
    }
}
