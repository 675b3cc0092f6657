/*
 * Checks the ALFA string comparison operators by building a policy whose first rule permits when
 * the condition holds and whose second rule denies otherwise. A `Permit` outcome therefore means
 * the whole condition evaluated to true.
 */
using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class OperatorTests
{
    /// <summary>
    /// The raw string uses `$$`, so single braces stay literal ALFA and `{{condition}}` is the
    /// interpolation hole.
    /// </summary>
    private static string Policy(string condition) => $$"""
        namespace op {
            policy root {
                apply firstApplicable
                rule { permit condition {{condition}} }
                rule { deny }
            }
        }
        """;

    [Theory]
    [InlineData("\"a\" < \"b\" and \"a\" <= \"a\" and not (\"a\" > \"b\") and not (\"a\" >= \"b\")")]
    public async Task OperatorsGiveTheirPlainResult(string condition)
    {
        Assert.Equal(PolicyOutcome.Permit, (await Decide("op.root", null, Policy(condition))).Outcome);
    }
}
