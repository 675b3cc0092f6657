using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PDP
{
    /// <summary>
    /// Value result of generic attribute. Will be primitive
    /// and easy to cache
    /// </summary>
    public class AttributeValueResult<T> : AttributeValueResult
    {
        /// <summary>
        /// These are shared empty results per T. HasValues is false because the array is empty, and
        /// PII sensitivity is used for both.
        /// </summary>
        public static readonly AttributeValueResult<T> CacheableEmpty = new AttributeValueResult<T>(Array.Empty<T>(), true, PolicyAttributeSensitivity.PII);
        public static readonly AttributeValueResult<T> NonCacheableEmpty = new AttributeValueResult<T>(Array.Empty<T>(), false, PolicyAttributeSensitivity.PII);

        /// <summary>
        /// Create a AttributeValues item for an attribute. The values is the return value for an attribute URL
        /// </summary>
        /// <param name="values"> The attribute values object</param>
        /// <param name="sensitivity"> The attribute sensitivity</param>
        public AttributeValueResult(IReadOnlyCollection<T> values, PolicyAttributeSensitivity sensitivity) : this(values, false, sensitivity)
        {
        }

        /// <summary>
        /// Create a AttributeValues item for an attribute. The values is the return value for an attribute URL
        /// </summary>
        /// <param name="values"> The attribute values object</param>
        /// <param name="isCacheable"> States if the attribute value can be cached or not. Defaults to false</param>
        /// <param name="sensitivity"> The attribute sensitivity</param>
        public AttributeValueResult(IReadOnlyCollection<T> values, bool isCacheable, PolicyAttributeSensitivity sensitivity) : base(values.Count > 0, isCacheable, sensitivity)
        {
            // HasValues is derived from values.Count in the base call, so values must not be null.
            // A null collection throws NullReferenceException before this line.
            Values = values;
        }

        /// <summary>
        /// Values stays null with this constructor and HasValues is false, so callers should check
        /// HasValues before reading Values.
        /// </summary>
        public AttributeValueResult(bool isCacheable) : base(false, isCacheable, PolicyAttributeSensitivity.PII)
        {
        }

        public IReadOnlyCollection<T> Values { get; }
    }

    public class AttributeValuesItem : AttributeValueResult
    {
        public PolicyAttribute Attribute { get; }
        public IReadOnlyCollection<object> Values { get; }

        /// <summary>
        /// This result is always cacheable. HasValues reflects whether values holds anything, and a
        /// null collection throws here.
        /// </summary>
        public AttributeValuesItem(PolicyAttribute attribute, IReadOnlyCollection<object> values, PolicyAttributeSensitivity sensitivity) : base(values.Count > 0, true, sensitivity)
        {
            Attribute = attribute;
            Values = values;
        }
    }

    /// <summary>
    /// Shared base for typed and untyped attribute results. All three flags are fixed at
    /// construction.
    /// </summary>
    public abstract class AttributeValueResult
    {
        protected AttributeValueResult(bool hasValues, bool isCacheable, PolicyAttributeSensitivity sensitivity)
        {
            HasValues = hasValues;
            IsCacheable = isCacheable;
            Sensitivity = sensitivity;
        }

        public bool HasValues { get; }
        public bool IsCacheable { get; }
        public PolicyAttributeSensitivity Sensitivity { get; }
    }
}
