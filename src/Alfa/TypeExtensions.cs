/*
 * Reflection helpers that classify expression result types. They tell whether a type is a Task<T>,
 * an attribute bag (bare or inside a Task) or a read-only collection, and which element type lies
 * at the bottom of nested generic types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa
{
    internal static class TypeExtensions
    {
        public static bool IsAttributeBag(this Type type)
        {
            // Recursive, so Task<AttributeBag<T>> and Task<Task<AttributeBag<T>>> both count as
            // bags.
            return type.IsGenericType
                && (type.GetGenericTypeDefinition() == typeof(AttributeBag<>)
                    || IsAsyncResult(type) && IsAttributeBag(type.GenericTypeArguments[0]));
        }

        public static bool IsReadOnlyCollection(this Type type)
        {
            // Unwraps a single Task level only, then accepts IReadOnlyCollection<T> itself or any
            // type implementing it.
            if (IsAsyncResult(type))
            {
                type = type.GetGenericArguments()[0];
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IReadOnlyCollection<>))
            {
                return true;
            }

            return type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IReadOnlyCollection<>));
        }

        public static bool IsAsyncResult(this Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>);
        }

        /// <summary>
        /// Follows the first generic argument at every level, e.g.
        /// Task&lt;AttributeBag&lt;int&gt;&gt; gives int; a non-generic type is returned unchanged.
        /// </summary>
        public static Type GetUnderlyingType(this Type type)
        {
            if (type.IsGenericType)
            {
                return type.GenericTypeArguments[0].GetUnderlyingType();
            }

            return type;
        }
    }
}
