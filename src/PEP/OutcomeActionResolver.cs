/*
 * Resolves outcome action handlers by name, first among registered handler instances and then
 * among factories. The constructor checks that no name repeats across both sets, which lets each
 * lookup use SingleOrDefault on either set.
 */
using Microsoft.Extensions.Options;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.PEP;

/// <inheritdoc />
class OutcomeActionResolver : IOutcomeActionResolver
{
    private readonly IEnumerable<OutcomeActionHandler> handlers;
    private readonly IEnumerable<OutcomeActionHandlerFactory> handlerFactories;
    private readonly IEnforcerLogger logger;

    public OutcomeActionResolver(IEnumerable<OutcomeActionHandler> handlers,
        IEnumerable<OutcomeActionHandlerFactory> handlerFactories,
        IEnforcerLoggerFactory loggerFactory)
    {
        if (loggerFactory == null)
        {
            throw new ArgumentNullException(nameof(loggerFactory));
        }
        this.handlers = handlers ?? throw new ArgumentNullException(nameof(handlers));
        this.handlerFactories = handlerFactories ?? throw new ArgumentNullException(nameof(handlerFactories));
        logger = loggerFactory.Create(EnforcerLoggerSources.PEP);
        // Names must be unique across handlers and factories combined: a handler and a factory
        // both named "Notify" form one group of two and fail construction.
        if (handlers.Concat<INameable>(handlerFactories.Cast<INameable>()).GroupBy(n => n.Name).Any(g => g.Count() > 1))
        {
            logger.LogError($"Duplicates found in the names of {handlers} and {handlerFactories}");
            throw new ArgumentException($"{handlers} and {handlerFactories} must have unique names");
        }

        logger.LogInformation($"{nameof(OutcomeActionResolver)} created with {nameof(handlers)}: {string.Join(",", handlers.Select(h => h.Name))} and {nameof(handlerFactories)}: {string.Join(",", handlerFactories.Select(h => h.Name))}");
    }

    /// <inheritdoc />
    public bool TryGetHandler(string name, out OutcomeActionHandler handler)
    {
        using var scope = logger.BeginScope(nameof(TryGetHandler));
        logger.LogInformation($"Request to resolve obligation with name {name}");
        // Registered instances are returned as they are, so every call with this name gets the
        // same handler object.
        handler = handlers.SingleOrDefault(h => h.Name == name);
        if (handler == null)
        {
            logger.LogInformation($"Handler for {name} not found, attempting to locate factory");
            var factory = this.handlerFactories.SingleOrDefault(f => f.Name == name);
            if (factory != null)
            {
                logger.LogInformation($"Creating handler for obligation {name} from factory");
                    // A factory match builds a new handler on every call, and the resolver keeps
                    // no reference to it.
                    handler = factory.Create();

            }
            else
            {
                logger.LogWarning($"Handler for obligation {name} cannot be found");
            }
        }

        // Returns false when no name matched, or when the factory's Create returned null.
        return handler != null;
    }
}
