using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cydetra.Enforcer.Services.PropertyAccess;

namespace Cydetra.Enforcer.PolicyModels.StructuredAttributes
{
    /// <summary>
    /// Reads the fields of a structured attribute from the public properties of TSource. A field is
    /// named by its <see cref="StructuredAttributeFieldNameAttribute"/>, or else by the property name.
    /// </summary>
    internal class DynamicSource<TSource>
    {
        private readonly Lazy<Dictionary<string, string>> fieldToProperty = new Lazy<Dictionary<string, string>>(CreateFieldMap);

        private readonly PropertyAccessor<TSource> propertyAccessor = new PropertyAccessor<TSource>();

        /// <summary>
        /// A field no property binds gives no values; a collection-valued property gives one value
        /// per element.
        /// </summary>
        public IReadOnlyCollection<T> Get<T>(TSource source, string fieldName)
        {
            if (!fieldToProperty.Value.TryGetValue(fieldName, out var propertyName))
            {
                return Array.Empty<T>();
            }

            return propertyAccessor.GetValue(source, propertyName) switch
            {
                null => Array.Empty<T>(),
                IEnumerable values and not string => values.Cast<object>().Select(ConvertValue<T>).ToArray(),
                var value => new[] { ConvertValue<T>(value) }
            };
        }

        private static T ConvertValue<T>(object value)
        {
            if (value is T typed)
            {
                return typed;
            }

            try
            {
                // Widens the integral types to the long that policies use, for example.
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception e) when (e is InvalidCastException or FormatException or OverflowException)
            {
                throw new DynamicSourceException($"Value of type '{value?.GetType()}' on type '{typeof(TSource).FullName}' can not be read as '{typeof(T)}'");
            }
        }

        private static Dictionary<string, string> CreateFieldMap()
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var property in typeof(TSource).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var fieldName = property.GetCustomAttribute<StructuredAttributeFieldNameAttribute>()?.Name ?? property.Name;
                if (!fields.TryAdd(fieldName, property.Name))
                {
                    throw new MultipleFieldBindingsException(typeof(TSource));
                }
            }

            return fields;
        }
    }
}
