/*
 * Builds OASIS-style policy elements by collecting settings first and applying them when the
 * element is created. Target clauses chain into one condition that matches only when every clause
 * matches. Obligations and advice are kept as delegates that are appended to a multicast action,
 * and `Create` runs that action to fill the lists of the element a subclass makes. Members that
 * only suit certain element kinds throw `OasisPolicyBuilderException` here, so each subclass
 * overrides just the ones its kind supports.
 */
using Cydetra.Enforcer.Oasis.Functions;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis.PolicyModel;

internal abstract class OasisPolicyElementBuilder : IPolicyBuilder
{
    /// <summary>
    /// With no target clauses added, this default reports Matched, so the element applies to every
    /// evaluation context.
    /// </summary>
    private static readonly ITargetCondition TargetAlwaysMatch = new ConstantResultTargetCondition(PolicyConditionResult.Matched);

    public OasisPolicyElementBuilder(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException($"{name} should not be empty or null");
        }

        Name = name;
    }

    protected string Name { get; }
    
    public virtual IPolicyBuilder SetCombineRule(PolicyCombineRule combineRule)
    {
        throw new OasisPolicyBuilderException(
            $"{Name} can not have a combine rule set, only have combine policies on PolicySets and Policies");
    }


    /// <summary>
    /// Each added obligation appends one delegate, and each `Create` runs them all against the new
    /// element's list, so every built element gets every obligation.
    /// </summary>
    private Action<List<OasisPolicyOutcomeAction>> obligationBuilder = _ => { };

    private Action<List<OasisPolicyOutcomeAction>> adviceBuilder = _ => { };

    /// <summary>
    /// Protected so subclasses can read the chained condition when they build their element.
    /// </summary>
    protected ITargetCondition targetCondition = TargetAlwaysMatch;

    public IPolicyBuilder AddTargetClause(ITargetCondition targetCondition)
    {
        if (targetCondition == null) throw new ArgumentNullException(nameof(targetCondition));
        // The current chain is captured before the field is replaced, so the new lambda calls the
        // previous chain; reading the field inside the lambda would make it call itself.
        var currentCondition = this.targetCondition;

        // Combines clauses as a short-circuit AND. The earlier chain runs first, and any result
        // other than Matched is returned as-is without running the new clause. With clauses A then
        // B, if A gives no match, B is never evaluated.
        this.targetCondition = new DelegateTargetCondition(async (context, token) =>
        {
            var first = await currentCondition.Evaluate(context, token).ConfigureAwait(false);

            if (first != PolicyConditionResult.Matched)
            {
                return first;
            }

            var second = await targetCondition.Evaluate(context, token).ConfigureAwait(false);
            if (second != PolicyConditionResult.Matched)
            {
                return second;
            }

            return PolicyConditionResult.Matched;
        });

        return this;
    }

    public IPolicyBuilder AddObligation(PolicyRuleEffect onOutcome, string obligation,
        PolicyAttributeValue[] arguments)
    {
        if (arguments == null) throw new ArgumentNullException(nameof(arguments));
        // The fixed array is wrapped in a factory that ignores the context, so every evaluation
        // gets the same array instance.
        AddObligation(onOutcome, obligation, (_, _) => Task.FromResult(arguments));
        return this;
    }

    public IPolicyBuilder AddAdvice(PolicyRuleEffect onOutCome, string advice,
        PolicyAttributeValue[] arguments)
    {
        if (arguments == null) throw new ArgumentNullException(nameof(arguments));
        AddAdvice(onOutCome, advice, (_, _) => Task.FromResult(arguments));
        return this;
    }


    public IPolicyBuilder AddObligation(PolicyRuleEffect onOutcome, string obligation,
        Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments)
    {
        if (arguments == null) throw new ArgumentNullException(nameof(arguments));
        // The name is checked when the obligation is added, so a bad value fails at build time
        // rather than during evaluation.
        if (string.IsNullOrWhiteSpace(obligation))
        {
            throw new ArgumentException("obligation requires a non null or empty value");
        }

        obligationBuilder += AddPolicyEvaluationAction(onOutcome,
            (context, ct) => CreatePolicyEvaluationAction(obligation, context, ct, arguments)
        );

        return this;
    }

    public IPolicyBuilder AddAdvice(PolicyRuleEffect onOutcome, string advice,
        Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> arguments)
    {
        if (arguments == null) throw new ArgumentNullException(nameof(arguments));
        if (string.IsNullOrWhiteSpace(advice))
        {
            throw new ArgumentException("advice requires a non null or empty value");
        }

        adviceBuilder += AddPolicyEvaluationAction(onOutcome,
            (context, ct) => CreatePolicyEvaluationAction(advice, context, ct, arguments));

        return this;
    }

    public virtual IPolicyBuilder AddChildPolicy(IOasisAuthorizationPolicy policy)
    {
        throw new OasisPolicyBuilderException($"{Name} can not have children, only policy sets can have children");
    }

    public virtual IPolicyBuilder AddPolicyRule(IPolicyRule rule)
    {
        throw new OasisPolicyBuilderException($"{Name} can not have sub rules, only policies can");
    }

    public virtual IPolicyBuilder SetRuleOnTrueEffect(PolicyRuleEffect outcome)
    {
        throw new OasisPolicyBuilderException($"{Name}, is not a rule only rules can not have a boolean trigger");
    }

    public virtual IPolicyBuilder SetRuleCondition(IRuleCondition condition)
    {
        throw new OasisPolicyBuilderException($"{Name}, is not a rule only rules can have a condition");
    }

    public IOasisAuthorizationPolicy ToAuthorizationPolicy()
    {
        // The `as` cast gives null when the subclass's element does not implement
        // `IOasisAuthorizationPolicy`; `ToPolicyRule` behaves the same for `IPolicyRule`.
        return Create() as IOasisAuthorizationPolicy;
    }

    public IPolicyRule ToPolicyRule()
    {
        return Create() as IPolicyRule;
    }

    private OasisPolicyElement Create()
    {
        var policyElement = CreatePolicyElement(Name);
        // The target is assigned after the subclass creates the element, so it replaces any target
        // the subclass set.
        policyElement.Target = targetCondition;


        obligationBuilder.Invoke(policyElement.Obligations);
        adviceBuilder.Invoke(policyElement.Advice);


        return policyElement;
    }

    protected abstract PolicyElementType TypeToBuild { get; }

    protected abstract OasisPolicyElement CreatePolicyElement(string name);

    private static Action<List<OasisPolicyOutcomeAction>> AddPolicyEvaluationAction(PolicyRuleEffect onOutcome,
        Func<PolicyEvaluationContext, CancellationToken, Task<PolicyEvaluationAction>> policyOutcomeActionFactory
    )
    {
        // Every effect other than Permit maps to the Deny outcome.
        var matchingOutcome = onOutcome == PolicyRuleEffect.Permit
            ? OasisPolicyEvaluationOutcome.Permit
            : OasisPolicyEvaluationOutcome.Deny;

        // One action object is created per call and is shared by every element built later.
        OasisPolicyOutcomeAction newAction = new OasisPolicyOutcomeAction(matchingOutcome, policyOutcomeActionFactory);

        return actions => { actions.Add(newAction); };
    }

    private static async Task<PolicyEvaluationAction> CreatePolicyEvaluationAction(string action,
        PolicyEvaluationContext evaluationContext, CancellationToken ct,
        Func<PolicyEvaluationContext, CancellationToken, Task<PolicyAttributeValue[]>> argumentFactory)
    {
        try
        {
            var args = await argumentFactory.Invoke(evaluationContext, ct).ConfigureAwait(false);

            return new PolicyEvaluationAction(action, args);
        }
        catch (PolicyProcessingErrorException e)
        {
            // Only `PolicyProcessingErrorException` from the argument factory is turned into an
            // `IndeterminateException` that names the action; other exceptions pass through
            // unchanged.
            throw new IndeterminateException(
                $"Failed to assign outcome action attributes for policy outcome action {action}, reason {e.Message}");
        }
    }
}
