using Cydetra.Enforcer.Alfa;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PAP.Functions;
using Cydetra.Enforcer.PAP.Store;
using Xunit;

namespace Cydetra.Enforcer.Tests;

public class LanguageServerTests
{
    [Theory]
    [InlineData("policy root { apply denyOverrides rule { permit condition role == \"x\" } }", null)]
    [InlineData("function f = \"urn:test:none\" { (bag[string] a) -> boolean }\npolicy root { apply denyOverrides rule { permit condition f(role) } }", null)]
    [InlineData("policy root { apply denyOverrides rule { permit condition missing == 1 } }", "policy0.alfa:3:58 missing attribute is undefined")]
    [InlineData("policy root { apply denyOverrides rule { permit condition 1 == } }", "policy0.alfa:3:")]
    public async Task SourcesCompileToDiagnosticsOnly(string body, string firstDiagnostic)
    {
        var source = "namespace p {\nattribute role { category = subjectCat id = \"role\" type = string }\n" + body + "\n}";
        var services = new AuthorizationPolicyProvider.DelegatingCompilerServices(new PolicyFunctionResolver(new AssemblyTypeProvider()));

        // The await must finish without throwing, because the test reads problems from
        // `services.Errors` rather than catching them.
        await new AlfaLanguageServerCompilerFactory().Create().Compile(new PolicyCompilationRequest([new CompilationFile("policy0.alfa", source)], null), services);

        var diagnostics = services.Errors.Select(e => $"{e.Source}:{e.Line}:{e.Column} {e.Message}").ToArray();
        // A null expectation means no diagnostics at all; otherwise exactly one must exist and it
        // is compared by prefix.
        if (firstDiagnostic == null) Assert.Empty(diagnostics);
        else Assert.StartsWith(firstDiagnostic, Assert.Single(diagnostics));
    }
}
