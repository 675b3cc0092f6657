/*
 * Implements n-of as a count that stops once enough values are true.
 */
using Cydetra.Enforcer.PAP.Functions;

namespace Cydetra.Enforcer.Oasis.Functions;

public static class LogicalFunctions
{
    [PolicyFunction("urn:oasis:names:tc:xacml:1.0:function:n-of")]
    public static bool AtLeastNTrue(long numberToBeTrue, params bool[] valuesToCheck)
    {
        // Zero required passes even with no values; n=2 over true, false, true returns true at the
        // third.
        if (valuesToCheck.Length < numberToBeTrue)
            return false;

        if (numberToBeTrue == 0)
            return true;

        var seenItems = 0;
        foreach (var item in valuesToCheck)
        {
            if (item && (++seenItems == numberToBeTrue))
            {
                return true;
            }
        }

        return false;
    }
}
