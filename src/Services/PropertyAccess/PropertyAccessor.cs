/*
 * Reads a property by name from a value of type T through a compiled expression, caching one
 * accessor per property name, so repeated reads of the same name reuse the compiled delegate.
 */
using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace Cydetra.Enforcer.Services.PropertyAccess
{
    internal class PropertyAccessor<T>
    {
        private readonly ConcurrentDictionary<string, Func<T, object>> propertyAccessors = [];

        public object GetValue(T source, string propertyName)
        {
            return this.propertyAccessors.GetOrAdd(propertyName, GetPropertyAccessor)(source);
        }

        private Func<T, object> GetPropertyAccessor(string propertyName)
        {
            var parameterExpression = Expression.Parameter(typeof(T));
            // The lambda converts the property value to object, which boxes value types;
            // Expression.Property throws when T has no property with that name.
            return Expression.Lambda<Func<T, object>>(
                Expression.Convert(
                    Expression.Property(parameterExpression, propertyName),
                    typeof(object)),
                parameterExpression).Compile();
        }
    }
}
