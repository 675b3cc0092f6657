namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Attribute to be used on a property on a POCO class used as an accessor for the relevant <see cref="PolicyAttribute" />
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class PolicyAttributeAttribute : Attribute
{
    /// <summary>
    /// Matched together with Id against an attribute's category when the mapper fills the decorated
    /// property.
    /// </summary>
    public string Category { get; }

    public string Id { get; }

    /// <summary>
    ///     Whether this attribute is required to be present in order to call <see cref="OutcomeActionHandler" />.Execute
    /// </summary>
    public bool MustBePresent { get; set; }

    /// <param name="category">
    ///     The category of this attribute (will always be matched to the appropriate attribute for the given
    ///     action name)
    /// </param>
    /// <param name="id">The id/name of the attribute to match</param>
    public PolicyAttributeAttribute(string category, string id)
    {
        Category = category;
        Id = id;
    }
}
