/*
 * Supplies a root policy name that is fixed and checked once, when the object is built, so every
 * lookup returns the same name.
 */
namespace Cydetra.Enforcer.PDP
{
	internal class ConstantRootPolicyProvider : IProvideRootPolicy
	{
		public ConstantRootPolicyProvider(string rootPolicyName)
		{
			// Null, empty and whitespace-only names are rejected, so RootPolicyName is never
			// blank.
			if (string.IsNullOrWhiteSpace(rootPolicyName))
				throw new ArgumentException("You must supply a root policy name.", nameof(rootPolicyName));

			RootPolicyName = rootPolicyName;
		}

		public string RootPolicyName { get; }

		public Task<string> GetRootPolicyName()
		{
			return Task.FromResult(RootPolicyName);
		}
	}
}
