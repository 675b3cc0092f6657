/*
 * Checks masking as a policy obligation and the conversion rules of `MaskingService`. In the
 * policy, a clerk or a nurse gets a permit carrying a `dataMasking` obligation that names `pii`,
 * and anyone else gets a plain permit. A scoped handler from `IMaskingOutcomeActionHandlerCreator`
 * is passed to `Evaluate`, and `ApplyMask` afterwards masks an object with the categories that
 * evaluation gave it. The other tests cover class-level defaults, ignores, value conversion,
 * top-level collections and refused properties.
 */
using Cydetra.Enforcer.PEP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.DataMasking;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class MaskingTests
{
    public class Account
    {
        [ConstantValueMaskingCategory("pii", MaskedValue = "***")]
        public string Owner { get; set; }

        [ConstantValueMaskingCategory("finance", MaskedValue = 0)]
        public long Balance { get; set; }
    }

    [DefaultValueMaskingCategory("secret")]
    public class Profile
    {
        public string Nick { get; set; }

        /// <summary>
        /// This opts the property out of the class-wide `secret` category, so it keeps its value.
        /// </summary>
        [IgnoreForMasking("secret")]
        public string Id { get; set; }

        /// <summary>
        /// The integer constant has to be converted to `long` when it is written.
        /// </summary>
        [ConstantValueMaskingCategory("secret", MaskedValue = 0)]
        public long Score { get; set; }

        [ConstantValueMaskingCategory("secret", MaskedValue = 5)]
        public int? Rank { get; set; }
    }

    public class Node
    {
        [ConstantValueMaskingCategory("pii", MaskedValue = "***")]
        public string Name { get; set; }
    }

    /// <summary>
    /// A matching property without a setter cannot receive the mask, and that is expected to raise
    /// `MaskedTypeException`.
    /// </summary>
    public class ReadOnly
    {
        [ConstantValueMaskingCategory("pii", MaskedValue = "***")]
        public string Name => "Ann";
    }

    public class Incompatible
    {
        /// <summary>
        /// A string mask cannot be converted to `int`, so this property is refused as well.
        /// </summary>
        [ConstantValueMaskingCategory("pii", MaskedValue = "***")]
        public int Age { get; set; } = 30;
    }

    private const string Policy = """
        namespace mask {
            import enforcer
            attribute role { category = subjectCat id = "role" type = string }
            attribute extra { category = subjectCat id = "extra" type = string }
            policy root {
                apply firstApplicable
                rule { permit condition role == "clerk" on permit { obligation dataMasking { dataMaskingCategory = "pii" } } }
                rule { permit condition role == "nurse" on permit { obligation dataMasking { dataMaskingCategory = "pii" dataMaskingCategory = extra } } }
                rule { permit }
            }
        }
        """;

    [Theory]
    [InlineData("clerk", "***")]
    [InlineData("nurse", "***")]
    [InlineData("manager", "Ann")]
    public async Task TheMaskingObligationMasksTheCategoriesThePolicyNames(string role, string owner)
    {
        using var container = Start("mask.root", null, Policy);
        using var scope = container.CreateScope();
        // The handler comes from the same scope as the enforcement point and is filled in by
        // `Evaluate`, so `ApplyMask` must come after it.
        var handler = scope.ServiceProvider.GetRequiredService<IMaskingOutcomeActionHandlerCreator>().Create();
        var account = new Account { Owner = "Ann", Balance = 10 };

        var outcome = await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate(Request(("role", role)), new OutcomeActionHandler[] { handler });
        handler.ApplyMask(account);

        Assert.Equal(PolicyOutcome.Permit, outcome.Outcome);
        Assert.Equal(owner, account.Owner);
        // `finance` is never named by the policy, so the balance stays at 10 for every role.
        Assert.Equal(10, account.Balance);
    }

    [Fact]
    public void MaskedValuesComeFromTheClassAttributeAndAreConvertedToThePropertyType()
    {
        var profile = new Profile { Nick = "a", Id = "b", Score = 3, Rank = 1 };

        new MaskingService().MaskObject(profile, ["secret"], new NullEnforcerLogger());

        // Traced on this profile: `Nick` takes the class default, null; `Id` is ignored and stays
        // `b`; `Score` becomes 0 widened to `long`; `Rank` becomes 5 as `int?`.
        Assert.Equal((null, "b", 0L, (int?)5), (profile.Nick, profile.Id, profile.Score, profile.Rank));
    }

    [Fact]
    public void ATopLevelCollectionIsMaskedMemberByMember()
    {
        var first = new Node { Name = "a" };
        var second = new Node { Name = "b" };

        // The list itself has no masked properties, so this passes only if its elements are masked
        // one by one.
        new MaskingService().MaskObject(new List<Node> { first, second }, ["pii"], new NullEnforcerLogger());

        Assert.Equal(("***", "***"), (first.Name, second.Name));
    }

    [Theory]
    [InlineData(typeof(ReadOnly))]
    [InlineData(typeof(Incompatible))]
    public void AMatchingPropertyThatCannotTakeTheMaskedValueIsRefused(Type type)
    {
        Assert.Throws<MaskedTypeException>(() => new MaskingService().MaskObject(Activator.CreateInstance(type), ["pii"], new NullEnforcerLogger()));
    }
}
