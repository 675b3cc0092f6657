/*
 * Collects a combine rule and child elements for a policy or policy set, then builds an
 * OasisCompositePolicy from them. Subclasses choose what may be added by overriding
 * CanAddChildPolicy or CanAddRule: the set builder enables child policies and the policy builder
 * enables rules. Both kinds of child go into the same ordered list. SetCombineRule must be called
 * before building, and the children are copied at build time.
 */
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.Oasis.PolicyModel.PolicyCombiningAlgorithms;

namespace Cydetra.Enforcer.Oasis.PolicyModel
{
    /// <summary>
    /// Building composite policy elements like policies and policy sets.
    /// </summary>
    internal abstract class OasisPolicyCompositeBuilder : OasisPolicyElementBuilder
    {
        private readonly IPolicyCombiningAlgorithmsFactory policyCombiningAlgorithmsFactory;
        /// <summary>
        /// Shared by every builder created without an explicit factory.
        /// </summary>
        private static readonly IPolicyCombiningAlgorithmsFactory defaultCombineFactory 
            = new OasisPolicyCombiningAlgorithmsFactory();
        private readonly List<IOasisAuthorizationPolicy> children = new List<IOasisAuthorizationPolicy>();
        private IOasisPolicyCombineStrategy combineStrategy;

        protected OasisPolicyCompositeBuilder(string name) : this(name, defaultCombineFactory)
        {
        }

        protected OasisPolicyCompositeBuilder(string name, IPolicyCombiningAlgorithmsFactory policyCombiningAlgorithmsFactory) : base(name)
        {
            this.policyCombiningAlgorithmsFactory = policyCombiningAlgorithmsFactory ?? throw new System.ArgumentNullException(nameof(policyCombiningAlgorithmsFactory));
        }

        /// <summary>
        /// Sets the combine rule for this composite element.
        /// </summary>
        /// <param name="combineRule">Which combine rule is used to evaluate me and my children.</param>
        public override IPolicyBuilder SetCombineRule(PolicyCombineRule combineRule)
        {
            // A later call replaces the strategy chosen by an earlier one.
            this.combineStrategy = policyCombiningAlgorithmsFactory.Create(combineRule);
            return this;
        }

        /// <summary>
        /// Adds a child policy.
        /// </summary>
        /// <param name="policy">The child policy.</param>
        public override IPolicyBuilder AddChildPolicy(IOasisAuthorizationPolicy policy)
        {
            if (!CanAddChildPolicy)
            {
                throw new OasisPolicyBuilderException(
                    $"You can't add child policies to {Name} only policy sets");
            }
            // Null is not rejected here, and the order of addition is the order in which the
            // composite evaluates its children.
            children.Add(policy);
            return this;
        }

        /// <summary>
        /// Adds a policy rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        public override IPolicyBuilder AddPolicyRule(IPolicyRule rule)
        {
            if (!CanAddRule)
            {
                throw new OasisPolicyBuilderException(
                    $"You can't add policy rules to {Name} only to policies");
            }
            children.Add(rule);
            return this;
        }

        protected override OasisPolicyElement CreatePolicyElement(string name)
        {
            // Building without a prior SetCombineRule call fails here, with
            // OasisPolicyBuilderException, rather than with the composite's ArgumentNullException.
            if (combineStrategy == null)
            {
                throw new OasisPolicyBuilderException("No combine rule supplied");
            }

            // ToArray snapshots the children, so children added after building do not change an
            // element that was already built.
            return CreatePolicyElementWithChildren(TypeToBuild, name, children.ToArray(), combineStrategy);
        }

        /// <summary>
        /// Overridable so that a subclass can return a different element from the same inputs.
        /// </summary>
        protected virtual OasisPolicyElement CreatePolicyElementWithChildren(
            PolicyElementType type, string name, IOasisAuthorizationPolicy[] children, IOasisPolicyCombineStrategy combineStrategy)
        {
            return new OasisCompositePolicy(type, name, children, combineStrategy);
        }

        /// <summary>
        /// Both flags default to false, so a subclass that overrides neither rejects every child
        /// with OasisPolicyBuilderException.
        /// </summary>
        protected virtual bool CanAddChildPolicy => false;

        protected virtual bool CanAddRule => false;
    }
}
