/*
 * Adds ad-hoc attribute values, one method group per value type. Every method returns
 * IDynamicAttributeValueProvider, so calls can be chained. Each group has four overloads: the
 * attribute given by category and id strings or as a PolicyAttribute, each with or without a
 * PolicyAttributeSensitivity. Values are a params array, so any number, including none, can be
 * passed in one call.
 */
using System;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.PolicyModels.StructuredAttributes;

namespace Cydetra.Enforcer.PIP;

/// <summary>
///     Provides a means to add ad-hoc attribute values.
/// </summary>
public interface IDynamicAttributeValueProvider
{
    /// <summary>
    /// Text values. The category and id overloads name the attribute by two strings, while the
    /// PolicyAttribute overloads take a ready attribute object.
    /// </summary>
    IDynamicAttributeValueProvider AddString(string category, string id, params string[] values);
    IDynamicAttributeValueProvider AddString(PolicyAttribute attribute, params string[] values);
    IDynamicAttributeValueProvider AddString(string category, string id, PolicyAttributeSensitivity sensitivity, params string[] values);
    IDynamicAttributeValueProvider AddString(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params string[] values);

    /// <summary>
    /// Boolean values, with the same four identification and sensitivity forms as the string group.
    /// </summary>
    IDynamicAttributeValueProvider AddBoolean(string category, string id, params bool[] values);
    IDynamicAttributeValueProvider AddBoolean(PolicyAttribute attribute, params bool[] values);
    IDynamicAttributeValueProvider AddBoolean(string category, string id, PolicyAttributeSensitivity sensitivity, params bool[] values);
    IDynamicAttributeValueProvider AddBoolean(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params bool[] values);

    /// <summary>
    /// Integer values are taken as long, so callers with int values get an implicit widening
    /// conversion.
    /// </summary>
    IDynamicAttributeValueProvider AddInteger(string category, string id, params long[] values);
    IDynamicAttributeValueProvider AddInteger(PolicyAttribute attribute, params long[] values);
    IDynamicAttributeValueProvider AddInteger(string category, string id, PolicyAttributeSensitivity sensitivity, params long[] values);
    IDynamicAttributeValueProvider AddInteger(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params long[] values);

    /// <summary>
    /// Floating-point values are taken as double, unlike the Money group, which uses decimal.
    /// </summary>
    IDynamicAttributeValueProvider AddDouble(string category, string id, params double[] values);
    IDynamicAttributeValueProvider AddDouble(PolicyAttribute attribute, params double[] values);
    IDynamicAttributeValueProvider AddDouble(string category, string id, PolicyAttributeSensitivity sensitivity, params double[] values);
    IDynamicAttributeValueProvider AddDouble(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params double[] values);

    /// <summary>
    /// Combined date and time values are taken as System.DateTime.
    /// </summary>
    IDynamicAttributeValueProvider AddDateTime(string category, string id, params DateTime[] values);
    IDynamicAttributeValueProvider AddDateTime(PolicyAttribute attribute, params DateTime[] values);
    IDynamicAttributeValueProvider AddDateTime(string category, string id, PolicyAttributeSensitivity sensitivity, params DateTime[] values);
    IDynamicAttributeValueProvider AddDateTime(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params DateTime[] values);

    /// <summary>
    /// Date values use the Date type, not System.DateTime, so a time of day cannot be passed here.
    /// </summary>
    IDynamicAttributeValueProvider AddDate(string category, string id, params Date[] values);
    IDynamicAttributeValueProvider AddDate(PolicyAttribute attribute, params Date[] values);
    IDynamicAttributeValueProvider AddDate(string category, string id, PolicyAttributeSensitivity sensitivity, params Date[] values);
    IDynamicAttributeValueProvider AddDate(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params Date[] values);

    /// <summary>
    /// Time-of-day values use the Time type, distinct from the TimeSpan used for durations.
    /// </summary>
    IDynamicAttributeValueProvider AddTime(string category, string id, params Time[] values);
    IDynamicAttributeValueProvider AddTime(PolicyAttribute attribute, params Time[] values);
    IDynamicAttributeValueProvider AddTime(string category, string id, PolicyAttributeSensitivity sensitivity, params Time[] values);
    IDynamicAttributeValueProvider AddTime(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params Time[] values);

    /// <summary>
    /// Duration values are taken as System.TimeSpan.
    /// </summary>
    IDynamicAttributeValueProvider AddTimeSpan(string category, string id, params TimeSpan[] values);
    IDynamicAttributeValueProvider AddTimeSpan(PolicyAttribute attribute, params TimeSpan[] values);
    IDynamicAttributeValueProvider AddTimeSpan(string category, string id, PolicyAttributeSensitivity sensitivity, params TimeSpan[] values);
    IDynamicAttributeValueProvider AddTimeSpan(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params TimeSpan[] values);

    /// <summary>
    /// Money values are taken as decimal rather than double.
    /// </summary>
    IDynamicAttributeValueProvider AddMoney(string category, string id, params decimal[] values);
    IDynamicAttributeValueProvider AddMoney(PolicyAttribute attribute, params decimal[] values);
    IDynamicAttributeValueProvider AddMoney(string category, string id, PolicyAttributeSensitivity sensitivity, params decimal[] values);
    IDynamicAttributeValueProvider AddMoney(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params decimal[] values);

    /// <summary>
    /// Structured values are passed as StructuredAttribute instances, in the same four overload
    /// forms as the scalar groups.
    /// </summary>
    IDynamicAttributeValueProvider AddStructuredAttribute(string category, string id, params StructuredAttribute[] values);
    IDynamicAttributeValueProvider AddStructuredAttribute(PolicyAttribute attribute, params StructuredAttribute[] values);
    IDynamicAttributeValueProvider AddStructuredAttribute(string category, string id, PolicyAttributeSensitivity sensitivity, params StructuredAttribute[] values);
    IDynamicAttributeValueProvider AddStructuredAttribute(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params StructuredAttribute[] values);
}
