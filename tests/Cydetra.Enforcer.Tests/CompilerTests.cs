using Cydetra.Enforcer.PolicyModels;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class CompilerTests
{
    private const string Declarations = """
        namespace acme {
            attribute role { category = subjectCat id = "role" type = string }
            attribute amount { category = subjectCat id = "amount" type = integer }
        }
        """;

    [Fact]
    public async Task PolicySetEvaluatesThroughTargetsConditionsAndLetExpressions()
    {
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
        Assert.Equal(PolicyOutcome.NotApplicable, (await Decide("acme.policies.root", Request(("role", "clerk"), ("amount", 1L)), Declarations, policy)).Outcome);
    }
}
