using Cydetra.Enforcer.PAP.Functions;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis.Functions;

/// <summary>
/// Conversions treat a year as 365 days and a month as 30 days, so Years(1) is 365 days and
/// Months(12) is 360.
/// </summary>
public class DurationFunctions
{
    public const string TimespanAdd = "urn:cydetra:function:timespan-add";
    public const string TimespanSubtract = "urn:cydetra:function:timespan-subtract";
    public const string TimespanScalarMultiply = "urn:cydetra:function:timespan-scalar-multiply";
    public const string TimespanScalarDivide = "urn:cydetra:function:timespan-scalar-divide";

    public const string DateSubtract = "urn:cydetra:function:date-difference";
    public const string TimeSubtract = "urn:cydetra:function:time-difference";
    public const string DateTimeSubtract = "urn:cydetra:function:datetime-difference";

    public const string DurationPositive = "urn:cydetra:1.0:function:duration-positive";
    public const string DurationNegative = "urn:oasis:cydetra:function:duration-negative";

    /// <summary>
    /// TimeSpan.FromDays throws OverflowException past about 10.6 million days; value * 365 can
    /// also wrap silently for huge inputs.
    /// </summary>
    [PolicyFunction("urn:cydetra:function:years-duration-from-integer")]
    public static TimeSpan Years(long value) => TimeSpan.FromDays(value * 365);

    [PolicyFunction("urn:cydetra:function:months-duration-from-integer")]
    public static TimeSpan Months(long value) => TimeSpan.FromDays(30 * value);

    [PolicyFunction("urn:cydetra:function:days-duration-from-integer")]
    public static TimeSpan Days(long value) => TimeSpan.FromDays(value);

    [PolicyFunction("urn:cydetra:function:hours-duration-from-integer")]
    public static TimeSpan Hours(long value) => TimeSpan.FromHours(value);

    [PolicyFunction("urn:cydetra:function:minutes-duration-from-integer")]
    public static TimeSpan Minutes(long value) => TimeSpan.FromMinutes(value);

    [PolicyFunction("urn:cydetra:function:seconds-duration-from-integer")]
    public static TimeSpan Seconds(long value) => TimeSpan.FromSeconds(value);

    [PolicyFunction(TimespanAdd)]
    public static TimeSpan Add(TimeSpan first, TimeSpan second) => first + second;
    
    [PolicyFunction(TimespanSubtract)]
    public static TimeSpan Subtract(TimeSpan first, TimeSpan second) => first - second;

    /// <summary>
    /// Scaling goes through TotalSeconds as double, so sub-tick precision is lost, e.g. 1.5 times
    /// 10 seconds gives 15 seconds.
    /// </summary>
    [PolicyFunction(TimespanScalarMultiply)]
    public static TimeSpan ScalarMultiply(double first, TimeSpan second) => TimeSpan.FromSeconds(first * second.TotalSeconds);

    [PolicyFunction(TimespanScalarMultiply)]
    public static TimeSpan ScalarMultiply(TimeSpan first, double second) => TimeSpan.FromSeconds(first.TotalSeconds * second);
    
    /// <summary>
    /// Dividing by zero makes infinite seconds, which TimeSpan.FromSeconds rejects with
    /// OverflowException.
    /// </summary>
    [PolicyFunction(TimespanScalarDivide)]
    public static TimeSpan ScalarDivide(TimeSpan first, double second) => TimeSpan.FromSeconds(first.TotalSeconds / second);
    
    /// <summary>
    /// Each add overload has a mirrored argument order so the duration may come first or second.
    /// </summary>
    [PolicyFunction(TimespanAdd)]
    public static Date AddWithDate(Date first, TimeSpan second) => first + second;
    
    [PolicyFunction(TimespanAdd)]
    public static Date AddWithDate(TimeSpan first, Date second) => second + first;

    [PolicyFunction(TimespanAdd)]
    public static Time AddWithTime(Time first, TimeSpan second) => first + second;

    [PolicyFunction(TimespanAdd)]
    public static Time AddWithTime(TimeSpan first, Time second) => second + first;

    [PolicyFunction(TimespanAdd)]
    public static DateTime AddWithDateTime(DateTime first, TimeSpan second) => first + second;

    [PolicyFunction(TimespanAdd)]
    public static DateTime AddWithDateTime(TimeSpan first, DateTime second) => second + first;
    
    [PolicyFunction(TimespanSubtract)]
    public static DateTime SubtractFromDateTime(DateTime first, TimeSpan second) => first - second;
    
    [PolicyFunction(TimespanSubtract)]
    public static Date SubtractFromDate(Date first, TimeSpan second) => first - second;
    
    [PolicyFunction(TimespanSubtract)]
    public static Time SubtractFromTime(Time first, TimeSpan second) => first - second;

    [PolicyFunction(DateSubtract)]
    public static TimeSpan DateDifference(Date first, Date second) => first - second;
    
    /// <summary>
    /// Operand order matters: first minus second, so an earlier first gives a negative span.
    /// </summary>
    [PolicyFunction(TimeSubtract)]
    public static TimeSpan TimeDifference(Time first, Time second) => first - second;

    /// <summary>
    /// Arguments are passed by value: the function resolver cannot map by-reference (in) parameters.
    /// </summary>
    [PolicyFunction(DateTimeSubtract)]
    public static TimeSpan DateTimeDifference(DateTime first, DateTime second) => first - second;

    [PolicyFunction(DurationPositive)]
    public static TimeSpan Positive(TimeSpan input) => input;

    [PolicyFunction(DurationNegative)]
    public static TimeSpan Negative(TimeSpan input) => -input;
}
