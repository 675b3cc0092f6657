/*
 * Evaluates authorization requests in process. Each evaluation first checks the licence. It then
 * gets the root policy name from the root-policy provider and loads that policy through the policy
 * provider. Finally it evaluates the policy in a context that holds an attribute resolver built
 * from the request. PreLoadPolicies does the same licence check and policy load without evaluating
 * anything.
 */
using Microsoft.Extensions.Options;
using Cydetra.Enforcer.License;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PIP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PDP
{
	internal class LocalPolicyDecisionPoint : PolicyDecisionPoint
	{
		private readonly IOptions<EnforcerOptions> options;
		private readonly IAuthorizationPolicyProvider pap;
		private readonly IProvideRootPolicy rootPolicyProvider;
		private readonly ILicenseHandler licensingHandler;

		public LocalPolicyDecisionPoint(IOptions<EnforcerOptions> options, IAuthorizationPolicyProvider pap, IEnumerable<IAttributeValueProvider> attributeProviders, ILicenseHandler licensingHandler, IProvideRootPolicy rootPolicyProvider)
			: base(attributeProviders, options)
		{
			this.pap = pap ?? throw new ArgumentNullException(nameof(pap));
			this.licensingHandler = licensingHandler ?? throw new ArgumentNullException(nameof(licensingHandler));
			this.rootPolicyProvider = rootPolicyProvider ?? throw new ArgumentNullException(nameof(rootPolicyProvider));
			// The same options object is also passed to the base class.
			this.options = options;
		}

		public override async Task PreLoadPolicies()
		{
			EnsureLicenceIsValid();
			// The loaded policy is thrown away; preloading only runs the check and the load ahead
			// of the first request.
			await GetRootPolicy(CancellationToken.None).ConfigureAwait(false);
		}

		public override async Task<PolicyEvaluationResult> EvaluatePolicy(IAttributeValueProvider requestContext, IEnforcerLogger evaluationLogger, CancellationToken ct)
		{
			// A request that is already cancelled stops here, before the licence check or any
			// policy lookup.
			ct.ThrowIfCancellationRequested();
			EnsureLicenceIsValid();

			// The root name is asked for again on every request, so a provider that returns a
			// different name changes which policy is evaluated.
			var policy = await GetRootPolicy(ct).ConfigureAwait(false);

			var attributeResolver = CreateAttributeResolver(requestContext, evaluationLogger);

			var context = new PolicyEvaluationContext(attributeResolver, evaluationLogger);

			return await policy.Evaluate(context, ct).ConfigureAwait(false);
		}

		private void EnsureLicenceIsValid()
		{
			// The licence key and licensee both come from the options, and are checked for the
			// Enforcer audience.
			licensingHandler.Validate(options.Value.LicenseKey, options.Value.Licensee, LicenseAudience.Enforcer);
		}

		private async Task<AuthorizationPolicy> GetRootPolicy(CancellationToken token)
		{
			var rootPolicyName = await rootPolicyProvider.GetRootPolicyName().ConfigureAwait(false);

			return await pap.GetPolicy(rootPolicyName, token).ConfigureAwait(false);
		}
	}
}
