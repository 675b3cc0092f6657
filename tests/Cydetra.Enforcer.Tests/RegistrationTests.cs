/*
 * Checks the `AddEnforcer` builder in several setups: that each store and root-policy choice
 * resolves the enforcement point, the decision-point factory and the masking service; that blank
 * names and missing store locations are refused; and that a bad licence stops evaluation before
 * any policy is fetched. The first test only resolves services and never evaluates, so none of the
 * stores is read there.
 */
using Cydetra.Enforcer.License;
using Cydetra.Enforcer.PAP.Store;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PEP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.DataMasking;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Cydetra.Enforcer.Tests;

public class RegistrationTests
{
    /// <summary>
    /// Supplies the root policy name through `IProvideRootPolicy` rather than passing a name to
    /// `AddEnforcer`.
    /// </summary>
    private class RequestRootPolicy : IProvideRootPolicy
    {
        public Task<string> GetRootPolicyName() => Task.FromResult("embedded.root");
    }

    private class CountingStore : IPolicyStore
    {
        /// <summary>
        /// The counter is static because the store is created by the container; the licence test
        /// reads it afterwards to prove that no fetch happened.
        /// </summary>
        public static int Requests;
        public event EventHandler ReloadPolicy;
        /// <summary>
        /// The counter is only bumped once the document task has completed, so a count of zero
        /// means `GetDocuments` was never called.
        /// </summary>
        public Task<IReadOnlyCollection<PolicyFile>> GetDocuments(string name) => Task.FromResult<IReadOnlyCollection<PolicyFile>>([]).ContinueWith(t => { Interlocked.Increment(ref Requests); return t.Result; });
    }

    private class NoHandlers : OutcomeActionHandlerFactory
    {
        public override string Name => "urn:test:none";

        /// <summary>
        /// The factory returns no handler at all, and registering it must still leave the container
        /// resolvable.
        /// </summary>
        public override OutcomeActionHandler Create() => null;
    }

    public static TheoryData<Func<IServiceCollection, EnforcerBuilder>> Starts => new()
    {
        s => s.AddEnforcer("embedded.root").AddFileSystemPolicyStore(Path.GetTempPath()),
        s => s.AddEnforcer("embedded.root").AddEmbeddedPolicyStore(typeof(RegistrationTests).Assembly, "Cydetra.Enforcer.Tests.Policies"),
        s => s.AddEnforcer().AddRootPolicyProvider<RequestRootPolicy>().AddPolicyStore<InMemoryPolicyStore>(),
    };

    [Theory]
    [MemberData(nameof(Starts))]
    public void EachStoreAndRootPolicyChoiceResolvesTheEnforcementPoint(Func<IServiceCollection, EnforcerBuilder> start)
    {
        var services = new ServiceCollection();
        start(services)
            .AddPolicyAttributeProvider(Harness.Request(("role", "x")))
            .AddOutcomeActionHandlerFactory<NoHandlers>()
            .AddLoggerFactory(new TestingLogger())
            .AddPolicyEnforcementPoint(_ => { });
        services.AddSingleton(new StoreFiles());
        using var container = services.BuildServiceProvider();
        using var scope = container.CreateScope();

        Assert.NotNull(scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>());
        // The factory is expected to produce the local, in-process decision point in every setup.
        Assert.IsType<LocalPolicyDecisionPoint>(scope.ServiceProvider.GetRequiredService<IPolicyDecisionPointFactory>().Create());
        Assert.NotNull(scope.ServiceProvider.GetRequiredService<IMaskingService>());
    }

    [Fact]
    public void BlankRootPolicyNameAndMissingStoreDirectoryAreRefused()
    {
        // A root policy name made only of whitespace counts as blank and is refused at
        // registration.
        Assert.Throws<ArgumentException>(() => new ServiceCollection().AddEnforcer(" "));
        Assert.Throws<ArgumentException>(() => new ServiceCollection().AddEnforcer("root").AddFileSystemPolicyStore(null));
        Assert.Throws<ArgumentException>(() => new ServiceCollection().AddEnforcer("root").AddEmbeddedPolicyStore(typeof(RegistrationTests).Assembly, ""));
    }

    [Fact]
    public async Task EvaluationStopsAtTheLicenceBeforeAnyPolicyIsFetched()
    {
        var services = new ServiceCollection();
        // The key has the dotted payload-and-signature shape but is not a valid licence.
        services.AddEnforcer("root", o => { o.Licensee = "Acme"; o.LicenseKey = "bm90IGEgbGljZW5jZQ==.c2lnbmF0dXJl"; })
            .AddPolicyStore<CountingStore>()
            .AddPolicyEnforcementPoint(_ => { });
        using var container = services.BuildServiceProvider();
        using var scope = container.CreateScope();

        await Assert.ThrowsAsync<InvalidLicenseException>(() => scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate());
        // Preloading has to hit the same licence check, so neither path reaches the counting
        // store.
        await Assert.ThrowsAsync<InvalidLicenseException>(() => scope.ServiceProvider.GetRequiredService<IPolicyDecisionPoint>().PreLoadPolicies());
        Assert.Equal(0, CountingStore.Requests);
    }
}
