/*
 * Declares the shared set of policy attributes, each pairing a name, a PolicyValueType and an
 * XACML attribute category URN. Every member is a static readonly field, built once when the class
 * is first used and then shared by reference. The top-level fields cover the resource, action and
 * environment categories, while the nested Subject class groups the access-subject attributes, so
 * callers write Attributes.Subject.Email next to Attributes.Action.
 */
using System.Diagnostics.CodeAnalysis;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Oasis;

/// <summary>
/// Every member here is a static readonly instance, so the analyzer rule on public fields is
/// silenced once for the whole class rather than per member.
/// </summary>
[SuppressMessage("Minor Code Smell", "S1104:Fields should not have public accessibility", Justification = "Can't apply on Properties unless required")]
public class Attributes
{
    public static readonly PolicyAttribute Resource =
        new PolicyAttribute("Resource",
            PolicyValueType.String,
            "urn:oasis:names:tc:xacml:3.0:attribute-category:resource");

    /// <summary>
    /// ResourceType uses the same category URN as Resource; only the name and the field tell the
    /// two apart.
    /// </summary>
    public static readonly PolicyAttribute ResourceType = new PolicyAttribute("ResourceType", PolicyValueType.String, "urn:oasis:names:tc:xacml:3.0:attribute-category:resource");

    public static readonly PolicyAttribute Action = new PolicyAttribute("Action", PolicyValueType.String, "urn:oasis:names:tc:xacml:3.0:attribute-category:action");

    /// <summary>
    /// The four environment attributes share one category and differ in value type (Date, Time,
    /// DateTime and Integer), so a policy must compare each with a function of matching type.
    /// </summary>
    public static readonly PolicyAttribute CurrentDate =
        new PolicyAttribute("current-date",
            PolicyValueType.Date,
            "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");

    public static readonly PolicyAttribute CurrentTime =
        new PolicyAttribute("current-time",
            PolicyValueType.Time,
            "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");

    public static readonly PolicyAttribute CurrentDateTime =
        new PolicyAttribute("current-dateTime",
            PolicyValueType.DateTime,
            "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");

    public static readonly PolicyAttribute CurrentDayOfWeek =
        new PolicyAttribute("current-dayOfWeek",
            PolicyValueType.Integer,
            "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");

    /// <summary>
    /// Subject attributes use the XACML 1.0 access-subject category URN, which XACML 3.0 keeps for
    /// its subject category; their names are lower-case strings such as sub and given_name.
    /// </summary>
    public class Subject
    {
        public static readonly PolicyAttribute Identifier =
            new PolicyAttribute("sub",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");

        public static readonly PolicyAttribute Role =
            new PolicyAttribute("role",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");

        public static readonly PolicyAttribute Email =
            new PolicyAttribute("email",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");

        public static readonly PolicyAttribute Name =
            new PolicyAttribute("name",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");

        public static readonly PolicyAttribute GivenName =
            new PolicyAttribute("given_name",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");

        public static readonly PolicyAttribute FamilyName =
            new PolicyAttribute("family_name",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");

        public static readonly PolicyAttribute Gender =
            new PolicyAttribute("gender",
                PolicyValueType.String,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");
        
        public static readonly PolicyAttribute DateOfBirth =
            new PolicyAttribute("birthdate", 
                PolicyValueType.Date,
                "urn:oasis:names:tc:xacml:1.0:subject-category:access-subject");
    }
}
