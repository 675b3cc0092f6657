/*
 * Compiles policy text through Harness and checks the decisions. The cases cover let expressions
 * and targets, name resolution across namespaces and imports, each combining algorithm,
 * obligations and advice, bag comparisons, and literals under a comma-decimal culture.
 * CompileErrorTests checks that a grammar sample parses with the generated parser and that compile
 * errors carry their file, line and column. Declarations is passed as a second policy source so
 * that imports of acme.* resolve.
 */
using System.Globalization;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class CompilerTests
{
    /// <summary>
    /// Both attributes are subject attributes whose ids equal their names.
    /// </summary>
    private const string Declarations = """
        namespace acme {
            attribute role { category = subjectCat id = "role" type = string }
            attribute amount { category = subjectCat id = "amount" type = integer }
        }
        """;

    [Fact]
    public async Task PolicySetEvaluatesThroughTargetsConditionsAndLetExpressions()
    {
        // limit is 200. A manager passes the target. small permits when amount <= 200; otherwise
        // its rule does not apply, and firstApplicable falls through to big, which denies.
        const string policy = """
            namespace acme.policies {
                import acme.*
                let limit : integer = 100 * 2
                policyset root {
                    target clause role == "manager"
                    apply firstApplicable
                    policy small {
                        apply denyOverrides
                        rule { permit condition amount <= limit }
                    }
                    policy big {
                        apply denyOverrides
                        rule { deny }
                    }
                }
            }
            """;

        Assert.Equal(PolicyOutcome.Permit, (await Decide("acme.policies.root", Request(("role", "manager"), ("amount", 150L)), Declarations, policy)).Outcome);
        Assert.Equal(PolicyOutcome.Deny, (await Decide("acme.policies.root", Request(("role", "manager"), ("amount", 250L)), Declarations, policy)).Outcome);
        // A clerk fails the policy set's target, so nothing applies.
        Assert.Equal(PolicyOutcome.NotApplicable, (await Decide("acme.policies.root", Request(("role", "clerk"), ("amount", 1L)), Declarations, policy)).Outcome);
    }

    [Fact]
    public async Task SameNamedRulesInTwoNamespacesEachDecideByTheirOwnCondition()
    {
        // app declares its own allow beside the imported common.allow. a and a.b each declare an
        // isBoss rule on a different role, and a.b.root combines a.pa with pb.
        const string rules = """
            namespace common { rule allow { permit } }
            namespace app {
                import common.*
                rule allow { deny }
                policy root { apply firstApplicable allow }
            }
            namespace a {
                import acme.*
                policy pa { apply firstApplicable isBoss }
                rule isBoss { permit condition role == "boss" }
            }
            namespace a.b {
                import acme.*
                policy pb { apply firstApplicable isBoss }
                rule isBoss { permit condition role == "ceo" }
                policyset root { apply permitOverrides a.pa pb }
            }
            """;

        // Deny shows that root takes the local allow and not the imported one, which permits.
        Assert.Equal(PolicyOutcome.Deny, (await Decide("app.root", Request(), Declarations, rules)).Outcome);
        // The role ceo fails a's isBoss but meets a.b's, so pb permits and permitOverrides gives
        // Permit.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("a.b.root", Request(("role", "ceo")), Declarations, rules)).Outcome);
    }

    [Fact]
    public async Task WildcardImportCoversItsNamespaceAndNotOnesSharingItsPrefix()
    {
        // shop and shopx share a prefix, but their role attributes have different ids and their p
        // policies have opposite effects.
        const string policy = """
            namespace shop {
                attribute role { category = subjectCat id = "role" type = string }
                policy p { apply firstApplicable rule { permit } }
            }
            namespace shopx {
                attribute role { category = subjectCat id = "xrole" type = string }
                policy p { apply firstApplicable rule { deny } }
            }
            namespace r {
                import shop.*
                policyset root { target clause role == "clerk" apply firstApplicable p }
            }
            """;

        // Permit requires role to resolve to shop's id "role", which the request sets, and p to
        // resolve to shop.p.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("r.root", Request(("role", "clerk")), policy)).Outcome);
    }

    [Fact]
    public async Task ADottedNameIsNotTakenFromANamespaceEndingInItsFirstPart()
    {
        // The namespace xt ends in t and declares its own a with another id.
        const string policy = """
            namespace t { attribute a { category = subjectCat id = "ta" type = string } }
            namespace xt {
                attribute a { category = subjectCat id = "xa" type = string }
                policy root { apply firstApplicable rule { permit condition t.a == "y" } }
            }
            """;

        // The request sets only ta, so Permit shows that t.a read namespace t's attribute.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("xt.root", Request(("ta", "y")), policy)).Outcome);
    }

    [Theory]
    [InlineData("denyOverrides", "p d", PolicyOutcome.Deny)]
    [InlineData("permitOverrides", "d p", PolicyOutcome.Permit)]
    [InlineData("firstApplicable", "n d p", PolicyOutcome.Deny)]
    [InlineData("denyUnlessPermit", "n", PolicyOutcome.Deny)]
    [InlineData("permitUnlessDeny", "n", PolicyOutcome.Permit)]
    [InlineData("onlyOneApplicable", "n d", PolicyOutcome.Deny)]
    [InlineData("onlyOneApplicable", "p d", PolicyOutcome.Indeterminate)]
    [InlineData("onlyOneApplicable", "n", PolicyOutcome.NotApplicable)]
    public async Task EachCombiningAlgorithmCombinesItsChildren(string algorithm, string children, PolicyOutcome expected)
    {
        // p permits, d denies, and n never applies because its target is false. For example,
        // firstApplicable over n d p skips n and stops at d, while onlyOneApplicable over p d
        // finds two applicable children and gives Indeterminate.
        var policy = $$"""
            namespace c {
                rule permitted { permit }
                policy p { apply firstApplicable permitted }
                policy d { apply firstApplicable rule { deny } }
                policy n { target clause false apply firstApplicable rule { permit } }
                policyset root { apply {{algorithm}} {{children}} }
            }
            """;

        // No request provider is passed, and no child reads an attribute.
        Assert.Equal(expected, (await Decide("c.root", null, policy)).Outcome);
    }

    [Fact]
    public async Task ObligationsAndAdviceOfTheDecidingEffectComeBackWithTheirAttributes()
    {
        // The rule denies when amount exceeds 10. Its on permit advice is dropped, while its on
        // deny obligation and the policy's on deny advice both come back.
        const string policy = """
            namespace o {
                import acme.*
                obligation log = "urn:log"
                advice hint = "urn:hint"
                policy root {
                    apply firstApplicable
                    rule {
                        deny
                        condition amount > 10
                        on deny { obligation log { role = role  amount = amount } }
                        on permit { advice hint { role = "never" } }
                    }
                    on deny { advice hint { role = "denied" } }
                }
            }
            """;

        var result = await Decide("o.root", Request(("role", "clerk"), ("amount", 20L)), Declarations, policy);

        Assert.Equal(PolicyOutcome.Deny, result.Outcome);
        var log = Assert.Single(result.Obligations);
        Assert.Equal("urn:log", log.Name);
        // Arguments bound to attributes carry the request's values: role clerk and amount 20.
        Assert.Equal(["clerk"], log.Arguments.Single(a => a.Name == "role").GetValue<string>());
        Assert.Equal([20L], log.Arguments.Single(a => a.Name == "amount").GetValue<long>());
        // The advice's one argument is the literal role = denied.
        Assert.Equal(["denied"], Assert.Single(result.Advice).Arguments.Single().GetValue<string>());
    }
    /// <summary>
    /// A plain bag comparison holds if any value matches, while all(...) needs every value of that
    /// bag to match. all(roles) fails on user, but roles == all(others) holds because admin equals
    /// every value of others.
    /// </summary>
    [Theory]
    [InlineData("roles == \"admin\"", PolicyOutcome.Permit)]
    [InlineData("all(roles) == \"admin\"", PolicyOutcome.NotApplicable)]
    [InlineData("others == all(roles)", PolicyOutcome.NotApplicable)]
    [InlineData("roles == all(others)", PolicyOutcome.Permit)]
    public async Task BagsCompareOnAnyValueAndAllOnEveryValue(string condition, PolicyOutcome expected)
    {
        // There is no deny rule, so a false condition gives NotApplicable.
        var policy = $$"""
            namespace b {
                attribute roles { category = subjectCat id = "roles" type = string }
                attribute others { category = subjectCat id = "others" type = string }
                policy root { apply firstApplicable rule { permit condition {{condition}} } }
            }
            """;
        var request = Request(("roles", "admin"), ("others", "admin"));
        // roles now holds admin and user, while others holds only admin.
        request.AddString(Subject, "roles", "user");

        Assert.Equal(expected, (await Decide("b.root", request, policy)).Outcome);
    }

    [Fact]
    public async Task LiteralsReadTheSameUnderACommaDecimalCulture()
    {
        // d is a double and m is money. Under de-DE the comma is the decimal separator, yet 2.5
        // and 10.5 must still be read with a point.
        const string policy = """
            namespace n {
                attribute d { category = subjectCat id = "d" type = double }
                attribute m { category = subjectCat id = "m" type = money }
                policy root { apply firstApplicable rule { permit condition d == 2.5 and m > 10.5:money } rule { deny } }
            }
            """;
        var request = new DynamicAttributeValueProvider();
        // 2.5 equals 2.5 and 11 exceeds 10.5, so the rule permits.
        request.AddDouble(Subject, "d", 2.5).AddMoney(Subject, "m", 11m);
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(PolicyOutcome.Permit, (await Decide("n.root", request, policy)).Outcome);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}

public class CompileErrorTests
{
    [Fact]
    public void EveryConstructOfTheGrammarParses()
    {
        // Builds the generated lexer and parser over the sample file and parses from the body
        // rule; any construct the grammar cannot read would count as a syntax error.
        var parser = new global::Alfa.Parser.AlfaParser(new Antlr4.Runtime.CommonTokenStream(new global::Alfa.Parser.AlfaLexer(new Antlr4.Runtime.AntlrInputStream(File.ReadAllText("everything.alfa.txt")))));
        parser.body();
        Assert.Equal(0, parser.NumberOfSyntaxErrors);
    }

    private const string Items = "type Line { sku : string }\nattribute items { category = subjectCat type = Line }\n";

    private static async Task<string> SingleError(string body)
    {
        var errors = await CompileErrors.Of("p.root", "namespace p {\n" + body + "\n}");
        return Assert.Single(errors);
    }

    [Fact]
    public async Task SyntaxErrorGetsTheFriendlyMessageAtItsPosition()
    {
        var error = await SingleError("policy root { apply denyOverrides rule { permit condition 1 == } }");
        Assert.Equal("policy0.alfa:2:63 Syntax error in expression: Unexpected input '}'", error);
    }

    /// <summary>
    /// Only the start of the first error is compared, so longer messages or later errors do not
    /// fail a case.
    /// </summary>
    [Theory]
    [InlineData("policy root { apply denyOverrides rule { permit condition missing == 1 } }", "policy0.alfa:2:58 missing attribute is undefined")]
    [InlineData("attribute a { category = subjectCat type = string }\nattribute a { category = subjectCat type = string }\npolicy root { apply denyOverrides rule { permit } }", "policy0.alfa:3:10 Duplicate declaration")]
    [InlineData("attribute a { category = subjectCat type = string }\npolicy root { apply denyOverrides rule { permit condition a == 1 } }", "policy0.alfa:3:58 Operator == can not be applied to String and Integer")]
    [InlineData("condition c1 = c2\ncondition c2 = c1\npolicy root { apply denyOverrides rule { permit condition c1 } }", "policy0.alfa:2:10 Cyclic reference detected from p.c1")]
    [InlineData("policy root { rule { permit } }", "policy0.alfa:2:0 Policy declared without a rule combinator")]
    [InlineData("policyset root { policy p { apply firstApplicable rule { permit } } }", "policy0.alfa:2:0 Policyset declared without a rule combinator")]
    [InlineData("policy root { apply denyOverrides rule { permit condition ! true } }", "policy0.alfa:2:58 Syntax error: token recognition error at: '!")]
    [InlineData(Items + "policy root { apply denyOverrides rule { permit condition items.nosuch == \"a\" } }", "policy0.alfa:4:58 items.nosuch attribute is undefined")]
    [InlineData(Items + "policy root { apply denyOverrides rule { permit condition items[sku == \"a\"].nosuch == \"a\" } }", "policy0.alfa:4:76 items does not have field nosuch")]
    [InlineData(Items + "function count = \"urn:x:count\" { (bag[Line] b) -> integer }\npolicy root { apply denyOverrides rule { permit condition count(items) > 1 } }", "policy0.alfa:5:58 count(bag[Structured]) is not bindable A function registered with the name urn:x:count was not found")]
    [InlineData("policy root { apply denyOverrides rule { permit condition amuont mustbepresent > 5 } }", "policy0.alfa:2:58 amuont attribute is undefined")]
    [InlineData("obligation = \"urn:x:audit\"", "policy0.alfa:2:11 Syntax error in obligation name declaration: Unexpected input '='")]
    [InlineData("advice = \"urn:x:audit\"", "policy0.alfa:2:7 Syntax error in advice name declaration: Unexpected input '='")]
    [InlineData("category = \"urn:x:audit\"", "policy0.alfa:2:9 Syntax error in category name declaration: Unexpected input '='")]
    [InlineData("attribute a { category = subjectCat type }", "policy0.alfa:2:41 Syntax error in attribute type assignment: Unexpected input '}'")]
    [InlineData("attribute a { category = subjectCat type = Line. }", "policy0.alfa:2:10 Attribute declared without a type")]
    [InlineData(Items + "let a : Line. = items", "policy0.alfa:4:8 Could not resolve type")]
    [InlineData("let a. : integer = \"x\" + 1", "policy0.alfa:2:19 Operator + can not be applied to String and Integer")]
    [InlineData("let a. : boolean = 1 == \"x\"", "policy0.alfa:2:19 Operator == can not be applied to Integer and String")]
    [InlineData("namespace q. { }", "policy0.alfa:2:0 Missing namespace identifier")]
    public async Task CompileErrorsAreReportedWithTheirPosition(string body, string firstError)
    {
        var errors = await CompileErrors.Of("p.root", "namespace p {\n" + body + "\n}");
        Assert.StartsWith(firstError, errors[0]);
    }
}
