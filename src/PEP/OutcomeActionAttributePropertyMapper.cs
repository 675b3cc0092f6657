/*
 * Maps policy attribute values onto the public properties of a parameter class, choosing only
 * properties that carry PolicyAttributeAttribute. The constructor validates TParameter once,
 * rejecting unsupported property types and optional properties that cannot hold null.
 * CreateAttributeMappedObject builds a new instance and matches values to each attributed property
 * by id, category and value type. It converts each match through a per-type extractor, and a
 * combiner joins several matches for array properties. AreRequiredAttributesPresent builds the
 * same attributes, limited to those marked MustBePresent, so callers can find missing inputs
 * before mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PEP;

internal class OutcomeActionAttributePropertyMapper<TParameter> where TParameter : new()
{
    /// <summary>
    /// Keyed by the exact declared property type, so a property type absent here maps to null.
    /// Scalar extractors throw when one attribute holds more than one value, while array extractors
    /// return every value, or null when there are none.
    /// </summary>
    private readonly Dictionary<Type, Func<PolicyAttributeValue, object>> valueExtractorMap = new()
    {
        { typeof(string), pav => GetSingleStringValue(pav) },
        { typeof(string[]), GetMultiValue<string> },
        { typeof(bool), pav => GetSingleValue<bool>(pav) },
        { typeof(bool?), pav => GetSingleNullableValue<bool>(pav) },
        { typeof(bool[]), GetMultiValue<bool> },
        { typeof(long), pav => GetSingleValue<long>(pav) },
        { typeof(long?), pav => GetSingleNullableValue<long>(pav) },
        { typeof(long[]), GetMultiValue<long> },
        { typeof(double), pav => GetSingleValue<double>(pav) },
        { typeof(double?), pav => GetSingleNullableValue<double>(pav) },
        { typeof(double[]), GetMultiValue<double> },
        { typeof(DateTime), pav => GetSingleValue<DateTime>(pav) },
        { typeof(DateTime?), pav => GetSingleNullableValue<DateTime>(pav) },
        { typeof(DateTime[]), GetMultiValue<DateTime> },
        { typeof(Date), pav => GetSingleValue<Date>(pav) },
        { typeof(Date?), pav => GetSingleNullableValue<Date>(pav) },
        { typeof(Date[]), GetMultiValue<Date> },
        { typeof(Time), pav => GetSingleValue<Time>(pav) },
        { typeof(Time?), pav => GetSingleNullableValue<Time>(pav) },
        { typeof(Time[]), GetMultiValue<Time> },
        { typeof(TimeSpan), pav => GetSingleValue<TimeSpan>(pav) },
        { typeof(TimeSpan?), pav => GetSingleNullableValue<TimeSpan>(pav) },
        { typeof(TimeSpan[]), GetMultiValue<TimeSpan> },
        { typeof(decimal), pav => GetSingleValue<decimal>(pav) },
        { typeof(decimal?), pav => GetSingleNullableValue<decimal>(pav) },
        { typeof(decimal[]), GetMultiValue<decimal> }
    };

    /// <summary>
    /// Used only when several attribute values match one property, which SetPropertyValue allows
    /// only for array properties, so each array type in valueExtractorMap needs an entry here.
    /// </summary>
    private readonly Dictionary<Type, Func<PolicyAttributeValue[], Func<PolicyAttributeValue, object>, object>> combinerMap = new()
    {
        { typeof(string[]), CombineValues<string> },
        { typeof(bool[]), CombineValues<bool> },
        { typeof(long[]), CombineValues<long> },
        { typeof(double[]), CombineValues<double> },
        { typeof(DateTime[]), CombineValues<DateTime> },
        { typeof(Date[]), CombineValues<Date> },
        { typeof(Time[]), CombineValues<Time> },
        { typeof(TimeSpan[]), CombineValues<TimeSpan> },
        { typeof(decimal[]), CombineValues<decimal> },
    };

    /// <summary>
    /// Validation runs once per mapper, so later mapping calls can assume every attributed property
    /// has a supported type.
    /// </summary>
    public OutcomeActionAttributePropertyMapper()
    {
        var properties = typeof(TParameter).GetProperties();

        var hasAtLeastOnePolicyAttribute = false;
        foreach (var property in properties)
        {
            var metadata = property.GetCustomAttribute<PolicyAttributeAttribute>();
            if (metadata is null) continue;
            hasAtLeastOnePolicyAttribute = true;
            VerifyPropertySupported(property, metadata);
        }

        // A parameter type with no attributed property could never receive any value, so it is
        // rejected outright.
        if (hasAtLeastOnePolicyAttribute is false)
        {
            throw new OutcomeActionHandlerInvalidParameterTypeException(
                $"{typeof(TParameter).FullName} must have at least one property declared with {nameof(PolicyAttributeAttribute)}");
        }
    }

    private static void VerifyPropertySupported(PropertyInfo property, PolicyAttributeAttribute metadata)
    {
        // The element type is checked, so a long?[] property is judged as long.
        var type = GetUnderlyingType(property.PropertyType);

        if (PolicyValueMapper.SupportedRuntimeTypes.Contains(type) is false)
        {
            throw new OutcomeActionHandlerInvalidParameterTypeException(
                $"{property.DeclaringType!.FullName} properties of type {property.PropertyType } are not supported. Must be one of, or an array of, the following {String.Join(",", PolicyValueMapper.SupportedRuntimeTypes.Select(t => t.Name))}");
        }

        // An optional property must be able to hold null, so bool is rejected here while bool? or
        // string pass; properties marked MustBePresent are exempt.
        if (metadata.MustBePresent is false && property.PropertyType.IsValueType &&
            Nullable.GetUnderlyingType(property.PropertyType) is null)
        {
            throw new OutcomeActionHandlerInvalidParameterTypeException(
                $"{property.DeclaringType!.FullName} property {property.Name} is optional but cannot be set to null");
        }
    }


    /// <summary>
    /// Both string and string[] properties resolve to the same policy value type, because the
    /// element type decides it.
    /// </summary>
    private PolicyValueType GetPolicyValueType(Type typeToMap)
    {
        typeToMap = GetUnderlyingType(typeToMap);
        return PolicyValueMapper.FromRuntimeType(typeToMap);
    }

    /// <summary>
    /// The array is unwrapped before Nullable, so long?[] becomes long? and then long.
    /// </summary>
    private static Type GetUnderlyingType(Type typeToMap)
    {
        if (typeToMap.IsArray)
        {
            typeToMap = typeToMap.GetElementType()!;
        }

        var nullableType = Nullable.GetUnderlyingType(typeToMap);
        if (nullableType is not null)
        {
            typeToMap = nullableType;
        }

        return typeToMap;
    }


    /// <summary>
    /// No values gives null, and more than one value throws.
    /// </summary>
    private static string? GetSingleStringValue(PolicyAttributeValue attributeValue)
    {
        var values = attributeValue.GetValue<string>();
        if (values.Count > 1)
        {
            throw new OutcomeActionHandlerMultiValueAttributeException(attributeValue);
        }

        return values.Count is 1 ? values.Single() : null;
    }

    /// <summary>
    /// With no values, Single throws InvalidOperationException instead of returning a default,
    /// unlike the nullable and string variants.
    /// </summary>
    private static T GetSingleValue<T>(PolicyAttributeValue attributeValue)
    {
        var values = attributeValue.GetValue<T>();
        if (values.Count > 1)
        {
            throw new OutcomeActionHandlerMultiValueAttributeException(attributeValue);
        }

        return values.Single();
    }

    private static T? GetSingleNullableValue<T>(PolicyAttributeValue attributeValue) where T : struct
    {
        var values = attributeValue.GetValue<T>();
        if (values.Count > 1)
        {
            throw new OutcomeActionHandlerMultiValueAttributeException(attributeValue);
        }

        return values.Count is 1 ? values.Single() : null;
    }

    /// <summary>
    /// An attribute with no values yields null rather than an empty array.
    /// </summary>
    private static T[]? GetMultiValue<T>(PolicyAttributeValue attributeValue)
    {
        var values = attributeValue.GetValue<T>();
        return values.Count > 0 ? values.ToArray() : null;
    }


    /// <summary>
    /// Properties with no matching value keep whatever the parameterless constructor gave them. A
    /// scalar property with several matches throws.
    /// </summary>
    public TParameter CreateAttributeMappedObject(IEnumerable<PolicyAttributeValue> parameters)
    {
        var arguments = new TParameter();

        var properties = typeof(TParameter).GetProperties();

        foreach (var property in properties)
        {
            SetPropertyValue(property, arguments, parameters);
        }

        return arguments;
    }


    private void SetPropertyValue(PropertyInfo property, TParameter handlerArguments,
        IEnumerable<PolicyAttributeValue> attributeValues)
    {
        var metadata = property.GetCustomAttribute<PolicyAttributeAttribute>();
        if (metadata is null)
        {
            return;
        }

        var mappedAttribute =
            new PolicyAttribute(metadata.Id, GetPolicyValueType(property.PropertyType), metadata.Category);
        // A value with the same id but a different category or value type is not counted as a
        // match.
        var matchingValues = attributeValues
            .Where(av => av.IsValueFor(mappedAttribute))
            .ToArray();

        // The property is left at the value the new instance already holds.
        if (matchingValues.Length == 0)
        {
            return;
        }

        // Several matching attribute values are accepted only for arrays, whose contents are then
        // concatenated.
        if (matchingValues.Length > 1 && property.PropertyType.IsArray is false)
        {
            throw new OutcomeActionHandlerMultiValueAttributeException(mappedAttribute);
        }

        var propertyValue = GetValueForPropertyType(property.PropertyType, matchingValues);

        property.SetValue(handlerArguments, propertyValue);
    }

    private object? GetValueForPropertyType(Type propertyType, PolicyAttributeValue[] attributeValues)
    {
        object? propertyValue = null;
        // A property type without an extractor leaves propertyValue null, and SetValue then writes
        // null.
        if (this.valueExtractorMap.TryGetValue(propertyType, out var valueExtractor))
        {
            if (attributeValues.Length == 1)
            {
                propertyValue = valueExtractor(attributeValues[0]);
            }
            else
            {
                // For example, two matches for a long[] property holding [1, 2] and [3] produce
                // [1, 2, 3].
                propertyValue = this.combinerMap[propertyType](attributeValues, valueExtractor);
            }
        }

        return propertyValue;
    }


    private static object CombineValues<T>(PolicyAttributeValue[] attributeValues,
        Func<PolicyAttributeValue, object> valueExtractor)
    {
        var combinedResult = new List<T>();
        foreach (var attributeValue in attributeValues)
        {
            // A match with no values makes the extractor return null, which adds nothing.
            var value = (IEnumerable<T>)valueExtractor(attributeValue) ?? [];
            combinedResult.AddRange(value);
        }

        return combinedResult.ToArray();
    }


    /// <summary>
    /// A required attribute counts as present only when at least one matching value actually holds
    /// values, so a match that is empty is reported as missing. missingAttributes is always a new
    /// list, and it is empty exactly when the method returns true.
    /// </summary>
    public bool AreRequiredAttributesPresent(IEnumerable<PolicyAttributeValue> parameters,
        out List<PolicyAttribute> missingAttributes)
    {
        var requiredAttributes = GetRequiredAttributes();

        missingAttributes = new List<PolicyAttribute>();
        foreach (var attribute in requiredAttributes)
        {
            var values = parameters.Where(p => p.IsValueFor(attribute)).ToArray();
            if (values.Length != 0 && values.Any(a => a.HasValues))
            {
                continue;
            }


            missingAttributes.Add(attribute);
        }

        return missingAttributes.Count == 0;
    }

    /// <summary>
    /// Attributes are built the same way as in SetPropertyValue, so the presence check and the
    /// mapping agree on which values belong to which property.
    /// </summary>
    private PolicyAttribute[] GetRequiredAttributes()
    {
        var requiredAttributes = new List<PolicyAttribute>();
        var properties = typeof(TParameter).GetProperties();

        foreach (var property in properties)
        {
            var metadata = property.GetCustomAttribute<PolicyAttributeAttribute>();
            if (metadata is not null && metadata.MustBePresent)
            {
                requiredAttributes.Add(new PolicyAttribute(metadata.Id, GetPolicyValueType(property.PropertyType),
                    metadata.Category));
            }
        }

        return requiredAttributes.ToArray();
    }
}
