/*
 * Holds the service collection being configured so that extension methods can chain further
 * registrations onto it.
 */
namespace Cydetra.Enforcer
{
    using Microsoft.Extensions.DependencyInjection;
    using System.Collections.Generic;

    public class EnforcerBuilder
    {
        internal Dictionary<string, object> Items { get; } = new Dictionary<string, object>();

        public EnforcerBuilder(IServiceCollection services) => this.Services = services;

        public IServiceCollection Services { get; }
    }
}
