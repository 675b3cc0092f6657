/*
 * Type table for the minus operator, queried by ArithmeticFunctionIdentifier under
 * AlfaParser.OP_MINUS through the inherited ResolveFor. It holds binary keys for subtraction and
 * unary keys for a leading minus sign on long, double, decimal and TimeSpan. Keys must match by
 * exact type, and pairs also by position, so any combination not listed resolves to null.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Time values are not listed symmetrically. A Date, Time or DateTime minus a TimeSpan is accepted
/// and keeps the point type. A TimeSpan minus any of them has no entry and resolves to null.
/// </summary>
internal class SubtractionFunctions : FunctionSignatureMap
{
    /// <summary>
    /// long minus long returns long; a long with a double, in either order, returns double; a long
    /// with a decimal, in either order, returns decimal. Two points of the same kind give a
    /// duration: (Date, Date), (Time, Time) and (DateTime, DateTime) each return TimeSpan through a
    /// separate difference id. Mixed kinds such as (Date, DateTime) have no entry. (TimeSpan,
    /// TimeSpan) returns TimeSpan. For example, (DateTime, TimeSpan) yields typeof(DateTime), but
    /// (DateTime, DateTime) yields typeof(TimeSpan).
    /// </summary>
    private Dictionary<IFunctionSignatureKey, FunctionInfo> functionMap = new Dictionary<IFunctionSignatureKey, FunctionInfo>
                                                                          {
                                                               {
                                                                   new BinarySignatureKey(typeof(long), typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:integer-subtract",
                                                                       typeof(long)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(double), typeof(double)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:double-subtract",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(long), typeof(double)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:double-subtract",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(double), typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:double-subtract",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(decimal), typeof(decimal)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:money-subtract",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(long), typeof(decimal)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:money-subtract",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(decimal), typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:money-subtract",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(
                                                                       typeof(TimeSpan),
                                                                       typeof(TimeSpan)
                                                                   ),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:timespan-subtract",
                                                                       typeof(TimeSpan)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(
                                                                       typeof(DateTime),
                                                                       typeof(TimeSpan)
                                                                   ),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:timespan-subtract",
                                                                       typeof(DateTime)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(
                                                                       typeof(Date),
                                                                       typeof(TimeSpan)
                                                                   ),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:timespan-subtract",
                                                                       typeof(Date)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(
                                                                       typeof(Time),
                                                                       typeof(TimeSpan)
                                                                   ),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:timespan-subtract",
                                                                       typeof(Time)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(Date), typeof(Date)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:date-difference",
                                                                       typeof(TimeSpan)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(Time), typeof(Time)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:time-difference",
                                                                       typeof(TimeSpan)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(DateTime), typeof(DateTime)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:datetime-difference",
                                                                       typeof(TimeSpan)
                                                                   )
                                                               },
                                                               {
                                                                   new UnarySignatureKey(typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:1.0:function:integer-negtive",
                                                                       typeof(long)
                                                                   )
                                                               },
                                                               {
                                                                   new UnarySignatureKey(typeof(double)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:cydetra:function:double-negative",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new UnarySignatureKey(typeof(decimal)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:cydetra:function:money-negative",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new UnarySignatureKey(typeof(TimeSpan)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:cydetra:function:duration-negative",
                                                                       typeof(TimeSpan)
                                                                   )
                                                               }
                                                           };

    /// <summary>
    /// Returns this instance's dictionary on every call; ResolveFor only reads it.
    /// </summary>
    protected override Dictionary<IFunctionSignatureKey, FunctionInfo> FunctionMap => functionMap;
}
