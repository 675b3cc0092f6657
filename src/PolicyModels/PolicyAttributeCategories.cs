namespace Cydetra.Enforcer.PolicyModels;

/// <summary>
///     Constant names for use as categories in policy evaluation requests.
///     See: https://docs.oasis-open.org/xacml/3.0/xacml-3.0-core-spec-os-en.html#_Toc325047114
/// </summary>
public static class PolicyAttributeCategories
{
    /// <summary>
    ///     The default category for a subject.
    /// </summary>
    public const string Subject = "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject";

    /// <summary>
    ///     The default category for a resource.
    /// </summary>
    public const string Resource = "urn:oasis:names:tc:xacml:3.0:attribute-category:resource";

    /// <summary>
    ///     The default category for an action.
    /// </summary>
    public const string Action = "urn:oasis:names:tc:xacml:3.0:attribute-category:action";

    /// <summary>
    ///     The default category for any environment related attributes. E.g. time
    /// </summary>
    public const string Environment = "urn:oasis:names:tc:xacml:3.0:attribute-category:environment";
}
