/*
 * Converts a collection of attribute values into a requested type T for policy evaluation.
 * TryCoerce hands the values back unchanged when every one already has exactly type T. Otherwise
 * it looks up a converter in a table built by the constructor, keyed by the first value's runtime
 * type and T, and applies it to every value. The table holds six conversions: decimal to long or
 * double, and string to DateTime, Date, Time or TimeSpan. Each converter checks its source type
 * again, so a collection that mixes types fails as a whole.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PIP;

/// <summary>
/// Coerces attribute values into different types, suitable for
/// XACML policy evaluation. Of course, only legal casts are
/// permitted.
/// </summary>
internal class AttributeValueCoercer : IAttributeValueCoercer
{
    /// <summary>
    /// Keyed by an exact pair of runtime types; a type is not matched through its base types or
    /// interfaces.
    /// </summary>
    private readonly Dictionary<ValidConversion, TryConvert> supportedConversions;

    public AttributeValueCoercer()
    {
        // Each entry is a delegate bound to this instance's private converter methods.
        this.supportedConversions = new Dictionary<ValidConversion, TryConvert>
        {
            [new ValidConversion(typeof(decimal), typeof(long))] = this.TryConvertDecimalToLong,
            [new ValidConversion(typeof(decimal), typeof(double))] = this.TryConvertDecimalToDouble,
            [new ValidConversion(typeof(string), typeof(DateTime))] = this.TryConvertStringToDateTime,
            [new ValidConversion(typeof(string), typeof(Date))] = this.TryConvertStringToDate,
            [new ValidConversion(typeof(string), typeof(Time))] = this.TryConvertStringToTime,
            [new ValidConversion(typeof(string), typeof(TimeSpan))] = this.TryConvertStringToTimeSpan,
        };
    }

    /// <summary>
    /// TimeSpan.TryParse without a format provider uses the current culture, so "01:30:00" becomes
    /// one hour thirty minutes.
    /// </summary>
    private bool TryConvertStringToTimeSpan(object source, [NotNullWhen(true)] out object? converted)
    {
        converted = null;
        // A value of the wrong type yields false with a null output rather than an invalid cast.
        if (source.GetType() != typeof(string))
        {
            return false;
        }

        if (!TimeSpan.TryParse((string)source, out TimeSpan value))
        {
            return false;
        }

        converted = value;
        return true;
    }

    /// <summary>
    /// Follows the same pattern as the TimeSpan converter, with parsing left to Time.TryParse.
    /// </summary>
    private bool TryConvertStringToTime(object source, [NotNullWhen(true)] out object? converted)
    {
        converted = null;
        if (source.GetType() != typeof(string))
        {
            return false;
        }

        if (!Time.TryParse((string)source, out Time value))
        {
            return false;
        }

        converted = value;
        return true;
    }

    private bool TryConvertStringToDate(object source, [NotNullWhen(true)] out object? converted)
    {
        converted = null;
        if (source.GetType() != typeof(string))
        {
            return false;
        }

        if (!Date.TryParse((string)source, out Date value))
        {
            return false;
        }

        converted = value;
        return true;
    }

    private bool TryConvertStringToDateTime(object source, [NotNullWhen(true)] out object? converted)
    {
        converted = null;
        if (source.GetType() != typeof(string))
        {
            return false;
        }

        DateTimeOffset dto;
        // A string without an offset is read as local time by DateTimeOffset.TryParse.
        if (!DateTimeOffset.TryParse((string)source, out dto))
        {
            return false;
        }

        // The offset is applied: the instant is given in local time, as dateTime literals are, so
        // "12:00+02:00" and "10:00Z" are the same instant.
        converted = dto.LocalDateTime;
        return true;
    }

    private bool TryConvertDecimalToDouble(object source, [NotNullWhen(true)] out object? converted)
    {
        converted = null;
        if (source.GetType() != typeof(decimal))
        {
            return false;
        }

        converted = decimal.ToDouble((decimal)source);
        return true;
    }

    private bool TryConvertDecimalToLong(object source, [NotNullWhen(true)] out object? converted)
    {
        converted = null;
        if (source.GetType() != typeof(decimal))
        {
            return false;
        }

        decimal d = (decimal)source;
        // Only whole numbers pass: 2.5m floors to 2 and is rejected, while 3.0m equals its floor
        // and becomes 3L.
        if (Math.Floor(d) != d)
        {
            return false;
        }

        // A whole value outside the range of long makes ToInt64 throw OverflowException instead of
        // returning false.
        converted = decimal.ToInt64(d);
        return true;
    }

    /// <summary>
    /// Returns true only when every value was converted, with the results in the same order as the
    /// input.
    /// </summary>
    public bool TryCoerce<T>(IReadOnlyCollection<object> values, out IReadOnlyCollection<T> coercedValues)
    {
        if (values == null)
        {
            throw new ArgumentNullException(nameof(values));
        }

        coercedValues = null;

        // An empty input gives false and a null result, so an empty bag never counts as coerced.
        if (values.Count == 0)
        {
            return false;
        }

        //Nothing to do if types already match
        if (values.All(v => v.GetType() == typeof(T)))
        {
            // The comparison is on exact runtime types, so boxed ints requested as long do not
            // take this path.
            coercedValues = values.Cast<T>().ToArray();
            return true;
        }

        //Find a converter ...
        Type from = values.First().GetType();
        // For {1.5m, 2m} with T = double, the key is (decimal, double) and the decimal-to-double
        // converter is chosen.
        ValidConversion validConversion = new ValidConversion(from, typeof(T));
        if (!this.supportedConversions.TryGetValue(validConversion, out TryConvert? converter))
        {
            // An unregistered pair, such as int to long, fails without trying anything else.
            return false;
        }

        //... and use it
        List<T> list = new List<T>(values.Count);
        foreach (var v in values)
        {
            // One failing value discards the partial list, and coercedValues stays null.
            if (!converter(v, out object? converted))
            {
                return false;
            }

            list.Add((T)converted);
        }

        coercedValues = list;
        return true;
    }

    /// <summary>
    /// Shared shape of every converter: on success the output holds a boxed value of the target
    /// type.
    /// </summary>
    private delegate bool TryConvert(object source, [NotNullWhen(true)] out object? converted);

    /// <summary>
    /// Pairs types, representing support legal casts, that we can use as a key for
    /// looking up supported conversions
    /// </summary>
    private readonly struct ValidConversion : IEquatable<ValidConversion>
    {
        private readonly Type from;
        private readonly Type to;

        public ValidConversion(Type from, Type to)
        {
            this.from = from;
            this.to = to;
        }

        /// <summary>
        /// Types are compared by reference, which works because each runtime type has one Type
        /// object.
        /// </summary>
        public bool Equals(ValidConversion other) => this.from == other.from && this.to == other.to;

        public override bool Equals(object? obj) => obj is ValidConversion other && Equals(other);

        /// <summary>
        /// The null checks let a default instance, whose two types are null, still produce a hash.
        /// </summary>
        public override int GetHashCode() => (this.from?.GetHashCode() ?? 0) + (this.to?.GetHashCode() ?? 0);
    }
}
