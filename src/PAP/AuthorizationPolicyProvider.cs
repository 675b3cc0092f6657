/*
 * Loads named policies from a store, compiles them, and caches the compiled result per name.
 * GetPolicy finds or inserts a lazily started compile task for the name and awaits it. It turns a
 * missing result or a compiler exception into provider exceptions. Compiling fetches the name's
 * documents, allows at most one configuration file, and collects errors and warnings through a
 * per-compile services object that also binds functions through the resolver. When the store
 * raises its reload event, every cached name is recompiled into a fresh cache that replaces the
 * old one, and Dispose unsubscribes from that event.
 */
using Cydetra.Enforcer.Alfa;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP.Functions;
using Cydetra.Enforcer.PAP.Store;
using Cydetra.Enforcer.PolicyModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PAP;

internal class AuthorizationPolicyProvider : IAuthorizationPolicyProvider, IDisposable
{
    private readonly IPolicyStore policyStore;
    private readonly IAuthorizationPolicyCompiler compiler;
    private readonly IPolicyFunctionResolver functionResolver;
    private readonly Services.Logging.IEnforcerLogger logger;
    private readonly Services.Logging.IEnforcerLogger compilationLogger;
    /// <summary>
    /// Not readonly because ReloadPolicy swaps in a whole new dictionary; each value is a Lazy in
    /// its default thread-safe mode, so the compile runs once even when several callers race on the
    /// same name.
    /// </summary>
    private ConcurrentDictionary<string, Lazy<Task<AuthorizationPolicy>>> policyCache = new();

    public AuthorizationPolicyProvider(
        IPolicyStore policyStore,
        IAuthorizationPolicyCompiler compiler,
        IPolicyFunctionResolver functionResolver,
        Services.Logging.IEnforcerLoggerFactory loggerFactory)
    {
        if (loggerFactory == null)
        {
            throw new ArgumentNullException(nameof(loggerFactory));
        }

        this.policyStore = policyStore ?? throw new ArgumentNullException(nameof(policyStore));
        this.compiler = compiler ?? throw new ArgumentNullException(nameof(compiler));
        this.functionResolver = functionResolver ?? throw new ArgumentNullException(nameof(functionResolver));
        logger = loggerFactory.Create(Services.Logging.EnforcerLoggerSources.PAP);
        compilationLogger = loggerFactory.Create(Services.Logging.EnforcerLoggerSources.PAPCompilationReporting);
        // Subscribed here and removed in Dispose, so the store keeps a reference to this provider
        // until it is disposed.
        policyStore.ReloadPolicy += this.ReloadPolicy;
    }

    public async Task<AuthorizationPolicy?> GetPolicy(string policyName, CancellationToken ct)
    {
        using var scope = logger.BeginScope(nameof(GetPolicy));

        // GetOrAdd may build extra Lazy instances under contention, but only the stored one is
        // ever read and nothing compiles until Value is touched, so a name is compiled once per
        // cache.
        var lazyAuthorizationPolicy = policyCache.GetOrAdd(policyName, CreateLazyAuthorizationPolicy);

        try
        {
            logger.LogInformation($"Resolving policy {policyName}");

            // The token only cancels before the run starts; once it runs, awaiting the unwrapped
            // task waits for the shared compile itself.
            var authorizationPolicy = await Task.Run(() => lazyAuthorizationPolicy.Value, ct)
                .ConfigureAwait(false);
            // Null comes from SingleOrDefault when the compiled set has no policy with this name.
            if (authorizationPolicy == null)
            {
                throw new PolicyNotFoundException(policyName);
            }

            return authorizationPolicy;
        }
        catch (AlfaCompilerException alfaCompilerException)
        {
            throw new PolicyCompilationException(alfaCompilerException);
        }
    }

    private Lazy<Task<AuthorizationPolicy>> CreateLazyAuthorizationPolicy(string policyName)
    {
        return new Lazy<Task<AuthorizationPolicy>>(() => GetAndCompileAuthorizationPolicy(policyName));
    }

