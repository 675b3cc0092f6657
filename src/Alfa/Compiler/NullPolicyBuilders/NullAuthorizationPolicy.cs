/*
 * Builders here accept policy configuration and discard it: each Set or Add method returns the
 * builder itself, so chained calls still compile and run, and only the name given at creation
 * survives. ToAuthorizationPolicy and ToPolicyRule wrap that name in a placeholder policy or rule
 * that can be loaded but throws NotImplementedException when evaluated. The factory returns the
 * same builder type for sets, policies and rules.
 */
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PolicyModels;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.Alfa.Compiler.NullPolicyBuilders
{
	// Null object pattern for not supported operations, like null loggers etc
	// Just to create loadable policy object

	class NullAuthorizationPolicy : CacheableEvaluable<OasisPolicyEvaluationResult>, IOasisAuthorizationPolicy
	{
		public NullAuthorizationPolicy(string name) : base(name)
		{
		}

		/// <summary>
		/// Any evaluation that reaches this method fails, so this policy is only usable where it is
		/// never evaluated.
		/// </summary>
		protected override Task<OasisPolicyEvaluationResult> EvaluateOnCacheMiss(PolicyEvaluationContext context, CancellationToken ct)
		{
			throw new NotImplementedException();
		}
	}

	class NullPolicyBuilder : IPolicyBuilder
	{
		string name;
		public NullPolicyBuilder(string name)
		{
			this.name = name;
		}

		public IPolicyBuilder SetCombineRule(PolicyCombineRule combineRule)
		{
			return this;
		}

		public IPolicyBuilder AddTargetClause(ITargetCondition targetCondition)
		{
			return this;
		}

		/// <summary>
		/// Arguments are ignored without checks, so null or empty arrays are accepted here and in
		/// every other Add overload.
		/// </summary>
		public IPolicyBuilder AddObligation(PolicyRuleEffect onOutcome, string obligation, PolicyAttributeValue[] arguments)
		{
			return this;
		}

		public IPolicyBuilder AddAdvice(PolicyRuleEffect onOutCome, string advice, PolicyAttributeValue[] arguments)
		{
			return this;
		}

		public IPolicyBuilder AddObligation(PolicyRuleEffect onOutcome, string obligation, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments)
		{
			return this;
		}

		public IPolicyBuilder AddAdvice(PolicyRuleEffect onOutcome, string advice, Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments)
		{
			return this;
		}

		public IPolicyBuilder AddChildPolicy(IOasisAuthorizationPolicy policy)
		{
			return this;
		}

		public IPolicyBuilder AddPolicyRule(IPolicyRule rule)
		{
			return this;
		}

		public IPolicyBuilder SetRuleOnTrueEffect(PolicyRuleEffect outcome)
		{
			return this;
		}

		public IPolicyBuilder SetRuleCondition(IRuleCondition condition)
		{
			return this;
		}

		public IOasisAuthorizationPolicy ToAuthorizationPolicy()
		{
			// Each call creates a new policy with the same name, because the builder keeps no
			// other state.
			return new NullAuthorizationPolicy(name);
		}

		public IPolicyRule ToPolicyRule()
		{
			return new NullPolicyRule(name);
		}
	}

	class NullPolicyBuilderFactory : IPolicyBuilderFactory
	{
		/// <summary>
		/// Sets, policies and rules all get the same builder, so the kind requested has no effect
		/// on the result.
		/// </summary>
		public IPolicyBuilder CreatePolicySetBuilder(string name)
		{
			return new NullPolicyBuilder(name);
		}

		public IPolicyBuilder CreatePolicyBuilder(string name)
		{
			return new NullPolicyBuilder(name);
		}

		public IPolicyBuilder CreatePolicyRuleBuilder(string name)
		{
			return new NullPolicyBuilder(name);
		}
	}

	class NullPolicyRule : IPolicyRule
	{
		string name;
		public NullPolicyRule(string name)
		{
			this.name = name;
		}
		public string Name 
		{
			get { return name; }
		}

		/// <summary>
		/// A rule built with a null name reports false here, and Name returns null.
		/// </summary>
		public bool HasName => name != null;

		public Task<OasisPolicyEvaluationResult> Evaluate(PolicyEvaluationContext context, CancellationToken ct)
		{
			throw new NotImplementedException();
		}
	}
}
