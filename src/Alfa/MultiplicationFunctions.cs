/*
 * Type table for the multiplication operator, queried by ArithmeticFunctionIdentifier under
 * AlfaParser.OP_TIMES through the inherited ResolveFor. Each key is an ordered pair of operand
 * types, and each value gives the function identifier and result type. A pair not listed, such as
 * (int, long), (decimal, double) or (TimeSpan, long), resolves to null.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Holds binary keys only, so a unary lookup under the times operator finds nothing and returns
/// null for every operand type.
/// </summary>
internal class MultiplicationFunctions : FunctionSignatureMap
{
    /// <summary>
    /// Keys compare by position, so every mixed pair appears in both orders, which makes
    /// multiplication symmetric for the accepted types. long by long uses integer-multiply and
    /// returns long. A long with a double returns double. A long with a decimal returns decimal:
    /// (decimal, long) yields typeof(decimal). A duration scales only by a double, on either side,
    /// and keeps its type: (double, TimeSpan) yields typeof(TimeSpan). A double with a decimal, or
    /// two durations, has no entry.
    /// </summary>
    private Dictionary<IFunctionSignatureKey, FunctionInfo> functionMap = new Dictionary<IFunctionSignatureKey, FunctionInfo>
                                                                          {
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(long),
                                                                                      typeof(long)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:integer-multiply",
                                                                                      typeof(long)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(double),
                                                                                      typeof(double)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:double-multiply",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(long),
                                                                                      typeof(double)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:double-multiply",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(double),
                                                                                      typeof(long)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:double-multiply",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(decimal),
                                                                                      typeof(decimal)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:money-multiply",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(long),
                                                                                      typeof(decimal)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:money-multiply",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(decimal),
                                                                                      typeof(long)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:money-multiply",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(TimeSpan),
                                                                                      typeof(double)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-scalar-multiply",
                                                                                      typeof(TimeSpan)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(double),
                                                                                      typeof(TimeSpan)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-scalar-multiply",
                                                                                      typeof(TimeSpan)
                                                                                  )
                                                                              }
                                                                          };

    /// <summary>
    /// Gives the base class this instance's dictionary on every call; ResolveFor only reads it, so
    /// the table stays as it was built.
    /// </summary>
    protected override Dictionary<IFunctionSignatureKey, FunctionInfo> FunctionMap => functionMap;
}
