/*
 * Exposes arithmetic to policies as static methods, each tagged with a PolicyFunction id so a
 * policy names an operation by URN. One id often covers several overloads that differ only in
 * parameter types: the integer id takes two longs, the double id takes two doubles or a long mixed
 * with a double, and the money id takes decimals or a long mixed with a decimal. Results follow C#
 * arithmetic for long, double and decimal. The id constants are public, so other code can cite the
 * same URNs.
 */
using Cydetra.Enforcer.PAP.Functions;

namespace Cydetra.Enforcer.Oasis.Functions;

public static class ArithmeticFunctions
{
    public const string IntegerAdd = "urn:oasis:names:tc:xacml:1.0:function:integer-add";
    public const string DoubleAdd = "urn:oasis:names:tc:xacml:1.0:function:double-add";
    public const string MoneyAdd = "urn:cydetra:function:money-add";

    public const string IntegerSubtract = "urn:oasis:names:tc:xacml:1.0:function:integer-subtract";
    public const string DoubleSubtract = "urn:oasis:names:tc:xacml:1.0:function:double-subtract";
    public const string MoneySubtract = "urn:cydetra:function:money-subtract";
    
    public const string IntegerMultiply = "urn:oasis:names:tc:xacml:1.0:function:integer-multiply";
    public const string DoubleMultiply = "urn:oasis:names:tc:xacml:1.0:function:double-multiply";
    public const string MoneyMultiply = "urn:cydetra:function:money-multiply";
    
    public const string IntegerDivide = "urn:oasis:names:tc:xacml:1.0:function:integer-divide";
    public const string DoubleDivide = "urn:oasis:names:tc:xacml:1.0:function:double-divide";
    public const string MoneyDivide = "urn:cydetra:function:money-divide";
    
    public const string StringAdd = "urn:oasis:names:tc:xacml:1.0:function:string-add";
    
    public const string IntegerMod = "urn:oasis:names:tc:xacml:1.0:function:integer-mod";

    public const string IntegerAbs = "urn:oasis:names:tc:xacml:1.0:function:integer-abs";
    public const string DoubleAbs = "urn:oasis:names:tc:xacml:1.0:function:double-abs";
    public const string MoneyAbs = "urn:cydetra:function:money-abs";

    public const string RoundId = "urn:oasis:names:tc:xacml:1.0:function:round";
    
    public const string FloorId = "urn:oasis:names:tc:xacml:1.0:function:floor";
    
    public const string MoneyFromDoubleId = "urn:cydetra:function:money-from-double";
    
    public const string DoubleFromMoneyId = "urn:cydetra:function:double-from-money";
    
    public const string IntegerPositive = "urn:cydetra:1.0:function:integer-positive";
    public const string DoublePositive = "urn:cydetra:1.0:function:double-positive";
    public const string MoneyPositive = "urn:cydetra:1.0:function:money-positive";
    
    public const string IntegerNegative = "urn:cydetra:1.0:function:integer-negtive";
    public const string DoubleNegative = "urn:oasis:cydetra:function:double-negative";
    public const string MoneyNegative = "urn:oasis:cydetra:function:money-negative";

    [PolicyFunction(IntegerAdd)]
    public static long Add(long lhs, long rhs) => lhs + rhs;

    [PolicyFunction(DoubleAdd)]
    public static double Add(double lhs, double rhs) => lhs + rhs;

    /// <summary>
    /// Mixed long and double operands are widened to double, so the result is a double: 2 + 0.5
    /// gives 2.5.
    /// </summary>
    [PolicyFunction(DoubleAdd)]
    public static double Add(long lhs, double rhs) => lhs + rhs;

    [PolicyFunction(DoubleAdd)]
    public static double Add(double lhs, long rhs) => lhs + rhs;

    [PolicyFunction(MoneyAdd)]
    public static decimal Add(decimal lhs, decimal rhs) => lhs + rhs;

    /// <summary>
    /// A long converts to decimal exactly, so 3 + 1.25m gives 4.25m with no rounding.
    /// </summary>
    [PolicyFunction(MoneyAdd)]
    public static decimal Add(long lhs, decimal rhs) => lhs + rhs;

    [PolicyFunction(MoneyAdd)]
    public static decimal Add(decimal lhs, long rhs) => lhs + rhs;

    [PolicyFunction(IntegerSubtract)]
    public static long Subtract(long lhs, long rhs) => lhs - rhs;

    [PolicyFunction(DoubleSubtract)]
    public static double Subtract(double lhs, double rhs) => lhs - rhs;

    [PolicyFunction(DoubleSubtract)]
    public static double Subtract(long lhs, double rhs) => lhs - rhs;

    [PolicyFunction(DoubleSubtract)]
    public static double Subtract(double lhs, long rhs) => lhs - rhs;

    [PolicyFunction(MoneySubtract)]
    public static decimal Subtract(decimal lhs, decimal rhs) => lhs - rhs;

    [PolicyFunction(MoneySubtract)]
    public static decimal Subtract(long lhs, decimal rhs) => lhs - rhs;

    [PolicyFunction(MoneySubtract)]
    public static decimal Subtract(decimal lhs, long rhs) => lhs - rhs;

    [PolicyFunction(IntegerMultiply)]
    public static long Multiply(long lhs, long rhs) => lhs * rhs;

    [PolicyFunction(DoubleMultiply)]
    public static double Multiply(double lhs, double rhs) => lhs * rhs;

    [PolicyFunction(DoubleMultiply)]
    public static double Multiply(long lhs, double rhs) => lhs * rhs;

