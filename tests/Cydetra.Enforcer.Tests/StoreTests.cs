/*
 * Checks the file-system and embedded policy stores. These tests cover custom extensions and
 * settings files, nested folders, live recompilation after a policy file is edited, replaced or
 * renamed away, a root path with a trailing separator, and an embedded store limited to one
 * resource folder. Change detection runs in the background, so the tests poll `Decide` until the
 * outcome changes or the retries run out.
 */
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Cydetra.Enforcer.Tests.Harness;

namespace Cydetra.Enforcer.Tests;

public class StoreTests
{
    /// <summary>
    /// In this interpolated string `{{` and `}}` are literal braces, and `{effect}` inserts
    /// `permit` or `deny` as the rule's only content.
    /// </summary>
    private static string Policy(string effect) => $"namespace fs {{ policy root {{ apply denyOverrides rule {{ {effect} }} }} }}";

    [Fact]
    public async Task FileSystemStoreReadsEveryPolicyFileAndRecompilesAfterAChangeOrAMoveOverIt()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(root, "nested"));
        File.WriteAllText(Path.Combine(root, "nested", "root.policy"), Policy("permit"));
        // This file is not valid ALFA; because the store is set to `.policy`, the permit below
        // holds only if `.alfa` files are skipped.
        File.WriteAllText(Path.Combine(root, "ignored.alfa"), "not a policy");
        File.WriteAllText(Path.Combine(root, "settings.json"), "{ \"stringEqualityIgnoreCase\": false }");
        using var container = Start("fs.root", b => b.AddFileSystemPolicyStore(root, ".policy", "settings.json"));

        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, null)).Outcome);

        File.WriteAllText(Path.Combine(root, "nested", "root.policy"), Policy("deny"));
        Assert.Equal(PolicyOutcome.Deny, await DecideOnceChanged(container, PolicyOutcome.Permit));

        File.WriteAllText(Path.Combine(root, "nested", "root.policy.new"), Policy("permit"));
        // Moving over the file with overwrite replaces it in one step, and that must also trigger
        // a reload.
        File.Move(Path.Combine(root, "nested", "root.policy.new"), Path.Combine(root, "nested", "root.policy"), true);
        Assert.Equal(PolicyOutcome.Permit, await DecideOnceChanged(container, PolicyOutcome.Deny));
    }

    /// <summary>
    /// Tries up to 50 times at 100 ms intervals, about five seconds in total. It returns the last
    /// outcome even if nothing changed, so the caller's assertion fails with the old value instead
    /// of hanging.
    /// </summary>
    private static async Task<PolicyOutcome> DecideOnceChanged(IServiceProvider container, PolicyOutcome before)
    {
        var outcome = before;
        for (var wait = 0; wait < 50 && outcome == before; wait++)
        {
            await Task.Delay(100);
            outcome = (await Decide(container, null)).Outcome;
        }
        return outcome;
    }

    [Fact]
    public async Task FileSystemStoreStopsUsingAPolicyFileRenamedToAnotherExtension()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        // The root set combines a denying `base` and a permitting `extra` under `permitOverrides`,
        // so the first decision is `Permit`.
        File.WriteAllText(Path.Combine(root, "base.alfa"), "namespace r { policyset root { apply permitOverrides r.base r.extra } policy base { apply denyOverrides rule { deny } } }");
        File.WriteAllText(Path.Combine(root, "extra.alfa"), "namespace r { policy extra { apply denyOverrides rule { permit } } }");
        using var container = Start("r.root", b => b.AddFileSystemPolicyStore(root));
        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, null)).Outcome);

        // After the rename, `r.extra` has no source, so the next recompile has to fail on the root
        // set's reference to it.
        File.Move(Path.Combine(root, "extra.alfa"), Path.Combine(root, "extra.alfa.disabled"));
        await Assert.ThrowsAsync<PolicyCompilationException>(async () =>
        {
            // The delay runs after each attempt, and the first compile failure escapes the loop;
            // if all 50 attempts succeed, `ThrowsAsync` fails.
            for (var wait = 0; wait < 50; wait++, await Task.Delay(100))
                await Decide(container, null);
        });
    }

    [Fact]
    public async Task FileSystemStoreRootWithATrailingSeparatorKeepsItsConfiguration()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(root, "alfaconfig.json"), "{ \"stringEqualityIgnoreCase\": true }");
        File.WriteAllText(Path.Combine(root, "root.alfa"), "namespace fs { import enforcer attribute role { category = subjectCat id = \"role\" type = string } policy root { apply denyOverrides rule { permit condition role == \"admin\" } } }");
        // `ADMIN` matches `admin` only under the case-insensitive setting, so `Permit` shows that
        // `alfaconfig.json` was found through the path that ends in a separator.
        using var container = Start("fs.root", b => b.AddFileSystemPolicyStore(root + Path.DirectorySeparatorChar));

        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, Request(("role", "ADMIN")))).Outcome);
    }

    [Fact]
    public async Task EmbeddedStoreReadsTheResourcesUnderItsRootFolderOnly()
    {
        // The sibling folder PoliciesOld holds a policy that does not compile.
        using var container = Start("embedded.root", b => b.AddEmbeddedPolicyStore(typeof(StoreTests).Assembly, "Cydetra.Enforcer.Tests.Policies"));

        Assert.Equal(PolicyOutcome.Permit, (await Decide(container, null)).Outcome);
    }

    [Fact]
    public async Task TheExamplesPoliciesDecideItsRequest()
    {
        // Five levels up from the usual bin/configuration/framework output folder is the
        // repository root, where the examples folder lives.
        var policies = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "examples", "Cydetra.Enforcer.Example", "policies");
        using var container = Start("example.payments.root", b => b.AddFileSystemPolicyStore(policies));
        var request = new Cydetra.Enforcer.PIP.DynamicAttributeValueProvider();
        // Category and attribute ids are full URNs here because the example policies declare them
        // that way.
        request.AddString(Subject, "urn:example:subject:role", "manager").AddInteger("urn:oasis:names:tc:xacml:3.0:attribute-category:resource", "urn:example:resource:amount", 500);

        var result = await Decide(container, request);

        Assert.Equal(PolicyOutcome.Permit, result.Outcome);
        Assert.Equal("urn:example:obligation:audit-payment", Assert.Single(result.Obligations).Name);
        Assert.Equal("urn:example:advice:review-payment", Assert.Single(result.Advice).Name);
    }
}
