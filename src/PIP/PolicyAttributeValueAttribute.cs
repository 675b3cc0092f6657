using System;
using Cydetra.Enforcer.PDP;

namespace Cydetra.Enforcer.PIP;

/// <summary>
///     Marks a property of a record (or an <see cref="AuthorizationContext{T}" />) as the value of a policy attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class PolicyAttributeValueAttribute : Attribute
{
    /// <param name="category">The category of the policy attribute</param>
    /// <param name="name">The name of the policy attribute</param>
    public PolicyAttributeValueAttribute(string category, string name)
    {
        Category = category;
        Name = name;
    }

    public string Category { get; }

    public string Name { get; }

    /// <summary>
    /// Sensitivity of the values, which decides whether diagnostics may log them; PII unless set.
    /// </summary>
    public PolicyAttributeSensitivity Sensitivity { get; set; }
}
