/*
 * Checks that log messages from policy resolution, from compilation and from enforcement reach the
 * logger factory registered on the enforcer builder. One test runs a permit whose obligation
 * handler throws, and the other compiles a policy that references an undefined attribute. Messages
 * are matched as `Level: text` strings in `TestingLogger.LogMessages`.
 */
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PEP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class LoggingTests
{
    /// <summary>
    /// Handles the `urn:test:audit` obligation by always throwing, so the enforcement point's
    /// exception logging has something to report.
    /// </summary>
    private class FailingAudit : OutcomeActionHandler
    {
        public override string Name => "urn:test:audit";

        public override Task Execute(IEnumerable<PolicyAttributeValue> parameters, IEnforcerLogger evaluationLogger) => throw new InvalidOperationException("audit down");
    }

    [Fact]
    public async Task TheHostsLoggerFactoryReceivesThePolicyProviderAndEnforcementMessages()
    {
        const string policy = """
            namespace acme {
                attribute role { category = subjectCat id = "role" type = string }
                obligation Audit = "urn:test:audit"
                policy root { apply denyOverrides rule { permit condition role == "manager" on permit { obligation Audit { role = role } } } }
            }
            """;
        var logger = new TestingLogger();
        // The failing handler is registered next to the logger, and the policy's `Audit`
        // obligation names the same URN, so a manager permit calls it.
        using var container = Start("acme.root", b => b.AddLoggerFactory(logger).AddOutcomeActionHandler<FailingAudit>(), policy);
        using var scope = container.CreateScope();

        await scope.ServiceProvider.GetRequiredService<IPolicyEnforcementPoint>().Evaluate(Request(("role", "manager")));

        Assert.Contains("Information: Resolving policy acme.root", logger.LogMessages);
        // The exception text follows the message on a new line, so this check matches by prefix
        // rather than exact equality.
        Assert.Contains(logger.LogMessages, m => m.StartsWith("Error: An obligation threw an exception during execution" + Environment.NewLine + "System.InvalidOperationException: audit down"));
    }

    [Fact]
    public async Task CompileErrorsAreLoggedWithTheirPosition()
    {
        var logger = new TestingLogger();
        using var container = Start("p.root", b => b.AddLoggerFactory(logger), "namespace p {\npolicy root { apply denyOverrides rule { permit condition missing == 1 } }\n}");

        // `GetPolicy` has to throw for the undefined attribute, and the error log lines checked
        // below must already be written by then.
        await Assert.ThrowsAsync<PolicyCompilationException>(() => container.GetRequiredService<IAuthorizationPolicyProvider>().GetPolicy("p.root", CancellationToken.None));

        Assert.Contains("Error: Policy p.root compiled with the following errors", logger.LogMessages);
        // Each compile error is logged on its own tab-indented line, giving the file, the line,
        // the column and the message.
        Assert.Contains(logger.LogMessages, m => m.StartsWith("Error: \tpolicy0.alfa: Line (2), Column (58): missing attribute is undefined"));
    }
}
