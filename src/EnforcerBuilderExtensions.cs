/*
 * Registers the enforcer's services in a dependency injection container and returns a builder for
 * chained additions. Every AddEnforcer overload ends in AddEnforcerInternal. That method runs the
 * caller's options delegate once, replays the result into the options system, and registers the
 * decision, compilation, function-resolution, masking and licensing services. The overloads that
 * take rootPolicyName first add a fixed root policy provider. The builder extensions then add
 * policy stores, attribute providers, outcome handlers, logging and an enforcement point to the
 * same collection. When one service is resolved, the last registration of its type wins, so later
 * calls can replace earlier defaults.
 */
namespace Cydetra.Enforcer
{
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Options;
    using Cydetra.Enforcer.Alfa;
    using Cydetra.Enforcer.License;
    using Cydetra.Enforcer.Oasis.PolicyModel;
    using Cydetra.Enforcer.PAP;
    using Cydetra.Enforcer.PAP.Functions;
    using Cydetra.Enforcer.PAP.Store;
    using Cydetra.Enforcer.PAP.Store.FileSystem;
    using Cydetra.Enforcer.PDP;
    using Cydetra.Enforcer.PEP;
    using Cydetra.Enforcer.PIP;
    using Cydetra.Enforcer.Services.DataMasking;
    using System;

    public static class EnforcerBuilderExtensions
    {
        public static EnforcerBuilder AddEnforcer(this IServiceCollection services, string rootPolicyName)
        {
            // An empty delegate keeps the default EnforcerOptions values while still requiring a
            // root policy name.
            return services.AddEnforcer(rootPolicyName, p => { });
        }

        public static EnforcerBuilder AddEnforcer(this IServiceCollection services, string rootPolicyName, Action<EnforcerOptions> options)
        {
            // Null, empty and whitespace-only names are rejected before anything is registered, so
            // a failed call leaves the collection unchanged.
            if (string.IsNullOrWhiteSpace(rootPolicyName))
            {
                throw new ArgumentException("Root policy name must be supplied", nameof(rootPolicyName));
            }

            // This is a singleton instance. A scoped registration added later through
            // AddRootPolicyProvider takes precedence when a single IProvideRootPolicy is resolved.
            services.AddSingleton<IProvideRootPolicy>(new ConstantRootPolicyProvider(rootPolicyName));

            return services.AddEnforcerInternal(options);
        }

        public static EnforcerBuilder AddEnforcer(this IServiceCollection services)
        {
            // No IProvideRootPolicy is registered on this path; AddRootPolicyProvider is the shown
            // way to add one.
            return services.AddEnforcer(p => { });
        }

        public static EnforcerBuilder AddEnforcer(this IServiceCollection services, Action<EnforcerOptions> options)
        {
            return services.AddEnforcerInternal(options);
        }

        public static EnforcerBuilder AddRootPolicyProvider<T>(this EnforcerBuilder builder)
            where T : class, IProvideRootPolicy
        {
            // Root policy provider must be per-request. This will override the default provider if it exists.
            builder.Services.AddScoped<IProvideRootPolicy, T>();
            return builder;
        }

