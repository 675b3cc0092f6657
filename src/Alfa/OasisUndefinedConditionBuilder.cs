using Cydetra.Enforcer.Oasis.PolicyModel;

namespace Cydetra.Enforcer.Alfa
{
    /// <summary>
    /// Implements a placeholder Oasis <see cref="IPolicyConditionBuilder"/> representing a potential
    /// PolicyCondition. The object may represent an <see cref="PolicyModel.UndefinedCondition"/>
    /// object, or compiled <see cref="ICondition"/>.
    /// </summary>
    internal class OasisUndefinedConditionBuilder : IPolicyConditionBuilder
    {
        /// <summary>
        /// Created once and kept for the builder's lifetime, so anything holding Condition before
        /// compilation sees the compiled condition after SetCompiledBuilder.
        /// </summary>
        private readonly UndefinedCondition placeholderCondition;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="name">The name of the condition. If <c>null</c>, the condition is an anonymous condition.</param>
        public OasisUndefinedConditionBuilder(string? name)
        {
            Name = name;
            placeholderCondition = new UndefinedCondition();
        }

        /// <summary>
        /// Gets the compiled representation of <see cref="OasisUndefinedConditionBuilder"/> as an
        /// implementation of <see cref="IPolicyConditionBuilder"/>.
        /// </summary>
        public IPolicyConditionBuilder? CompiledBuilder { get; private set; }

        /// <summary>
        /// Can be used during construction of the initial list of conditions to be enforced
        /// within a given <see cref="Policy"/> to set the compiled condition builder to a more
        /// an explicit <see cref="ICondition"/>.
        /// </summary>
        /// <param name="compiledBuilder">The compiled <see cref="IPolicyConditionBuilder"/>.</param>
        public void SetCompiledBuilder(IPolicyConditionBuilder compiledBuilder)
        {
            // Setting this flips IsUndefined to false, so Condition and the To* methods then
            // delegate to the compiled builder.
            CompiledBuilder = compiledBuilder;

            // The placeholder is updated as well because references taken while undefined still
            // point at it, not at the compiled builder.
            placeholderCondition.Condition = compiledBuilder.Condition;
        }

        /// <summary>
        /// Gets the name of the condition. If <c>null</c>, the condition is an anonymous condition.
        /// </summary>
        public string? Name { get; }

        /// <summary>
        /// Gets if the <see cref="OasisUndefinedConditionBuilder"/> has a name.
        /// </summary>
        public bool IsNamed => !string.IsNullOrEmpty(Name);

        /// <summary>
        /// Gets if the <see cref="OasisUndefinedConditionBuilder"/> represents an
        /// <see cref="UndefinedCondition"/>.
        /// </summary>
        public bool IsUndefined => CompiledBuilder == null;

        /// <summary>
        /// Gets the existing <see cref="ICondition"/> representation stored within
        /// <see cref="OasisUndefinedConditionBuilder"/>. If the builder represents an
        /// <see cref="UndefinedCondition"/>, then the <see cref="UndefinedCondition"/>
        /// instance is returned.
        /// </summary>
        public ICondition Condition => IsUndefined
            ? placeholderCondition
            : CompiledBuilder!.Condition;

        /// <summary>
        /// Build the <see cref="OasisUndefinedConditionBuilder"/> builder into a policy/policyset/rule
        /// target <see cref="ITargetCondition"/>.
        /// </summary>
        /// <returns>The target condition instance.</returns>
        public ITargetCondition ToTargetCondition()
        {
            // While undefined, the target wraps the placeholder, which later receives the compiled
            // condition through SetCompiledBuilder.
            if (IsUndefined)
            {
                return new TargetCondition(Condition);
            }

            return CompiledBuilder!.ToTargetCondition();
        }

        /// <summary>
        /// Build the <see cref="OasisUndefinedConditionBuilder"/> builder into a nested rule
        /// <see cref="IRuleCondition"/>.
        /// </summary>
        /// <returns>The rule condition instance.</returns>
        public IRuleCondition ToPolicyRuleCondition()
        {
            // Same placeholder rule as ToTargetCondition: the rule condition wraps the placeholder
            // until compilation completes.
            if (IsUndefined)
            {
                return new RuleCondition(Condition);
            }

            return CompiledBuilder!.ToPolicyRuleCondition();
        }
    }
}
