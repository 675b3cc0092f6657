using System;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents a Alfa binary operator performed asynchronously which resolves to a value.
    /// </summary>
    /// <typeparam name="TResult">The expected return type of the resolved value.</typeparam>
    internal abstract class AsynchronousBinaryOperator<TResult>
    {
        /// <summary>
        /// Applies the operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The left hand value.</param>
        /// <param name="rhs">The right hand value.</param>
        /// <returns>The resolved value.</returns>
        protected abstract TResult ApplyOperator<T>(T lhs, T rhs) where T : IComparable<T>;

        /// <summary>
        /// Applies the operator on an attribute bag against another attribute bag.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The left lhs attribute bag.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>The resolved value.</returns>
        protected abstract TResult ApplyOperator<T>(AttributeBag<T> lhs, AttributeBag<T> rhs) where T : IComparable<T>;

        /// <summary>
        /// Applies the operator on an value against in an attribute bag.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhs">The rhs attribute bag.</param>
        /// <returns>The resolved value.</returns>
        protected abstract TResult ApplyOperator<T>(T lhs, AttributeBag<T> rhs) where T : IComparable<T>;

        /// <summary>
        /// Applies the operator on an attribute bag against a value.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The left hand side attribute bag.</param>
        /// <param name="rhs">The right hand side value.</param>
        /// <returns>The resolved value.</returns>
        protected abstract TResult ApplyOperator<T>(AttributeBag<T> lhs, T rhs) where T : IComparable<T>;

        /// <summary>
        /// Applies the operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhsSource">The left hand value source.</param>
        /// <param name="rhs">The right hand side value.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(Task<T> lhsSource, T rhs) where T : IComparable<T>
        {
            // The task is awaited before the operator runs, so a faulted source rethrows its
            // exception here and ApplyOperator is never called. ConfigureAwait(false) lets the
            // rest run without the caller's synchronization context.
            var lhs = await lhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        /// Applies the operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhsSource">The lhs value source.</param>
        /// <param name="rhsSource">The rhs value source.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(Task<T> lhsSource, Task<T> rhsSource) where T : IComparable<T>
        {
            // Both sources are awaited in turn, lhs first. An lhs fault is rethrown before rhs is
            // observed, so an rhs fault in that case stays unobserved. Both tasks are already
            // started by the caller, so this order does not serialize their work.
            var lhs = await lhsSource.ConfigureAwait(false);
            var rhs = await rhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        /// Applies the operator between 2 values.
        /// </summary>
        /// <typeparam name="T">The left and right hand side value types.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhsSource">The rhs value source.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(T lhs, Task<T> rhsSource) where T : IComparable<T>
        {
            var rhs = await rhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        ///  Applies the operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The attribute bag value type.</typeparam>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhs">The rhs value.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(Task<AttributeBag<T>> lhsSource, T rhs) where T : IComparable<T>
        {
            // Overload resolution picks the bag-versus-value ApplyOperator, so the result follows
            // the any-element rule of the subclass.
            var lhs = await lhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        /// Applies the operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The attribute bag value type.</typeparam>
        /// <param name="lhsSource">The lhs attribute bag.</param>
        /// <param name="rhsSource">The rhs value source.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(Task<AttributeBag<T>> lhsSource, Task<T> rhsSource) where T : IComparable<T>
        {
            // The lhs bag is awaited before the rhs value. A faulted lhs stops the method before
            // rhs is read.
            var lhs = await lhsSource.ConfigureAwait(false);
            var rhs = await rhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        /// Applies the operator between 2 attribute bags.
        /// </summary>
        /// <typeparam name="T">The attribute bag value type.</typeparam>
        /// <param name="lhsSource">The lhs attribute bag source.</param>
        /// <param name="rhsSource">The rhs attribute bag source.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(Task<AttributeBag<T>> lhsSource, Task<AttributeBag<T>> rhsSource) where T : IComparable<T>
        {
            // Two bags resolve to the bag-versus-bag overload, a nested any-match. Either bag
            // being empty yields false for the boolean operators.
            var lhs = await lhsSource.ConfigureAwait(false);
            var rhs = await rhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        /// Applies the operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The attribute bag value type.</typeparam>
        /// <param name="lhs">The lhs value.</param>
        /// <param name="rhsSource">The rhs attribute bag source.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(T lhs, Task<AttributeBag<T>> rhsSource) where T : IComparable<T>
        {
            var rhs = await rhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }

        /// <summary>
        /// Applies the operator between an attribute bag and a value.
        /// </summary>
        /// <typeparam name="T">The attribute bag value type.</typeparam>
        /// <param name="lhsSource">The lhs value source.</param>
        /// <param name="rhsSource">The rhs attribute bag source.</param>
        /// <returns>The resolved value.</returns>
        public async Task<TResult> Operator<T>(Task<T> lhsSource, Task<AttributeBag<T>> rhsSource) where T : IComparable<T>
        {
            var lhs = await lhsSource.ConfigureAwait(false);
            var rhs = await rhsSource.ConfigureAwait(false);
            return this.ApplyOperator(lhs, rhs);
        }
    }
}
