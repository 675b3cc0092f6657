/*
 * Resolves an IPolicyDecisionPoint from the service provider on each call, so its lifetime follows
 * the registration, and GetService yields null when none is registered.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Cydetra.Enforcer.PDP;

public class PolicyDecisionPointFactory : IPolicyDecisionPointFactory
{
    private readonly IServiceProvider provider;

    public PolicyDecisionPointFactory(IServiceProvider provider)
    {
        this.provider = provider;
    }
    public IPolicyDecisionPoint Create() => this.provider.GetService<IPolicyDecisionPoint>();
}
