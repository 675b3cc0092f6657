/*
 * Runs one authorization decision from the command line. Arguments of the form name=value become
 * subject and resource attributes, and two flags supply the license. The enforcer is built with a
 * folder policy store, this request as its attribute provider and an audit obligation handler. The
 * enforcement point is resolved inside a scope and evaluated, then its outcome and unresolved
 * advice are printed. Any exception is printed rather than rethrown. AuditPaymentHandler answers
 * the obligation whose id it names and gets role and amount through AuditPaymentParameters.
 */
using Cydetra.Enforcer;
using Cydetra.Enforcer.PEP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;

// Usage: role=manager amount=500 --licensee Acme --license <key>
// Request attributes, by the names declared in policies/attributes.alfa.
var declared = new Dictionary<string, (string Category, string Id)>
{
    ["role"] = (PolicyAttributeCategories.Subject, "urn:example:subject:role"),
    ["amount"] = (PolicyAttributeCategories.Resource, "urn:example:resource:amount"),
};
var request = new DynamicAttributeValueProvider();
string licensee = "", licenseKey = "";
for (var i = 0; i < args.Length; i++)
{
    // A flag takes the next argument as its value, so the pre-increment makes the loop skip past
    // it.
    if (args[i] == "--licensee") { licensee = args[++i]; continue; }
    if (args[i] == "--license") { licenseKey = args[++i]; continue; }
    var pair = args[i].Split('=', 2);
    // The text before the first '=' must be a key of the declared map; role=manager, for example,
    // is stored under the subject role id.
    var (category, id) = declared[pair[0]];
    // Values that parse as long, such as amount=500, are added as integers; anything else is added
    // as a string.
    if (long.TryParse(pair[1], out var number)) request.AddInteger(category, id, number);
    else request.AddString(category, id, pair[1]);
}

var services = new ServiceCollection();
services.AddEnforcer("example.payments.root", o => { o.Licensee = licensee; o.LicenseKey = licenseKey; })
    .AddFileSystemPolicyStore(Path.Combine(AppContext.BaseDirectory, "policies"))
    .AddPolicyAttributeProvider(request)
    .AddOutcomeActionHandler<AuditPaymentHandler>()
    .AddPolicyEnforcementPoint(o => { });

using var provider = services.BuildServiceProvider();
using var scope = provider.CreateScope();
try
{
    var outcome = await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate();
    Console.WriteLine($"Outcome: {outcome.Outcome}");
    foreach (var advice in outcome.UnresolvedAdvice)
    {
        // Each argument's values are joined with '|', and the arguments themselves are joined with
        // ', '.
        Console.WriteLine($"Advice {advice.Name}: {string.Join(", ", advice.Arguments.Select(a => $"{a.Name}={string.Join("|", a.GetValue<object>())}"))}");
    }
}
catch (Exception e)
{
    Console.WriteLine($"{e.GetType().FullName}: {e.Message}");
}

class AuditPaymentParameters
{
    [PolicyAttribute(PolicyAttributeCategories.Subject, "urn:example:subject:role", MustBePresent = true)]
    public string Role { get; set; } = "";

    [PolicyAttribute(PolicyAttributeCategories.Resource, "urn:example:resource:amount", MustBePresent = true)]
    public long Amount { get; set; }
}

/// <summary>Carries out the policy's AuditPayment obligation, matched by its id.</summary>
class AuditPaymentHandler : OutcomeActionHandler<AuditPaymentParameters>
{
    public override string Name => "urn:example:obligation:audit-payment";

    protected override Task Execute(AuditPaymentParameters parameters, IEnforcerLogger evaluationLogger)
    {
        Console.WriteLine($"Audit: {parameters.Role} approved a payment of {parameters.Amount}");
        return Task.CompletedTask;
    }
}
