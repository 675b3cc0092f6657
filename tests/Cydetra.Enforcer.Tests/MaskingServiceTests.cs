/*
 * Exercises `MaskingService.MaskObject` directly on annotated object graphs. A property is masked
 * only when one of its masking categories is among those requested: a constant-value category
 * writes its `MaskedValue`, and a default-value category writes the type's default, which is null
 * for strings. The walk follows nested objects and collections, applies class-level categories to
 * inherited properties, and has to end on cycles and null entries.
 */
using Cydetra.Enforcer.Services.DataMasking;
using Cydetra.Enforcer.Services.Logging;
using Xunit;

namespace Cydetra.Enforcer.Tests;

public class MaskingServiceTests
{
    public class Address
    {
        [ConstantValueMaskingCategory("pii", MaskedValue = "***")]
        public string Street { get; set; }
    }

    public class Customer
    {
        /// <summary>
        /// The property is in both `pii` and `finance`, so asking for either one resets it to null.
        /// </summary>
        [DefaultValueMaskingCategory("pii", "finance")]
        public string Name { get; set; }

        /// <summary>
        /// This property is only in `finance`, so a `pii`-only request leaves it as it is.
        /// </summary>
        [ConstantValueMaskingCategory("finance", MaskedValue = 0)]
        public int Balance { get; set; }

        public List<Address> Addresses { get; set; }
    }

    public class PersonBase
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The category is on the class, so it reaches `Name` even though that property is declared on
    /// `PersonBase`.
    /// </summary>
    [DefaultValueMaskingCategory("pii")]
    public class Patient : PersonBase;

    public class Contact
    {
        public int Id { get; set; }

        [ConstantValueMaskingCategory("pii", MaskedValue = "***")]
        public string Phone { get; set; }

        /// <summary>
        /// Two contacts with the same `Id` count as equal here, which lets the cycle test tell
        /// visiting by identity apart from visiting by equality.
        /// </summary>
        public override bool Equals(object obj) => obj is Contact other && other.Id == Id;

        public override int GetHashCode() => Id;
    }

    public class Branch
    {
        public Contact Contact { get; set; }
    }

    public class Household
    {
        public Branch Branch { get; set; }

        public Contact Primary { get; set; }

        public List<Household> Members { get; set; }
    }

    [Fact]
    public void MasksOnlyTheRequestedCategoriesThroughNestedObjectsAndCollections()
    {
        var customer = new Customer { Name = "Ann", Balance = 10, Addresses = [new Address { Street = "High St" }] };

        new MaskingService().MaskObject(customer, ["pii"], new NullEnforcerLogger());

        Assert.Null(customer.Name);
        Assert.Equal(10, customer.Balance);
        Assert.Equal("***", customer.Addresses[0].Street);
    }

    [Fact]
    public void TheClassCategoryCoversPropertiesInheritedFromABaseClass()
    {
        var patient = new Patient { Name = "Ann" };

        new MaskingService().MaskObject(patient, ["pii"], new NullEnforcerLogger());

        Assert.Null(patient.Name);
    }

    /// <summary>
    /// If the cycle made the walk run forever, the timeout fails the test after ten seconds.
    /// `Task.Run` keeps the body asynchronous, which the xUnit timeout requires.
    /// </summary>
    [Fact(Timeout = 10000)]
    public async Task EachObjectIsWalkedByIdentityAndACollectionHoldingItsOwnerOrNullEnds()
    {
        // The branch contact and the primary contact are distinct objects with equal `Id`s, so
        // both phones end up masked only if visited objects are tracked by reference.
        var household = new Household { Branch = new Branch { Contact = new Contact { Id = 1, Phone = "555" } }, Primary = new Contact { Id = 1, Phone = "556" } };
        // The list holds its own owner and a null, and both must be passed over without looping or
        // throwing.
        household.Members = [household, null];

        await Task.Run(() => new MaskingService().MaskObject(household, ["pii"], new NullEnforcerLogger()));

        Assert.Equal(["***", "***"], [household.Primary.Phone, household.Branch.Contact.Phone]);
    }
}