    private async Task<AuthorizationPolicy> GetAndCompileAuthorizationPolicy(string policyName)
    {
        logger.LogInformation($"Policy {policyName} not in cache. Requesting policy document from store");
        var policyFiles = await policyStore.GetDocuments(policyName).ConfigureAwait(false);

        var alfaConfigurationFiles = policyFiles.Where(pd => pd.ContentType == PolicyFileType.AlfaConfiguration).ToList();
        // With none, FirstOrDefault below passes null to the options parser.
        if (alfaConfigurationFiles.Count > 1)
        {
            throw new PolicyConfigurationException(
                "Policy store contains more than one alfa configuration file.  Having multiple configuration files is not supported.");
        }

        // Only documents of type PolicyFile are compiled; other content types are ignored apart
        // from the configuration.
        var policyToCompile = new PolicyCompilationRequest(
            policyFiles.Where(pd => pd.ContentType == PolicyFileType.PolicyFile).Select(pd => new CompilationFile(pd)).ToList(),
            JsonCompilerOptions.ParseOrDefaultIfNull(alfaConfigurationFiles.FirstOrDefault()));

        // A new services object per compile keeps each compile's error and warning lists separate.
        var compilerServices = new DelegatingCompilerServices(this.functionResolver);

        logger.LogInformation($"Compiling policy {policyName}");
        var compiled = await compiler.Compile(policyToCompile, compilerServices).ConfigureAwait(false);

        LogCompilerIssues(policyName, "errors", compilerServices.Errors, compilationLogger.LogError);
        LogCompilerIssues(policyName, "warnings", compilerServices.Warnings, compilationLogger.LogWarning);

        // Issues are logged before this check, so errors are reported even though the compile then
        // fails; warnings alone do not stop it.
        if (compilerServices.Errors.Count > 0)
        {
            throw new PolicyCompilationException(compilerServices.Errors, compilerServices.Warnings);
        }

        // The name match ignores case, and SingleOrDefault throws if two compiled policies share
        // the name ignoring case.
        return compiled.CompiledPolicies.SingleOrDefault(p => p.Name.Equals(policyName, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Writes a heading line, then one tab-indented line per issue, and nothing when the collection
    /// is empty.
    /// </summary>
    private void LogCompilerIssues(string policyName, string issueType, ICollection<PolicyCompilationIssue> issues, Action<string> logMethod)
    {
        if (issues.Count > 0)
        {
            logMethod($"Policy {policyName} compiled with the following {issueType}");
            foreach (var issue in issues)
            {
                logMethod($"\t{issue}");
            }
        }
    }

    protected virtual void ReloadPolicy(object sender, EventArgs args)
    {
        // Taking a snapshot first means names added to the old cache after this point are not
        // carried over.
        var keysAndValues = policyCache.ToArray();
        var newCache = new ConcurrentDictionary<string, Lazy<Task<AuthorizationPolicy>>>();
        // Populate existing policies in parallel
        foreach (var entry in keysAndValues)
        {
            var lazy = CreateLazyAuthorizationPolicy(entry.Key);
            newCache.TryAdd(entry.Key, lazy);
            // Reading Value starts each recompile now rather than on the next request, and the
            // result is not awaited here.
            TaskExtensions.IgnoreResult(lazy.Value);
        }

        // Callers that already hold a Lazy from the old cache still get the old compile.
        policyCache = newCache;
    }

    public void Dispose()
    {
        this.policyStore.ReloadPolicy -= ReloadPolicy;
    }

    /// <summary>
    /// Collects issues reported by the compiler into plain lists and forwards function binding to
    /// the resolver.
    /// </summary>
    internal class DelegatingCompilerServices : IAuthorizationPolicyCompilerServices
    {
        private readonly IPolicyFunctionResolver functionResolver;

        public List<PolicyCompilationIssue> Errors { get; } = new List<PolicyCompilationIssue>();

        public List<PolicyCompilationIssue> Warnings { get; } = new List<PolicyCompilationIssue>();

        public DelegatingCompilerServices(IPolicyFunctionResolver functionResolver)
        {
            this.functionResolver = functionResolver ?? throw new ArgumentNullException(nameof(functionResolver));
        }

        public Task AddError(string sourceFile, SourcePosition start, SourcePosition end, string reason)
            => AddIssue(sourceFile, start.Line, start.Column, reason, this.Errors);

        public Task AddWarning(string sourceUri, SourcePosition start, SourcePosition end, string reason)
            => AddIssue(sourceUri, start.Line, start.Column, reason, this.Warnings);

        public BindResult BindFunction(string identifier, FunctionSignature signature)
        {
            return functionResolver.ResolveFunction(identifier, signature);
        }

        /// <summary>
        /// Only the start position is recorded, because the end position given to AddError and
        /// AddWarning is dropped; it completes synchronously.
        /// </summary>
        private Task AddIssue(string fileUri, int lineNumber, int column, string reason, List<PolicyCompilationIssue> addTo)
        {
            addTo.Add(new PolicyCompilationIssue(
                fileUri,
                lineNumber,
                column,
                reason));
            return Task.CompletedTask;
        }
    }
}
