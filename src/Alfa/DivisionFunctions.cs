/*
 * Type table for the division operator, queried by ArithmeticFunctionIdentifier under
 * AlfaParser.OP_DIV through ResolveFor. Each key is an ordered operand-type pair, and each value
 * gives the function identifier and result type. Keys must match exactly, so an unlisted pair such
 * as (int, long) or (decimal, double) resolves to null.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Holds binary keys only, so a unary lookup against this table returns null for every operand
/// type.
/// </summary>
internal class DivisionFunctions : FunctionSignatureMap
{
    /// <summary>
    /// Result types follow the operand types. long by long uses integer-divide and returns long;
    /// mixed long/double returns double; mixed long/decimal returns decimal. Each mixed pair is
    /// listed in both orders because keys compare by position. A duration can be divided only by a
    /// double, with the duration on the left: (TimeSpan, double) yields typeof(TimeSpan). (double,
    /// TimeSpan), (TimeSpan, long) and (TimeSpan, TimeSpan) have no entry and give null.
    /// </summary>
    private Dictionary<IFunctionSignatureKey, FunctionInfo> functionMap = new Dictionary<IFunctionSignatureKey, FunctionInfo>
                                                                          {
                                                               {
                                                                   new BinarySignatureKey(typeof(long), typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:integer-divide",
                                                                       typeof(long)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(double), typeof(double)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:double-divide",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(double), typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:double-divide",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(long), typeof(double)),
                                                                   new FunctionInfo(
                                                                       "urn:oasis:names:tc:xacml:1.0:function:double-divide",
                                                                       typeof(double)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(decimal), typeof(decimal)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:money-divide",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(decimal), typeof(long)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:money-divide",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(long), typeof(decimal)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:money-divide",
                                                                       typeof(decimal)
                                                                   )
                                                               },
                                                               {
                                                                   new BinarySignatureKey(typeof(TimeSpan), typeof(double)),
                                                                   new FunctionInfo(
                                                                       "urn:cydetra:function:timespan-scalar-divide",
                                                                       typeof(TimeSpan)
                                                                   )
                                                               }
                                                           };

    /// <summary>
    /// Returns the one dictionary built for this instance; ResolveFor only reads it.
    /// </summary>
    protected override Dictionary<IFunctionSignatureKey, FunctionInfo> FunctionMap => functionMap;
}
