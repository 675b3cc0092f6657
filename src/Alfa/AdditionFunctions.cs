/*
 * Declares the type table for the addition operator: each key is one or two operand types, and
 * each value is the function identifier and result type that combination compiles to.
 * ArithmeticFunctionIdentifier holds one instance under AlfaParser.OP_PLUS and queries it through
 * the inherited ResolveFor, which returns null for any key not listed here. Binary entries cover
 * numbers, decimals, strings, and durations added to dates or times. Unary entries cover a leading
 * plus sign on long, double, decimal and TimeSpan.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Keys match by exact Type, with no widening or conversion, so only the listed combinations are
/// accepted. For example, (int, long) or (decimal, double) finds no key and resolves to null, which
/// the caller receives as no function id and no return type. Supporting a new operand pair means
/// adding its own entry for each operand order that should be allowed.
/// </summary>
internal class AdditionFunctions : FunctionSignatureMap
{
    /// <summary>
    /// BinarySignatureKey compares and hashes Lhs and Rhs by position, so (long, double) and
    /// (double, long) are different keys, and every mixed pair here is listed in both orders. Mixed
    /// long/double maps to the double-add id and returns double: (long, double) yields
    /// typeof(double). Mixed long/decimal returns decimal. A TimeSpan added to a Date, Time or
    /// DateTime returns the point type rather than TimeSpan: (TimeSpan, Date) yields typeof(Date).
    /// Unary and binary keys can share one dictionary because each key class's Equals rejects
    /// objects of the other class.
    /// </summary>
    private Dictionary<IFunctionSignatureKey, FunctionInfo> functionMap = new Dictionary<IFunctionSignatureKey, FunctionInfo>
                                                                          {
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(long),
                                                                                      typeof(long)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:integer-add",
                                                                                      typeof(long)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(double),
                                                                                      typeof(double)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:double-add",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(long),
                                                                                      typeof(double)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:double-add",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(double),
                                                                                      typeof(long)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:double-add",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(decimal),
                                                                                      typeof(decimal)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:money-add",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(long),
                                                                                      typeof(decimal)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:money-add",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(decimal),
                                                                                      typeof(long)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:money-add",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(string),
                                                                                      typeof(string)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:oasis:names:tc:xacml:1.0:function:string-add",
                                                                                      typeof(string)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(TimeSpan),
                                                                                      typeof(TimeSpan)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(TimeSpan)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(Date),
                                                                                      typeof(TimeSpan)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(Date)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(Time),
                                                                                      typeof(TimeSpan)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(Time)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(DateTime),
                                                                                      typeof(TimeSpan)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(DateTime)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(TimeSpan),
                                                                                      typeof(Date)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(Date)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(TimeSpan),
                                                                                      typeof(Time)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(Time)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new BinarySignatureKey(
                                                                                      typeof(TimeSpan),
                                                                                      typeof(DateTime)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:function:timespan-add",
                                                                                      typeof(DateTime)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new UnarySignatureKey(typeof(long)),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:1.0:function:integer-positive",
                                                                                      typeof(long)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new UnarySignatureKey(typeof(double)),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:1.0:function:double-positive",
                                                                                      typeof(double)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new UnarySignatureKey(typeof(decimal)),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:1.0:function:money-positive",
                                                                                      typeof(decimal)
                                                                                  )
                                                                              },
                                                                              {
                                                                                  new UnarySignatureKey(
                                                                                      typeof(TimeSpan)
                                                                                  ),
                                                                                  new FunctionInfo(
                                                                                      "urn:cydetra:1.0:function:duration-positive",
                                                                                      typeof(TimeSpan)
                                                                                  )
                                                                              }
                                                                          };

    /// <summary>
    /// Hands the base class the same dictionary on every call, so the table is built once per
    /// instance, and ResolveFor only reads it.
    /// </summary>
    protected override Dictionary<IFunctionSignatureKey, FunctionInfo> FunctionMap => functionMap;
}
