/*
 * Checks that attribute providers feed policies. Record providers serve their marked properties.
 * The dynamic provider serves plain and structured values, refuses values of the wrong type, and
 * lists and merges what it holds. The standard environment provider serves the clock. Most tests
 * compile a small policy through Harness, run Decide with a provider and compare the outcome; the
 * bulk and merge tests call GetAllAttributes directly.
 */
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.PolicyModels.StructuredAttributes;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class AttributeProviderTests
{
    private const string Resource = "urn:oasis:names:tc:xacml:3.0:attribute-category:resource";

    /// <summary>
    /// The base constructor's three arguments are what the policy's resourceType, action and
    /// resourceId conditions test; Level and Grades add the subject's level and grades.
    /// </summary>
    private class DocumentContext(string action, int level, params short[] grades) : AuthorizationContext<DocumentContext>("document", action, "doc-1")
    {
        [PolicyAttributeValue(Subject, "level")]
        public int Level { get; } = level;

        /// <summary>
        /// A short array is served as a bag of integers, so grades == 7 holds when any grade is 7.
        /// </summary>
        [PolicyAttributeValue(Subject, "grades")]
        public short[] Grades { get; } = grades;
    }

    private class Employee
    {
        [PolicyAttributeValue(Subject, "department")]
        public string Department { get; set; }

        [PolicyAttributeValue(Subject, "since")]
        public DateTime? Since { get; set; }

        /// <summary>
        /// Each Address in the list is one structured value of the addresses attribute.
        /// </summary>
        [PolicyAttributeValue(Subject, "addresses")]
        public List<Address> Addresses { get; set; }
    }

    private class Address : StructuredAttribute<Address>
    {
        public string City { get; set; }

        /// <summary>
        /// Binds PostCode to the policy field zip. City needs no name attribute, because field
        /// names match case-insensitively, so the policy's city finds it.
        /// </summary>
        [StructuredAttributeFieldName("zip")]
        public int PostCode { get; set; }
    }

    private class TwiceBound : StructuredAttribute<TwiceBound>
    {
        public string City { get; set; }

        /// <summary>
        /// Binds a second property to the field City, so building the field map for this type
        /// fails.
        /// </summary>
        [StructuredAttributeFieldName("City")]
        public string Town { get; set; }
    }

    /// <summary>
    /// The first rule needs all five conditions. The second needs only the record provider's
    /// department and a write action. Any other request falls to deny.
    /// </summary>
    private const string Policy = """
        namespace pip {
            attribute resourceType { category = resourceCat id = "ResourceType" type = string }
            attribute resourceId { category = resourceCat id = "Resource" type = string }
            attribute action { category = actionCat id = "Action" type = string }
            attribute level { category = subjectCat id = "level" type = integer }
            attribute grades { category = subjectCat id = "grades" type = integer }
            attribute department { category = subjectCat id = "department" type = string }
            policy root {
                apply firstApplicable
                rule { permit condition resourceType == "document" and resourceId == "doc-1" and action == "read" and level >= 3 and grades == 7 }
                rule { permit condition department == "sales" and action == "write" }
                rule { deny }
            }
        }
        """;

    [Fact]
    public async Task RecordProvidersServeTheirMarkedPropertiesToAPolicy()
    {
        // The delegating provider builds the Employee when asked; only Department is set here.
        var departments = new DelegatingRecordAttributeValueProvider<Employee>(_ => Task.FromResult(new Employee { Department = "sales" }));
        using var container = Start("pip.root", b => b.AddPolicyAttributeProvider(departments), Policy);

        // Level 3 meets level >= 3, and grades 5 and 7 include 7, so the first rule permits.
        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, new DocumentContext("read", 3, 5, 7))).Outcome);
        // Level 2 fails the first rule and a read fails the second, so the result is deny.
        Assert.Equal(PolicyOutcome.Deny, (await Decide(container, new DocumentContext("read", 2, 7))).Outcome);
        // No grades and level 0 fail the first rule, but sales and write meet the second.
        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, new DocumentContext("write", 0))).Outcome);
    }

    /// <summary>
    /// The filter keeps the addresses whose city is Oslo, and the comparison holds when one of
    /// their zips is 150.
    /// </summary>
    private const string Structured = """
        namespace pip {
            type Address { city : string zip : integer }
            attribute addresses { category = subjectCat id = "addresses" type = Address }
            policy root {
                apply firstApplicable
                rule { permit condition addresses[city == "Oslo"].zip == 150 }
                rule { deny }
            }
        }
        """;

    [Fact]
    public async Task StructuredAttributesAreFilteredOnTheirFieldsAndReadThroughTheFieldNames()
    {
        var oslo = new DynamicAttributeValueProvider();
        oslo.AddStructuredAttribute(Subject, "addresses", new Address { City = "Bergen", PostCode = 300 }, new Address { City = "Oslo", PostCode = 150 });
        var bergen = new DynamicAttributeValueProvider();
        bergen.AddStructuredAttribute(Subject, "addresses", new Address { City = "Bergen", PostCode = 150 }, new Address { City = "Oslo", PostCode = 300 });

        // In oslo the Oslo address has zip 150, so the result is permit.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("pip.root", oslo, Structured)).Outcome);
        // In bergen, zip 150 belongs to Bergen and Oslo has 300, so the result is deny.
        Assert.Equal(PolicyOutcome.Deny, (await Decide("pip.root", bergen, Structured)).Outcome);
        // The same values, read from a record property holding a list, give the same permit.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("pip.root", new DelegatingRecordAttributeValueProvider<Employee>(_ => Task.FromResult(new Employee { Addresses = [new Address { City = "Oslo", PostCode = 150 }] })), Structured)).Outcome);
    }

    [Fact]
    public async Task TwoPropertiesBoundToOneFieldFailTheEvaluation()
    {
        var request = new DynamicAttributeValueProvider();
        request.AddStructuredAttribute(Subject, "addresses", new TwiceBound { City = "Oslo", Town = "Oslo" });

        // The duplicate binding throws while the fields are read, and the decision comes back
        // Indeterminate instead of the exception reaching the caller.
        var result = await Decide("pip.root", request, Structured);

        Assert.Equal(PolicyOutcome.Indeterminate, result.Outcome);
    }

    [Fact]
    public async Task StoredValuesAreCoercedToTheTypeThePolicyReads()
    {
        const string policy = """
            namespace pip {
                attribute since { category = subjectCat id = "since" type = dateTime }
                policy root { apply firstApplicable rule { permit condition since < "2021-01-01T00:00:00":dateTime } rule { deny } }
            }
            """;

        // The value is stored as a string while the policy declares since as dateTime, so it must
        // be converted before the comparison; 2020-05-01 is before 2021-01-01, so the result is
        // permit.
        Assert.Equal(PolicyOutcome.Permit, (await Decide("pip.root", Request(("since", "2020-05-01T00:00:00")), policy)).Outcome);
        Assert.Equal(PolicyOutcome.Deny, (await Decide("pip.root", Request(("since", "2022-05-01T00:00:00")), policy)).Outcome);
    }

    [Fact]
    public void ValuesOfAnotherTypeThanTheAttributeOrTheStoredValuesAreRefused()
    {
        var request = new DynamicAttributeValueProvider();
        request.AddInteger(Subject, "level", 1);

        // Here the attribute itself is declared Integer, so a string value is refused.
        Assert.Throws<PolicyAttributeTypeMismatchException>(() => request.AddString(new PolicyAttribute("other", PolicyValueType.Integer, Subject), "1"));
        // Here the attribute is named without a type, and the integer already stored for level
        // decides the mismatch.
        Assert.Throws<PolicyAttributeTypeMismatchException>(() => request.AddString(Subject, "level", "1"));
    }

    [Fact]
    public async Task BulkProvidersListEveryAttributeWithItsValues()
    {
        var request = new DynamicAttributeValueProvider();
        // Adding twice to one attribute appends, giving one item with the values 1 and 2.
        request.AddInteger(Subject, "level", 1).AddInteger(Subject, "level", 2);
        request.AddString(Resource, "name", "a");
        var record = new DelegatingRecordAttributeValueProvider<Employee>(_ => Task.FromResult(new Employee { Department = "sales", Since = new DateTime(2020, 1, 1), Addresses = [new Address { City = "Oslo" }] }));

        var dynamicItems = await request.GetAllAttributes(null, new NullEnforcerLogger(), CancellationToken.None);
        var recordItems = await record.GetAllAttributes(null, new NullEnforcerLogger(), CancellationToken.None);

        // Order sorts the strings, so the check does not depend on the order the items are listed
        // in.
        Assert.Equal(["level=1,2", "name=a"], dynamicItems.Select(i => $"{i.Attribute.Name}={string.Join(",", i.Values)}").Order());
        // Each marked property with a value counts as one attribute; the list of one Address gives
        // one value.
        Assert.Equal(["addresses=1", "department=1", "since=1"], recordItems.Select(i => $"{i.Attribute.Name}={i.Values.Count}").Order());
    }

    [Fact]
    public async Task AStoreMergedAfterItWasReadGivesItsMergedValues()
    {
        var p = new DynamicAttributeValueProvider();
        p.AddString(Subject, "n", "a");
        var r = new DynamicAttributeValueProvider();
        r.AddString(Subject, "n", "x");
        r.Merge(p);
        var q = new DynamicAttributeValueProvider();
        q.AddString(Subject, "n", "b");
        p.Merge(q);
        var s = new DynamicAttributeValueProvider();
        s.AddString(Subject, "n", "y");
        // s keeps its own y first, then p's values in order: a, and then b, which reached p
        // through the merge with q after p had been merged into r.
        s.Merge(p);

        var items = await s.GetAllAttributes(null, new NullEnforcerLogger(), CancellationToken.None);
        Assert.Equal(["y", "a", "b"], Assert.Single(items).Values);
    }

    private class FixedClock : IPointInTimeService
    {
        /// <summary>
        /// Local time is Tuesday 5 March 2024 at 10:11:12; UTC is the day before, Monday 4 March at
        /// 23:11:12.
        /// </summary>
        public DateTime Now => new(2024, 3, 5, 10, 11, 12);

        public DateTime UtcNow => new(2024, 3, 4, 23, 11, 12);
    }

    /// <summary>
    /// The rule permits only if all eight attributes equal the fixed clock's values, with Tuesday
    /// as day 2 and Monday as day 1.
    /// </summary>
    private const string Environment = """
        namespace env {
            import enforcer
            policy root {
                apply firstApplicable
                rule { permit condition currentDate == "2024-03-05":date and currentTime == "10:11:12":time and currentDateTime == "2024-03-05T10:11:12":dateTime and currentDayOfWeek == 2
                    and currentDateUTC == "2024-03-04":date and currentTimeUTC == "23:11:12":time and currentDateTimeUTC == "2024-03-04T23:11:12":dateTime and currentDayOfWeekUTC == 1 }
                rule { deny }
            }
        }
        """;

    [Fact]
    public async Task TheStandardProviderServesTheCurrentLocalAndUtcDateAndTime()
    {
        // The standard provider reads the FixedClock registered here as the point-in-time service.
        using var container = Start("env.root", b => b.Services.AddSingleton<IPointInTimeService, FixedClock>(), Environment);

        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, Request())).Outcome);
    }

    [Theory]
    [InlineData(false, PolicyOutcome.Permit)]
    [InlineData(true, PolicyOutcome.Deny)]
    public async Task OmitStandardPIPsLeavesTheEnvironmentAttributesUnserved(bool omit, PolicyOutcome outcome)
    {
        // The Replace call adds a first rule that permits when the current time is after 2000,
        // which the real clock meets. When the standard providers are omitted that attribute has
        // no value, and the original rule fails as well, leaving deny.
        using var container = Start("env.root", o => o.OmitStandardPIPs = omit, null, Environment.Replace("rule { permit", "rule { permit condition currentDateTime > \"2000-01-01T00:00:00\":dateTime } rule { permit"));

        Assert.Equal(outcome, (await Decide(container, Request())).Outcome);
    }
}