        private static EnforcerBuilder AddEnforcerInternal(this IServiceCollection services, Action<EnforcerOptions> options)
        {
            // The caller's delegate runs here, once, against a private instance. Its side effects
            // therefore happen at registration time, while the copied values are applied to each
            // options instance the options framework builds later.
            var publicOptions = new EnforcerOptions();
            options(publicOptions);

            // Only these five settings and the registered function assemblies are carried into the
            // configured EnforcerOptions.
            var configOptions = (EnforcerOptions o) =>
            {
                o.PolicyInformationPointFailureBehavior = publicOptions.PolicyInformationPointFailureBehavior;
                o.DiagnosticAttributeSensitivityLoggingLevel = publicOptions.DiagnosticAttributeSensitivityLoggingLevel;
                o.Licensee = publicOptions.Licensee;
                o.LicenseKey = publicOptions.LicenseKey;
                o.OmitStandardPIPs = publicOptions.OmitStandardPIPs;

                // The library's own assembly is always added as a function source, but at most
                // once. For example, if the caller registered assembly A and this assembly, the
                // loop adds both and the check after it adds nothing.
                var ourAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                var foundCydetra = false;
                foreach (var a in publicOptions.GetRegisteredFunctionAssemblies())
                {
                    o.AddFunctionAssembly(a);

                    // Assemblies are matched by full name, so a separately obtained reference to
                    // the same assembly still counts as found.
                    if (a.FullName == ourAssembly.FullName)
                    {
                        foundCydetra = true;
                    }

                }

                if (!foundCydetra)
                {
                    o.AddFunctionAssembly(ourAssembly);
                }
            };

            // Configure defers the lambda until IOptions<EnforcerOptions> is first built from the
            // container.
            services.Configure(configOptions);

            // Allows us to restore the prevailing DI from within the library, e.g. for PIP operations.
            services.AddSingleton(services);
            // The factory is shared within a scope, while each resolution of IPolicyDecisionPoint
            // creates a new LocalPolicyDecisionPoint.
            services.AddScoped<IPolicyDecisionPointFactory, PolicyDecisionPointFactory>();
            services.AddTransient<IPolicyDecisionPoint, LocalPolicyDecisionPoint>();

            // Services that we register, are singletons. This is on the assumption that they
            // are thread-safe.
            services.AddSingleton<IAuthorizationPolicyProvider, AuthorizationPolicyProvider>();
            services.AddSingleton<IAuthorizationPolicyCompiler, AlfaCompiler>();
            services.AddSingleton<IPolicyBuilderFactory, OasisPolicyBuilderFactory>();
            services.AddSingleton<Services.Logging.IEnforcerLoggerFactory, Services.Logging.EnforcerLoggerFactory>();
            services.AddSingleton<ITypeProvider, PAP.Store.AssemblyTypeProvider>();
            // This registration must exist before the two Decorate calls below, which wrap it in
            // turn. The caching decorator is applied last and so is outermost: a resolution goes
            // through the cache, then the async wrapper, then this resolver.
            services.AddSingleton<IPolicyFunctionResolver, PolicyFunctionResolver>();

            // This decorator transforms any non-async functions into Task-wrapped
            // ones and is always registered.
            services.Decorate<IPolicyFunctionResolver, PolicyFunctionAsyncResolver>();

            // This wraps any resolutions in a caching resolver.
            services.Decorate<IPolicyFunctionResolver, CachingPolicyFunctionResolver>();

            // Creation of pre-compiled, expression type-safe adapters
            // is a fairly expensive operation, but pretty much safe to
            // do once and reuse via a singleton. We use dynamic assembly
            // bytecode to build them.
            services.AddSingleton<IAsyncFunctionAdapterFactory, DynamicAssemblyAsyncFunctionAdapterFactory>();

            // Masking infrastructure
            services.AddSingleton<IMaskingService, MaskingService>();
            // Masking outcome handlers are created through this singleton creator, which sits
            // alongside the masking service.
            services.AddSingleton<IMaskingOutcomeActionHandlerCreator, MaskingOutcomeActionHandlerCreator>();

            // The factory returns the shared Default instance, so every container built from this
            // collection resolves the same provider.
            services.AddSingleton<IInternalSourceProvider>(_ => EmbeddedResourceInternalSourceProvider.Default);

            // The cast makes AddSingleton infer ILicenseHandler as the service type; without it
            // the instance would be registered only as CachingLicenseHandler. The handler is
            // created eagerly, so every container built from this collection shares one instance.
            var licenseHandler = new CachingLicenseHandler() as ILicenseHandler;
            services.AddSingleton(licenseHandler);

            // When OmitStandardPIPs is set, neither the point-in-time service nor the environment
            // attribute provider is registered, and supplying them is left to the caller.
            if (!publicOptions.OmitStandardPIPs)
            {
                services.AddSingleton<IPointInTimeService, SystemPointInTimeService>();
                services.AddTransient<IAttributeValueProvider, EnvironmentAttributeValueProvider>();
            }

            // The builder wraps this same collection, so its extensions add to the registrations
            // just made.
            return new EnforcerBuilder(services);
        }

        /// <summary>
        /// Calling this more than once adds several IPolicyStore registrations, and the last one is
        /// used when a single store is resolved.
        /// </summary>
        public static EnforcerBuilder AddPolicyStore<T>(this EnforcerBuilder builder)
            where T : class, IPolicyStore
        {
            // Singleton, as the policy provider that reads it and listens for its reloads is.
            builder.Services.AddSingleton<IPolicyStore, T>();
            return builder;
        }

        /// <summary>
        /// Each call adds a registration rather than replacing one, so several attribute providers
        /// can be resolved together as a sequence.
        /// </summary>
        public static EnforcerBuilder AddPolicyAttributeProvider<T>(this EnforcerBuilder builder)
            where T : class, IAttributeValueProvider
        {
            // Transient so that we always get a new instance
            builder.Services.AddTransient<IAttributeValueProvider, T>();
            return builder;
        }

        /// <summary>
        /// The argument's static type makes AddSingleton register the instance under
        /// IAttributeValueProvider, next to any transient providers.
        /// </summary>
        public static EnforcerBuilder AddPolicyAttributeProvider(this EnforcerBuilder builder, IAttributeValueProvider provider)
        {
            // These are by definition supplied instances, they ought to be thread safe so we're ok using a singleton
            builder.Services.AddSingleton(provider);
            return builder;
        }

        public static EnforcerBuilder AddOutcomeActionHandler<T>(this EnforcerBuilder builder)
            where T : OutcomeActionHandler
        {
            // Handlers accumulate as OutcomeActionHandler registrations, and each is created once
            // per container.
            builder.Services.AddSingleton<OutcomeActionHandler, T>();
            return builder;
        }

        public static EnforcerBuilder AddOutcomeActionHandlerFactory<T>(this EnforcerBuilder builder)
            where T : OutcomeActionHandlerFactory
        {
            builder.Services.AddSingleton<OutcomeActionHandlerFactory, T>();
            return builder;
        }

