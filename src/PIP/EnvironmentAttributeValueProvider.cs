/*
 * Serves eight current date and time attributes, four from the local clock and four from UTC,
 * through the attribute provider base class. The constructor maps each attribute to a function
 * over the injected clock, and GetSupportedValue calls that function when the attribute is asked
 * for. Any other attribute of the served category gets an empty result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PIP;

/// <summary>
/// Standard provider of the environment category: the current date, time, dateTime and day of
/// week, local and UTC, read from the clock on each request.
/// </summary>
internal class EnvironmentAttributeValueProvider : AttributeValueProvider
{
    private readonly Dictionary<PolicyAttribute, Func<object>> attributeValues;

    public EnvironmentAttributeValueProvider(IPointInTimeService pointInTime)
    {
        if (pointInTime == null)
        {
            throw new ArgumentNullException(nameof(pointInTime));
        }

        // Day of week is stored as long, counting from Sunday as 0, so Tuesday gives 2.
        this.attributeValues = new Dictionary<PolicyAttribute, Func<object>>
        {
            [Oasis.Attributes.CurrentDate] = () => (Date)pointInTime.Now,
            [Oasis.Attributes.CurrentTime] = () => ToTime(pointInTime.Now),
            [Oasis.Attributes.CurrentDateTime] = () => pointInTime.Now,
            [Oasis.Attributes.CurrentDayOfWeek] = () => (long)pointInTime.Now.DayOfWeek,
            [Attributes.CurrentDateUTC] = () => (Date)pointInTime.UtcNow,
            [Attributes.CurrentTimeUTC] = () => ToTime(pointInTime.UtcNow),
            [Attributes.CurrentDateTimeUTC] = () => pointInTime.UtcNow,
            [Attributes.CurrentDayOfWeekUTC] = () => (long)pointInTime.UtcNow.DayOfWeek,
        };
    }

    /// <summary>
    /// The base class asks this provider only for attributes of CurrentDate's category.
    /// </summary>
    protected override IEnumerable<string> SupportedCategories { get; } = [Oasis.Attributes.CurrentDate.Category];

    protected override ValueTask<AttributeValueResult<T>> GetSupportedValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();

        // The stored value is boxed and unboxed to T, so T must be the exact stored type: Date,
        // Time, DateTime or long.
        return new ValueTask<AttributeValueResult<T>>(this.attributeValues.TryGetValue(attribute, out var value)
            ? new AttributeValueResult<T>(new[] { (T)value() }, true, PolicyAttributeSensitivity.NonSensitive)
            : AttributeValueResult<T>.CacheableEmpty);
    }

    /// <summary>
    /// Fractions of a second are dropped, so 10:11:12.750 becomes 10:11:12.
    /// </summary>
    private static Time ToTime(DateTime dateTime) => new Time(dateTime.Hour, dateTime.Minute, dateTime.Second);
}
