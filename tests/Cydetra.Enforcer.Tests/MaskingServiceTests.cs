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
        [DefaultValueMaskingCategory("pii", "finance")]
        public string Name { get; set; }

        [ConstantValueMaskingCategory("finance", MaskedValue = 0)]
        public int Balance { get; set; }

        public List<Address> Addresses { get; set; }
    }

    public class PersonBase
    {
        public string Name { get; set; }
    }

    [DefaultValueMaskingCategory("pii")]
    public class Patient : PersonBase;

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
}
