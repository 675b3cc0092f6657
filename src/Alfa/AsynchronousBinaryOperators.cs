using System;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Represents a class containing specific ALFA operator implementations of such operators perfomed asynchronously.
    /// </summary>
    internal class AsynchronousBinaryOperators
    {
        /// <summary>
        /// Performs a Logical AND (&amp;&amp;) between 2 boolean values where a source is a promise for the value.
        /// </summary>
        /// <param name="lhs">The lhs boolean value source.</param>
        /// <param name="rhs">The rhs boolean value source.</param>
        /// <returns>The result of performing the operation.</returns>
        public static async Task<bool> And(Task<bool> lhs, Task<bool> rhs)
        {
            // The lhs is awaited first, and rhs is awaited only when lhs is true. When lhs is
            // false, a fault in rhs is never observed here.
            var lhsr = await lhs.ConfigureAwait(false);
            if (lhsr)
                lhsr &= await rhs.ConfigureAwait(false);
            return lhsr;
        }

        /// <summary>
        /// Performs a Logical AND (&amp;&amp;) between 2 boolean values where the rhs argument is a promise for the value.
        /// </summary>
        /// <param name="lhs">The lhs boolean value source.</param>
        /// <param name="rhs">The rhs boolean value source.</param>
        /// <returns>The result of performing the operation.</returns>
        public static async Task<bool> And(bool lhs, Task<bool> rhs) => await rhs.ConfigureAwait(false) & lhs;

        /// <summary>
        /// Performs a Logical AND (&amp;&amp;) between 2 boolean values where the lhs argument is a promise for the value.
        /// </summary>
        /// <param name="lhs">The lhs boolean value source.</param>
        /// <param name="rhs">The rhs boolean value source.</param>
        /// <returns>The result of performing the operation.</returns>
        public static Task<bool> And(Task<bool> lhs, bool rhs) => And(rhs, lhs);

        /// <summary>
        /// Performs a Logical OR (||) between 2 boolean values where a source is a promise for the value.
        /// </summary>
        /// <param name="lhs">The lhs boolean value source.</param>
        /// <param name="rhs">The rhs boolean value source.</param>
        /// <returns>The result of performing the operation.</returns>
        public static async Task<bool> Or(Task<bool> lhs, Task<bool> rhs)
        {
            // The rhs is awaited only when lhs is false. A true lhs returns at once and ignores
            // any rhs fault.
            var lhsr = await lhs.ConfigureAwait(false);
            if (!lhsr)
                lhsr = await rhs.ConfigureAwait(false);
            return lhsr;
        }

        /// <summary>
        /// Performs a Logical OR (||) between 2 boolean values where the rhs argument is a promise for the value.
        /// </summary>
        /// <param name="lhs">The lhs boolean value source.</param>
        /// <param name="rhs">The rhs boolean value source.</param>
        /// <returns>The result of performing the operation.</returns>
        public static async Task<bool> Or(bool lhs, Task<bool> rhs)
        {
            var lhsr = lhs;
            if (!lhsr)
                lhsr = await rhs.ConfigureAwait(false);
            return lhsr;
        }

        /// <summary>
        /// Performs a Logical OR (||) between 2 boolean values where an argument is a promise for the value.
        /// </summary>
        /// <param name="lhs">The lhs boolean value source.</param>
        /// <param name="rhs">The rhs boolean value source.</param>
        /// <returns>The result of performing the operation.</returns>
        public static async Task<bool> Or(Task<bool> lhs, bool rhs) => await lhs.ConfigureAwait(false) | rhs;
    }
}
