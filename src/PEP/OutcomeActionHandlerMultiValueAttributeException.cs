using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PEP;

/// <summary>
///     Thrown when an attempt is made to map an attribute with multiple values to a property that only supports a single
///     one
/// </summary>
public class OutcomeActionHandlerMultiValueAttributeException : Exception
{
    /// <summary>
    /// Example: attribute "region" in category "resource" with two values gives "Attribute region
    /// in category resource must have exactly one value".
    /// </summary>
    private static string FormatExceptionMessage(PolicyAttribute attribute) => 
        $"Attribute {attribute.Name} in category {attribute.Category} must have exactly one value";

    /// <param name="invalidParameter">The parameter attribute that had the issue</param>
    public OutcomeActionHandlerMultiValueAttributeException(PolicyAttribute invalidParameter) : this(FormatExceptionMessage(invalidParameter))
    {
    }

    /// <inheritdoc />
    public OutcomeActionHandlerMultiValueAttributeException(string message) : base(message)
    {
    }
}
