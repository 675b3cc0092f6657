using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PAP.Store;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Xunit;

namespace Cydetra.Enforcer.Tests;

/// <summary>
/// The policy files an in-memory store serves, as a test registers them.
/// </summary>
public class StoreFiles(params PolicyFile[] files)
{
    public List<PolicyFile> Files { get; } = [.. files];
}

/// <summary>
/// A policy store holding its files in memory; <see cref="Reload"/> raises the store's reload event.
/// </summary>
public class InMemoryPolicyStore(StoreFiles files) : IPolicyStore
{
    public event EventHandler ReloadPolicy;

    public Task<IReadOnlyCollection<PolicyFile>> GetDocuments(string name) => Task.FromResult<IReadOnlyCollection<PolicyFile>>(files.Files.ToList());

    public void Reload() => ReloadPolicy?.Invoke(this, EventArgs.Empty);
}

/// <summary>
/// Evaluates the compiled root policy as <see cref="LocalPolicyDecisionPoint"/> does, starting
/// behind its licence check.
/// </summary>
internal class CompiledPolicyDecisionPoint(IEnumerable<IAttributeValueProvider> attributeProviders, IOptions<EnforcerOptions> options, IAuthorizationPolicyProvider pap, IProvideRootPolicy root)
    : PolicyDecisionPoint(attributeProviders, options)
{
    public override Task PreLoadPolicies() => Task.CompletedTask;

    public override async Task<PolicyEvaluationResult> EvaluatePolicy(IAttributeValueProvider requestContext, IEnforcerLogger evaluationLogger, CancellationToken ct)
    {
        var policy = await pap.GetPolicy(await root.GetRootPolicyName(), ct);
        return await policy.Evaluate(new PolicyEvaluationContext(CreateAttributeResolver(requestContext, evaluationLogger), evaluationLogger), ct);
    }
}

internal static class Harness
{
    public const string Subject = "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject";

    /// <summary>
    /// The host's start with an in-memory store of the given ALFA sources (the first named
    /// "alfaconfig.json" is the configuration), and evaluation behind the licence check.
    /// </summary>
    public static ServiceProvider Start(string root, Action<EnforcerBuilder> configure, params string[] sources)
        => Start(root, _ => { }, configure, sources);

    /// <summary>
    /// The same start with the enforcer options given to <c>AddEnforcer(root, options)</c>.
    /// </summary>
    public static ServiceProvider Start(string root, Action<EnforcerOptions> options, Action<EnforcerBuilder> configure, params string[] sources)
    {
        var services = new ServiceCollection();
        var builder = services.AddEnforcer(root, options).AddPolicyEnforcementPoint(_ => { });
        if (sources.Length > 0) builder.AddPolicyStore<InMemoryPolicyStore>();
        services.AddSingleton(new StoreFiles(sources.Select((s, i) => s.StartsWith('{')
            ? new PolicyFile("alfaconfig.json", s, PolicyFileType.AlfaConfiguration)
            : new PolicyFile($"policy{i}.alfa", s, PolicyFileType.PolicyFile)).ToArray()));
        configure?.Invoke(builder);
        services.AddTransient<IPolicyDecisionPoint, CompiledPolicyDecisionPoint>();
        return services.BuildServiceProvider();
    }

    public static async Task<PolicyEvaluationResult> Decide(string root, IAttributeValueProvider request, params string[] sources)
    {
        using var container = Start(root, null, sources);
        return await Decide(container, request);
    }

    public static async Task<PolicyEvaluationResult> Decide(IServiceProvider container, IAttributeValueProvider request)
    {
        using var scope = container.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<IPolicyDecisionPointFactory>().Create().EvaluatePolicy(request, new NullEnforcerLogger());
    }

    public static DynamicAttributeValueProvider Request(params (string id, object value)[] attributes)
    {
        var request = new DynamicAttributeValueProvider();
        foreach (var (id, value) in attributes)
        {
            _ = value switch
            {
                long l => request.AddInteger(Subject, id, l),
                bool b => request.AddBoolean(Subject, id, b),
                _ => request.AddString(Subject, id, (string)value),
            };
        }
        return request;
    }
}

internal static class CompileErrors
{
    /// <summary>
    /// The errors the provider reports for the given sources, as "file:line:column message".
    /// </summary>
    public static async Task<string[]> Of(string root, params string[] sources)
    {
        using var container = Harness.Start(root, null, sources);
        var error = await Assert.ThrowsAsync<PolicyCompilationException>(() => container.GetRequiredService<IAuthorizationPolicyProvider>().GetPolicy(root, CancellationToken.None));
        return error.Errors.Select(e => $"{e.Source}:{e.Line}:{e.Column} {e.Message}").ToArray();
    }
}
