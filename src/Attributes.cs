/*
 * Declares the fixed set of policy attributes the enforcer can refer to: four current-time values
 * in the XACML environment category, and HTTP request attributes spread over three custom
 * categories for the request itself, its headers and its query string. Each attribute pairs an
 * identifier, a PolicyValueType and a category URI. Request attributes are shared static
 * instances. Header and query attributes are built on demand from a caller-supplied name, because
 * those names cannot be listed in advance.
 */
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer
{
    public class Attributes
    {
        /// <summary>
        /// All four clock attributes share the XACML environment category, and each one is typed to
        /// its granularity: Date, Time, DateTime or Integer.
        /// </summary>
        public static readonly PolicyAttribute CurrentDateUTC = new("current-date-utc", PolicyValueType.Date, "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");
        public static readonly PolicyAttribute CurrentTimeUTC = new("current-time-utc", PolicyValueType.Time, "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");
        public static readonly PolicyAttribute CurrentDateTimeUTC = new("current-dateTime-utc", PolicyValueType.DateTime, "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");
        /// <summary>
        /// The day of week is carried as an Integer rather than as a string or date value.
        /// </summary>
        public static readonly PolicyAttribute CurrentDayOfWeekUTC = new("current-dayOfWeek-utc", PolicyValueType.Integer, "urn:oasis:names:tc:xacml:3.0:attribute-category:environment");

        public class Http
        {
            /// <summary>
            /// These category URIs keep the three HTTP attribute groups apart, so a header and a
            /// query parameter with the same name fall into different categories.
            /// </summary>
            internal static class HttpRequestAttributeCategories
            {
                public const string Request = "urn:cydetra:names:enforcer:1.1:attribute-catergory:http-request";
                public const string RequestHeaders = "urn:cydetra:names:enforcer:1.1:attribute-catergory:http-header";
                public const string RequestQuery = "urn:cydetra:names:enforcer:1.1:attribute-catergory:http-request-query";
            }

            /// <summary>
            /// These are the identifiers for the request-level attributes below, all of which use
            /// the Request category.
            /// </summary>
            internal static class HttpRequestStandardAttributes
            {
                public const string Verb = "verb";
                public const string Url = "url";
                public const string Scheme = "scheme";
                public const string Host = "host";
                public const string Path = "path";
                public const string Query = "query";
                public const string Port = "port";
            }

            /// <summary>
            /// Each call returns a new String-typed attribute, using the header name exactly as
            /// given as its identifier.
            /// </summary>
            public static PolicyAttribute Header(string headerName) { return new PolicyAttribute(headerName, PolicyValueType.String, HttpRequestAttributeCategories.RequestHeaders); }
            /// <summary>
            /// Each call returns a new String-typed attribute in the query category, using the
            /// parameter name as given.
            /// </summary>
            public static PolicyAttribute QueryParameter(string parameterName) { return new PolicyAttribute(parameterName, PolicyValueType.String, HttpRequestAttributeCategories.RequestQuery); }

            public static readonly PolicyAttribute Verb = new(HttpRequestStandardAttributes.Verb, PolicyValueType.String, HttpRequestAttributeCategories.Request);
            public static readonly PolicyAttribute Url = new(HttpRequestStandardAttributes.Url, PolicyValueType.String, HttpRequestAttributeCategories.Request);
            public static readonly PolicyAttribute Scheme = new(HttpRequestStandardAttributes.Scheme, PolicyValueType.String, HttpRequestAttributeCategories.Request);
            public static readonly PolicyAttribute Host = new(HttpRequestStandardAttributes.Host, PolicyValueType.String, HttpRequestAttributeCategories.Request);
            public static readonly PolicyAttribute Path = new(HttpRequestStandardAttributes.Path, PolicyValueType.String, HttpRequestAttributeCategories.Request);
            /// <summary>
            /// Uses the identifier query, so the whole query string is a single Request attribute,
            /// separate from the per-parameter attributes built by QueryParameter.
            /// </summary>
            public static readonly PolicyAttribute QueryString = new(HttpRequestStandardAttributes.Query, PolicyValueType.String, HttpRequestAttributeCategories.Request);
            /// <summary>
            /// Port is the only HTTP request attribute typed as Integer; all the others are String.
            /// </summary>
            public static readonly PolicyAttribute Port = new(HttpRequestStandardAttributes.Port, PolicyValueType.Integer, HttpRequestAttributeCategories.Request);
        }
    }
}
