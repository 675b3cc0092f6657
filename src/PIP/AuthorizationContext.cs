using System.Threading;
using System.Threading.Tasks;
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PIP;

/// <summary>
/// Context for an authorisation request.
/// </summary>
/// <typeparam name="T">The type used here. Used to set the Self typed in the Enforcer pipeline</typeparam>
public abstract class AuthorizationContext<T> : RecordAttributeValueProvider<T>
    where T : AuthorizationContext<T>
{
    /// <summary>
    /// All three values are optional; a null one leaves that attribute without a value.
    /// </summary>
    protected AuthorizationContext(string? resourceType = null, string? action = null, string? resource = null)
    {
        ResourceType = resourceType;
        Resource = resource;
        Action = action;
    }
    
    /// <summary>
    /// Gets/sets the type of the resource.
    /// </summary>
    [PolicyAttributeValue("urn:oasis:names:tc:xacml:3.0:attribute-category:resource", "ResourceType", Sensitivity = PolicyAttributeSensitivity.NonSensitive)]
    public string? ResourceType { get; protected set; }

    /// <summary>
    /// Gets/sets the action being requested.
    /// </summary>
    [PolicyAttributeValue("urn:oasis:names:tc:xacml:3.0:attribute-category:action", "Action", Sensitivity = PolicyAttributeSensitivity.NonSensitive)]
    public string? Action { get; protected set; }

    /// <summary>
    /// Gets/sets the resource against which the action is being checked.
    /// </summary>
    [PolicyAttributeValue("urn:oasis:names:tc:xacml:3.0:attribute-category:resource", "Resource", Sensitivity = PolicyAttributeSensitivity.NonSensitive)]
    public string? Resource { get; protected set; }

    /// <summary>
    /// The context is itself the record, so its own attribute-marked properties are read without
    /// any further lookup.
    /// </summary>
    protected override Task<T> GetRecordValue(IAttributeResolver attributeResolver, CancellationToken ct)
    {
        // The cast holds because the constraint requires T to be the derived context type.
        return Task.FromResult((T) this);
    }
}
