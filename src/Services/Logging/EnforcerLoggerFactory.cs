/*
 * Creates enforcer loggers that wrap ILogger instances from the host's ILoggerFactory, with each
 * logger's category prefixed by the enforcer root name. When the service provider has no
 * ILoggerFactory registered, a NullLoggerFactory is used instead, so loggers are still returned
 * but write nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;

namespace Cydetra.Enforcer.Services.Logging
{
    public class EnforcerLoggerFactory : IEnforcerLoggerFactory
    {
        private const string SourceRoot = "Cydetra.Enforcer";
        
        private readonly ILoggerFactory loggerFactory;

        /// <summary>
        /// Exposes the factory that was resolved, which may be the NullLoggerFactory fallback.
        /// </summary>
        internal ILoggerFactory InnerLoggerFactory => this.loggerFactory;

        public EnforcerLoggerFactory(IServiceProvider provider)
        {
            if(provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            this.loggerFactory = provider.GetService<ILoggerFactory>();
            
            if(this.loggerFactory == null)
            {
                this.loggerFactory = new NullLoggerFactory();
            }
        }

        public IEnforcerLogger Create(string source)
        {
            // The category becomes "Cydetra.Enforcer." plus the source, for example
            // "Cydetra.Enforcer.License".
            return new LoggerToEnforcerLoggerAdapter(this.loggerFactory.CreateLogger(SourceRoot + "." + source));
        }
    }
}
