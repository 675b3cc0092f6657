/*
 * Runs built-in functions and operators inside a generated policy, against a request with name
 * alice, the one role admin, and age 42 held as a string. The policy's single rule permits only
 * when the condition holds. It also checks that a call whose argument types match no signature
 * fails to compile. A last check confirms that date literals and dateTime text keep the same form
 * under other cultures.
 */
using System.Globalization;
using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class BuiltInFunctionTests
{
    private static string Policy(string condition) => $$"""
        namespace fn {
            import enforcer
            attribute name { category = subjectCat id = "name" type = string }
            attribute roles { category = subjectCat id = "roles" type = string }
            attribute age { category = subjectCat id = "age" type = string }
            policy root {
                apply firstApplicable
                rule { permit condition {{condition}} }
            }
        }
        """;

    private static Task<PolicyEvaluationResult> Decide(string condition) => Harness.Decide("fn.root", Request(("name", "alice"), ("roles", "admin"), ("age", "42")), Policy(condition));

    /// <summary>
    /// nOf(2, ...) holds because two of the three values are true; nOf(3, ...) fails and is
    /// negated. The dateTime difference from 2020-01-01 to 2020-01-03 is two days.
    /// </summary>
    [Theory]
    [InlineData("stringStartsWith(\"al\", stringConcatenate(stringOneAndOnly(name), \"-\", \"x\"))")]
    [InlineData("stringBagSize(roles) == 1 and stringIsIn(\"admin\", roles)")]
    [InlineData("stringSetEquals(stringBag(\"b\", \"a\"), stringBag(\"a\", \"b\")) and stringSubset(stringBag(\"a\"), stringBag(\"a\", \"b\"))")]
    [InlineData("stringRegexpMatch(\"^[a-z]+$\", stringOneAndOnly(name))")]
    [InlineData("integerFromString(stringOneAndOnly(age)) >= 18 and toString(\"2020-01-02T03:04:05Z\":dateTime) != \"\"")]
    [InlineData("daysDurationFromInteger(2) == \"2020-01-03T00:00:00Z\":dateTime - \"2020-01-01T00:00:00Z\":dateTime")]
    [InlineData("nOf(2, true, false, true) and not nOf(3, true, false, true)")]
    public async Task BuiltInFunctionsAndOperatorsEvaluateInPolicies(string condition)
    {
        Assert.Equal(PolicyOutcome.Permit, (await Decide(condition)).Outcome);
    }

    [Fact]
    public async Task ArgumentTypesNoSignatureHasAreACompileError()
    {
        // An integer first argument matches no stringIsIn signature, so compiling yields exactly
        // one error.
        var error = Assert.Single(await CompileErrors.Of("fn.root", Policy("stringIsIn(1, roles)")));
        Assert.Contains("No function mapping defined for stringIsIn", error);
    }

    [Theory]
    [InlineData("th-TH", "toString(\"2020-01-02T03:04:05\":dateTime) == \"2020-01-02T03:04:05\"")]
    [InlineData("ar-SA", "\"2024/03/05\":date == \"2024-03-05\":date")]
    public async Task DatesReadAndWriteTheSameUnderAnotherCulture(string cultureName, string condition)
    {
        var culture = CultureInfo.CurrentCulture;
        // The Thai culture uses the Buddhist calendar and the Saudi Arabic culture the Hijri
        // calendar, so culture-sensitive formatting or parsing would change the year.
        CultureInfo.CurrentCulture = new CultureInfo(cultureName);
        try
        {
            Assert.Equal(PolicyOutcome.Permit, (await Decide(condition)).Outcome);
        }
        finally
        {
            // The culture is restored in finally so that a failed assertion does not leave it set
            // for later tests.
            CultureInfo.CurrentCulture = culture;
        }
    }
}