        public static EnforcerBuilder AddOutcomeActionHandlerFactory(this EnforcerBuilder builder, OutcomeActionHandlerFactory factory)
        {
            // The instance is registered under OutcomeActionHandlerFactory because that is the
            // parameter's declared type.
            builder.Services.AddSingleton(factory);
            return builder;
        }

        public static EnforcerBuilder AddFileSystemPolicyStore(
            this EnforcerBuilder builder,
            string storeRootDirectory,
            string policyFileExtension = ".alfa",
            string configFileName = "alfaconfig.json")
        {
            // Null is rejected here; the two file names are checked below for blank values, and
            // their defaults are .alfa and alfaconfig.json.
            if (storeRootDirectory == null)
            {
                throw new ArgumentException("You must pass a store root directory", nameof(storeRootDirectory));
            }

            if (string.IsNullOrWhiteSpace(policyFileExtension))
            {
                throw new ArgumentException("You must pass a valid policy file extension", nameof(policyFileExtension));
            }

            if (string.IsNullOrWhiteSpace(configFileName))
            {
                throw new ArgumentException("You must pass a valid config file name", nameof(configFileName));
            }

            // OptionsWrapper yields a fixed IOptions that never goes through the container, so
            // these settings apply only to this file system.
            IOptions<FileSystemOptions> options =
                new OptionsWrapper<FileSystemOptions>(new FileSystemOptions { ConfigFileName = configFileName, PolicyFileExtension = policyFileExtension });

            // The file system is built now, at registration, and registered under IFileSystem; the
            // FileSystemPolicyStore registered next is the store type used with it.
            IFileSystem fileSystem = new PAP.Store.FileSystem.FileSystem(storeRootDirectory, options);

            builder.Services.AddSingleton(fileSystem);
            builder.Services.AddSingleton<IPolicyStore, FileSystemPolicyStore>();
            return builder;
        }

        public static EnforcerBuilder AddEmbeddedPolicyStore(
            this EnforcerBuilder builder,
            System.Reflection.Assembly resourceAssembly,
            string resourceRoot,
            string policyFileExtension = ".alfa",
            string configFileName = "alfaconfig.json")
        {
            if (resourceAssembly == null)
            {
                throw new ArgumentNullException(nameof(resourceAssembly));
            }

            if (string.IsNullOrWhiteSpace(resourceRoot))
            {
                throw new ArgumentException("You must specify a resource root for your store", nameof(resourceRoot));
            }

            if (string.IsNullOrWhiteSpace(policyFileExtension))
            {
                throw new ArgumentException("You must pass a valid policy file extension", nameof(policyFileExtension));
            }

            if (string.IsNullOrWhiteSpace(configFileName))
            {
                throw new ArgumentException("You must pass a valid config file name", nameof(configFileName));
            }

            IOptions<FileSystemOptions> options =
                new OptionsWrapper<FileSystemOptions>(new FileSystemOptions { ConfigFileName = configFileName, PolicyFileExtension = policyFileExtension });

            // This uses the same store type as AddFileSystemPolicyStore but reads from embedded
            // resources. Calling both adds two IFileSystem and two IPolicyStore registrations, and
            // the last of each wins for a single resolution.
            IFileSystem resourceFileSystem = new ResourceFileSystem(resourceAssembly, resourceRoot, options);

            builder.Services.AddSingleton(resourceFileSystem);
            builder.Services.AddSingleton<IPolicyStore, FileSystemPolicyStore>();
            return builder;
        }

        /// <summary>
        /// GetCallingAssembly picks the assembly whose code called this method. The config file
        /// name is not forwarded, so the default alfaconfig.json is used.
        /// </summary>
        public static EnforcerBuilder AddEmbeddedPolicyStore(
                                     this EnforcerBuilder builder,
                                     string resourceRoot,
                                     string policyFileExtension = ".alfa")
                                     => builder.AddEmbeddedPolicyStore(System.Reflection.Assembly.GetCallingAssembly(), resourceRoot, policyFileExtension);

        public static EnforcerBuilder AddLoggerFactory(this EnforcerBuilder builder, Microsoft.Extensions.Logging.ILoggerFactory loggerFactory)
        {
            // This registers the supplied instance under ILoggerFactory, and a later registration
            // of that type would take precedence for a single resolution.
            builder.Services.AddSingleton(loggerFactory);
            return builder;
        }

        public static EnforcerBuilder AddPolicyEnforcementPoint(this EnforcerBuilder builder, Action<PolicyEnforcementPointOptions> options)
        {
            // Enforcement point options are applied when they are first resolved. The outcome
            // resolver is shared, while a new PolicyEnforcementPoint is created for each scope.
            builder.Services.Configure(options);
            builder.Services.AddSingleton<IOutcomeActionResolver, OutcomeActionResolver>();
            builder.Services.AddScoped<IPolicyEnforcementPoint, PolicyEnforcementPoint>();
            return builder;
        }

    }
}
