using System;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PIP;

/// <summary>
/// Thrown when values of one type are added under an attribute of another type.
/// </summary>
public class PolicyAttributeTypeMismatchException : Exception
{
    public PolicyAttributeTypeMismatchException(PolicyAttribute attribute, Type type)
        : base($"Attribute {attribute} does not hold values of type {type.Name}")
    {
    }
}