    [PolicyFunction(DoubleMultiply)]
    public static double Multiply(double lhs, long rhs) => lhs * rhs;

    [PolicyFunction(MoneyMultiply)]
    public static decimal Multiply(decimal lhs, decimal rhs) => lhs * rhs;

    [PolicyFunction(MoneyMultiply)]
    public static decimal Multiply(long lhs, decimal rhs) => lhs * rhs;

    [PolicyFunction(MoneyMultiply)]
    public static decimal Multiply(decimal lhs, long rhs) => lhs * rhs;

    /// <summary>
    /// Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3; a zero divisor
    /// throws DivideByZeroException.
    /// </summary>
    [PolicyFunction(IntegerDivide)]
    public static long Divide(long lhs, long rhs) => lhs / rhs;

    /// <summary>
    /// Double division never throws: 1 / 0.0 gives positive infinity and 0 / 0.0 gives NaN.
    /// </summary>
    [PolicyFunction(DoubleDivide)]
    public static double Divide(double lhs, double rhs) => lhs / rhs;

    [PolicyFunction(DoubleDivide)]
    public static double Divide(long lhs, double rhs) => lhs / rhs;

    [PolicyFunction(DoubleDivide)]
    public static double Divide(double lhs, long rhs) => lhs / rhs;

    /// <summary>
    /// Decimal division throws DivideByZeroException on a zero divisor, as the long version does.
    /// </summary>
    [PolicyFunction(MoneyDivide)]
    public static decimal Divide(decimal lhs, decimal rhs) => lhs / rhs;

    [PolicyFunction(MoneyDivide)]
    public static decimal Divide(long lhs, decimal rhs) => lhs / rhs;

    [PolicyFunction(MoneyDivide)]
    public static decimal Divide(decimal lhs, long rhs) => lhs / rhs;
    
    /// <summary>
    /// Shares the Add name with the numeric overloads but concatenates instead; a null operand
    /// counts as an empty string.
    /// </summary>
    [PolicyFunction(StringAdd)] 
    public static string Add(string lhs, string rhs) => lhs + rhs;

    /// <summary>
    /// The remainder takes the sign of the dividend: 7 % 3 gives 1 and -7 % 3 gives -1; a zero
    /// divisor throws DivideByZeroException.
    /// </summary>
    [PolicyFunction(IntegerMod)]
    public static long IntegerModulo(long lhs, long rhs) => lhs % rhs;

    /// <summary>
    /// Math.Abs on long.MinValue throws OverflowException, since its positive value doesn't fit in
    /// a long.
    /// </summary>
    [PolicyFunction(IntegerAbs)]
    public static long IntegerAbsolute(long input) => Math.Abs(input);

    [PolicyFunction(DoubleAbs)]
    public static double DoubleAbsolute(double input) => Math.Abs(input);

    [PolicyFunction(MoneyAbs)]
    public static decimal MoneyAbsolute(decimal input) => Math.Abs(input);

    /// <summary>
    /// Math.Round with no rounding mode sends midpoints to the nearest even value: 2.5 gives 2 and
    /// 3.5 gives 4.
    /// </summary>
    [PolicyFunction(RoundId)]
    public static double Round(double input) => Math.Round(input);

    /// <summary>
    /// The long precision is cast to int first; Math.Round on a double accepts 0 to 15 digits and
    /// throws ArgumentOutOfRangeException outside that range, so 1.2567 with precision 2 gives
    /// 1.26.
    /// </summary>
    [PolicyFunction(RoundId)]
    public static double Round(double input, long precision) => Math.Round(input, (int) precision);

    [PolicyFunction(RoundId)]
    public static decimal Round(decimal input) => Math.Round(input);

    /// <summary>
    /// Decimal rounding accepts 0 to 28 digits and also rounds midpoints to even: 2.345m with
    /// precision 2 gives 2.34.
    /// </summary>
    [PolicyFunction(RoundId)]
    public static decimal Round(decimal input, long precision) => Math.Round(input, (int) precision);

    /// <summary>
    /// Floor rounds toward negative infinity, so -1.5 gives -2 while 1.5 gives 1.
    /// </summary>
    [PolicyFunction(FloorId)]
    public static double Floor(double input) => Math.Floor(input);
    
    [PolicyFunction(FloorId)]
    public static decimal Floor(decimal input) => Math.Floor(input);

    /// <summary>
    /// Convert.ToDecimal throws OverflowException for NaN, infinity or a value beyond decimal's
    /// range, so such a double can't become money.
    /// </summary>
    [PolicyFunction(MoneyFromDoubleId)]
    public static decimal MoneyFromDouble(double input) => Convert.ToDecimal(input);
    
    [PolicyFunction(DoubleFromMoneyId)]
    public static double DoubleFromMoney(decimal input) => Convert.ToDouble(input);

    /// <summary>
    /// The positive functions return their input unchanged and the negative ones below flip its
    /// sign.
    /// </summary>
    [PolicyFunction(IntegerPositive)]
    public static long Positive(long input) => input;
    
    [PolicyFunction(DoublePositive)]
    public static double Positive(double input) => input;
    
    [PolicyFunction(MoneyPositive)]
    public static decimal Positive(decimal input) => input;
    
    [PolicyFunction(IntegerNegative)]
    public static long Negative(long input) => -input;
    
    [PolicyFunction(DoubleNegative)]
    public static double Negative(double input) => -input;
    
    [PolicyFunction(MoneyNegative)]
    public static decimal Negative(decimal input) => -input;
}
