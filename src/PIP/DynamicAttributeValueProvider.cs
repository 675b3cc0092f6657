/*
 * Keeps policy attribute values in memory, keyed by category and name, and serves them to policy
 * evaluation. Every typed Add overload ends in the generic Add, which checks the CLR type against
 * the attribute, appends to any stored values and records the category in the set exposed as
 * SupportedCategories. GetSupportedValue returns the stored result directly when the requested
 * type matches the stored one. Otherwise it asks the coercer to convert the boxed values, and an
 * unknown attribute gives a cacheable empty result. GetAllAttributes lists every entry with boxed
 * values, and Merge and MergeCategory append or copy entries from another provider.
 */
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.Services.Logging;
using System.Linq.Expressions;

namespace Cydetra.Enforcer.PIP;

public class DynamicAttributeValueProvider : AttributeValueProvider,
    IDynamicAttributeValueProvider, IBulkAttributeValueProvider
{
    /// <summary>
    /// Used only when a stored attribute is requested as a type other than the one it was stored
    /// with.
    /// </summary>
    private readonly IAttributeValueCoercer valueCoercer;

    /// <summary>
    /// Lets another coercer be passed in; the public constructor below supplies an
    /// AttributeValueCoercer.
    /// </summary>
    internal DynamicAttributeValueProvider(IAttributeValueCoercer valueCoercer)
    {
        this.valueCoercer = valueCoercer;
    }

    public DynamicAttributeValueProvider() : this(new AttributeValueCoercer())
    {
    }

    /// <summary>
    /// Categories that have held values. Add and merges of new keys add entries and nothing removes
    /// them. An Add with no values does not register its category.
    /// </summary>
    private readonly HashSet<string> supportedCategories= new HashSet<string>();
    /// <summary>
    /// Dictionary key that compares only category and name, so two PolicyAttribute instances with
    /// the same pair but a different type address the same entry. The attribute itself is carried
    /// along but Equals and GetHashCode ignore it.
    /// </summary>
    private struct PolicyAttributeKey
    {
            
        public string Category { get; }
        public string Id { get; }

        public PolicyAttribute Attribute { get; }

        public PolicyAttributeKey(PolicyAttribute attribute)
        {
            Category = attribute.Category;
            Id = attribute.Name;
            Attribute = attribute;
        }

        public override bool Equals(object? obj)
        {
            if (obj is PolicyAttributeKey other)
            {
                return Category == other.Category && Id == other.Id;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Summing the two hashes keeps equal keys equal. Swapping category and name gives the
            // same hash, which only costs an extra Equals check.
            return Id.GetHashCode() + Category.GetHashCode();
        }
    }
        
    /// <summary>
    /// Non-generic base, so one dictionary can hold entries of every value type. Readers get back
    /// the typed subclass by casting with the type that matches RuntimeType or Type.
    /// </summary>
    private abstract class PolicyAttributeDetails
    {
        public abstract IReadOnlyCollection<object> ValuesAsObject { get; }
        public abstract PolicyAttributeSensitivity Sensitivity { get; }

        public abstract void AddValues(IReadOnlyCollection<object> newValues, PolicyAttributeSensitivity sensitivity);
            
        /// <summary>
        /// Fixed from the attribute at construction; these are what lookups, Add and GetValues
        /// compare or switch on.
        /// </summary>
        public PolicyValueType Type { get; }
        public Type RuntimeType { get; }
            

        protected PolicyAttributeDetails(PolicyAttribute attribute)
        {
            Type = attribute.Type;
            RuntimeType = attribute.RuntimeType;
        }

    }

    private class PolicyAttributeDetails<T> : PolicyAttributeDetails
    {
        private IReadOnlyCollection<object>? valuesAsObject;

        /// <summary>
        /// AddValues replaces this result rather than editing it, so an AttributeValueResult
        /// already handed out keeps its old contents.
        /// </summary>
        public AttributeValueResult<T> Values { get; private set; }

        public PolicyAttributeDetails(PolicyAttribute attribute, AttributeValueResult<T> values) : base(attribute)
        {
            Values = values;
        }

        public override IReadOnlyCollection<object> ValuesAsObject
        {
            // The boxed copy is built on first read and then cached; AddValues drops it when it
            // replaces the values.
            get { return valuesAsObject ??= Values.Values.Cast<object>().ToArray(); }

        }

        public override PolicyAttributeSensitivity Sensitivity => Values.Sensitivity;

        public override void AddValues(IReadOnlyCollection<object> newValues, PolicyAttributeSensitivity sensitivity)
        {
            // Rebuilds the value list with the merged values appended and keeps the more sensitive
            // of the existing and the incoming store's sensitivity. Cast<T> throws
            // InvalidCastException when the incoming values are of another type, and MergeInternal
            // turns that into InvalidOperationException. A merge that stops partway leaves the
            // entries already merged in place.
            Values = new AttributeValueResult<T>([.. Values.Values, .. newValues.Cast<T>()], true, sensitivity < Values.Sensitivity ? sensitivity : Values.Sensitivity);
            valuesAsObject = null;
        }
    }

    private readonly Dictionary<PolicyAttributeKey, PolicyAttributeDetails> attributeValues = new();

    protected override IEnumerable<string> SupportedCategories => supportedCategories;

    /// <summary>
    /// Answers synchronously from the dictionary and wraps each result in a completed ValueTask;
    /// the resolver and logger are not used.
    /// </summary>
    protected override ValueTask<AttributeValueResult<T>> GetSupportedValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver,
        IEnforcerLogger evaluationLogger, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        if (this.attributeValues.TryGetValue(new PolicyAttributeKey(attribute), out var storedDetails))
        {
            // Example: an attribute stored through AddInteger holds longs; if it is requested as
            // double, the boxed longs go to the coercer. On success a new result with the stored
            // sensitivity is returned, otherwise an empty cacheable result as if nothing were
            // stored.
            if (storedDetails.RuntimeType != typeof(T))
            {
                var values = storedDetails.ValuesAsObject;
                if (valueCoercer.TryCoerce<T>(values, out var coercedValues))
                {
                    return new ValueTask<AttributeValueResult<T>>(new AttributeValueResult<T>(coercedValues.ToArray(), true, storedDetails.Sensitivity));
                }

                return new ValueTask<AttributeValueResult<T>>(AttributeValueResult<T>.CacheableEmpty);
            }
            // A matching RuntimeType means the entry was created as PolicyAttributeDetails<T>, so
            // the cast holds. The stored result object is returned as is.
            var details = (PolicyAttributeDetails<T>)storedDetails;
            return new ValueTask<AttributeValueResult<T>>(details.Values);
        }

        return new ValueTask<AttributeValueResult<T>>(AttributeValueResult<T>.CacheableEmpty);
    }

    /// <summary>
    /// Each typed group of overloads builds a PolicyAttribute of the matching PolicyValueType from
    /// category and id. The overloads without a sensitivity go through the two-argument Add, which
    /// marks the values as PII.
    /// </summary>
    public IDynamicAttributeValueProvider AddString(string category, string id, params string[] values)
    {
        return AddString(new PolicyAttribute(id, PolicyValueType.String, category), values);
    }

    public IDynamicAttributeValueProvider AddString(PolicyAttribute attribute, params string[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddString(string category, string id, PolicyAttributeSensitivity sensitivity, params string[] values)
    {
        return AddString(new PolicyAttribute(id, PolicyValueType.String, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddString(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params string[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddBoolean(string category, string id, params bool[] values)
    {
        return AddBoolean(new PolicyAttribute(id, PolicyValueType.Boolean, category), values);
    }

    public IDynamicAttributeValueProvider AddBoolean(PolicyAttribute attribute, params bool[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddBoolean(string category, string id, PolicyAttributeSensitivity sensitivity, params bool[] values)
    {
        return AddBoolean(new PolicyAttribute(id, PolicyValueType.Boolean, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddBoolean(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params bool[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddInteger(string category, string id, params long[] values)
    {
        return AddInteger(new PolicyAttribute(id, PolicyValueType.Integer, category), values);
    }

    public IDynamicAttributeValueProvider AddInteger(PolicyAttribute attribute, params long[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddInteger(string category, string id, PolicyAttributeSensitivity sensitivity, params long[] values)
    {
        return AddInteger(new PolicyAttribute(id, PolicyValueType.Integer, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddInteger(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params long[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddDouble(string category, string id, params double[] values)
    {
        return AddDouble(new PolicyAttribute(id, PolicyValueType.Double, category), values);
    }

    public IDynamicAttributeValueProvider AddDouble(PolicyAttribute attribute, params double[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddDouble(string category, string id, PolicyAttributeSensitivity sensitivity, params double[] values)
    {
        return AddDouble(new PolicyAttribute(id, PolicyValueType.Double, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddDouble(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params double[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddDateTime(string category, string id, params DateTime[] values)
    {
        return AddDateTime(new PolicyAttribute(id, PolicyValueType.DateTime, category), values);
    }

    public IDynamicAttributeValueProvider AddDateTime(PolicyAttribute attribute, params DateTime[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddDateTime(string category, string id, PolicyAttributeSensitivity sensitivity, params DateTime[] values)
    {
        return AddDateTime(new PolicyAttribute(id, PolicyValueType.DateTime, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddDateTime(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params DateTime[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddDate(string category, string id, params PolicyModels.Date[] values)
    {
        return AddDate(new PolicyAttribute(id, PolicyValueType.Date, category), values);
    }

    public IDynamicAttributeValueProvider AddDate(PolicyAttribute attribute, params PolicyModels.Date[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddDate(string category, string id, PolicyAttributeSensitivity sensitivity, params PolicyModels.Date[] values)
    {
        return AddDate(new PolicyAttribute(id, PolicyValueType.Date, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddDate(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params PolicyModels.Date[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddTime(string category, string id, params PolicyModels.Time[] values)
    {
        return AddTime(new PolicyAttribute(id, PolicyValueType.Time, category), values);
    }

    public IDynamicAttributeValueProvider AddTime(PolicyAttribute attribute, params PolicyModels.Time[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddTime(string category, string id, PolicyAttributeSensitivity sensitivity, params PolicyModels.Time[] values)
    {
        return AddTime(new PolicyAttribute(id, PolicyValueType.Time, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddTime(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params PolicyModels.Time[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddTimeSpan(string category, string id, params TimeSpan[] values)
    {
        return AddTimeSpan(new PolicyAttribute(id, PolicyValueType.Duration, category), values);
    }

    public IDynamicAttributeValueProvider AddTimeSpan(PolicyAttribute attribute, params TimeSpan[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddTimeSpan(string category, string id, PolicyAttributeSensitivity sensitivity, params TimeSpan[] values)
    {
        return AddTimeSpan(new PolicyAttribute(id, PolicyValueType.Duration, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddTimeSpan(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params TimeSpan[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddMoney(string category, string id, params decimal[] values)
    {
        return Add(new PolicyAttribute(id, PolicyValueType.Money, category), values);
    }

    public IDynamicAttributeValueProvider AddMoney(PolicyAttribute attribute, params decimal[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddMoney(string category, string id, PolicyAttributeSensitivity sensitivity, params decimal[] values)
    {
        return Add(new PolicyAttribute(id, PolicyValueType.Money, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddMoney(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params decimal[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    /// <summary>
    /// Structured values must be StructuredAttribute instances; Add rejects any other element type
    /// for a Structured attribute.
    /// </summary>
    public IDynamicAttributeValueProvider AddStructuredAttribute(string category, string id,
        params PolicyModels.StructuredAttributes.StructuredAttribute[] values)
    {
        return Add(new PolicyAttribute(id, PolicyValueType.Structured, category), values);
    }

    public IDynamicAttributeValueProvider AddStructuredAttribute(
        PolicyAttribute attribute, params PolicyModels.StructuredAttributes.StructuredAttribute[] values)
    {
        return Add(attribute, values);
    }

    public IDynamicAttributeValueProvider AddStructuredAttribute(string category, string id, PolicyAttributeSensitivity sensitivity,
        params PolicyModels.StructuredAttributes.StructuredAttribute[] values)
    {
        return Add(new PolicyAttribute(id, PolicyValueType.Structured, category), sensitivity, values);
    }

    public IDynamicAttributeValueProvider AddStructuredAttribute(
        PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params PolicyModels.StructuredAttributes.StructuredAttribute[] values)
    {
        return Add(attribute, sensitivity, values);
    }

    /// <summary>
    /// Values added without an explicit sensitivity are stored as PII.
    /// </summary>
    private IDynamicAttributeValueProvider Add<T>(PolicyAttribute attribute, params T[] values)
    {
        return Add(attribute, PolicyAttributeSensitivity.PII, values);
    }

    private IDynamicAttributeValueProvider Add<T>(PolicyAttribute attribute, PolicyAttributeSensitivity sensitivity, params T[] values)
    {
        // The first check rejects values whose CLR type differs from the attribute's RuntimeType,
        // such as a long array for an attribute whose RuntimeType is double. The second check also
        // requires StructuredAttribute-compatible elements when the attribute is Structured.
        if (attribute.RuntimeType != typeof(T) ||
            (attribute.Type == PolicyValueType.Structured && !typeof(PolicyModels.StructuredAttributes.StructuredAttribute).IsAssignableFrom(typeof(T))))
        {
            throw new PolicyAttributeTypeMismatchException(attribute, typeof(T));
        }

        // An empty call changes nothing, not even the supported categories, and still returns this
        // for chaining.
        if (values.Length == 0)
        {
            return this;
        }

        var key = new PolicyAttributeKey(attribute);
        // The category is recorded before the stored-type check below, so it stays registered even
        // if that check throws.
        supportedCategories.Add(attribute.Category);
        if (this.attributeValues.TryGetValue(key, out var existingDetails))
        {
            // A stored entry with the same category and name but another PolicyValueType is
            // rejected, and the exception reports the stored runtime type.
            if (existingDetails.Type != attribute.Type)
            {
                throw new PolicyAttributeTypeMismatchException(attribute, existingDetails.RuntimeType);
            }
            var details = (PolicyAttributeDetails<T>)existingDetails;
            // Example: AddString with a then AddString with b and c under the same category and id
            // leave one entry holding a, b, c in that order.
            var newValues = new List<T>(details.Values.Values);
            newValues.AddRange(values);
            // Replaces the entry instead of editing it, so callers holding an earlier
            // AttributeValueResult keep the old values. All values carry the more sensitive of the
            // stored and the new sensitivity.
            this.attributeValues[key] = new PolicyAttributeDetails<T>(attribute, new AttributeValueResult<T>(newValues.ToArray(), true, sensitivity < details.Values.Sensitivity ? sensitivity : details.Values.Sensitivity));
        }
        else
        {
            // The first values for a key create a new entry with the sensitivity as passed.
            this.attributeValues.Add(key, new PolicyAttributeDetails<T>(attribute, new AttributeValueResult<T>(values, true, sensitivity)));
        }

        return this;
    }


    /// <summary>
    /// ToList builds the whole list at once, so the result is a snapshot and any error from
    /// GetValues is thrown here rather than on a later enumeration. Each item gets a fresh
    /// PolicyAttribute rebuilt from the key and the stored Type.
    /// </summary>
    public ValueTask<IEnumerable<AttributeValuesItem>> GetAllAttributes(IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();

        return new ValueTask<IEnumerable<AttributeValuesItem>>(this.attributeValues.Select(
            kv =>
            {
                var (values, sensitivity) = this.GetValues(kv.Value);               
                return new AttributeValuesItem(new PolicyAttribute(kv.Key.Id, kv.Value.Type, kv.Key.Category),
                    values, sensitivity);
            }).ToList());
    }

    /// <summary>
    /// Appends values for keys both providers hold and copies over keys that only the other holds.
    /// </summary>
    public void Merge(DynamicAttributeValueProvider other)
    {
        MergeInternal(other, _ => true);
    }

    /// <summary>
    /// Same as Merge, limited to entries whose category equals the given one by ordinal string
    /// comparison.
    /// </summary>
    public void MergeCategory(DynamicAttributeValueProvider other, string category)
    {
        MergeInternal(other, kvp => kvp.Key.Category == category);
    }

    /// <summary>
    /// Unlike Add, this path does not compare PolicyValueType. Mismatched types only show up when
    /// AddValues casts the incoming values.
    /// </summary>
    private void MergeInternal(DynamicAttributeValueProvider other, Func<KeyValuePair<PolicyAttributeKey, PolicyAttributeDetails>, bool> filter)
    {
        foreach (var kvp in other.attributeValues.Where(filter))
        {
            try
            {
                if (this.attributeValues.TryGetValue(kvp.Key, out var myValues))
                {
                    // The existing details object is updated in place and keeps this provider's
                    // Type and RuntimeType.
                    myValues.AddValues(kvp.Value.ValuesAsObject, kvp.Value.Sensitivity);
                }
                else
                {
                    // The other provider's details object itself is stored, so both dictionaries
                    // reference the same instance. A later AddValues reached through either
                    // provider changes what both return.
                    this.attributeValues.Add(kvp.Key, kvp.Value);
                    supportedCategories.Add(kvp.Key.Category);
                }
            }
            catch (InvalidCastException x)
            {
                // Only cast failures are translated; exceptions of other types pass through
                // unchanged.
                throw new InvalidOperationException($"Attempted to merge category {kvp.Key.Category}, Name {kvp.Key.Id} with a different type", x);
            }
        }

    }
        
    /// <summary>
    /// Maps the stored PolicyValueType to the CLR type of the entry and boxes its values. For
    /// example, an Integer entry is read as PolicyAttributeDetails&lt;long&gt;.
    /// </summary>
    private (object[] Values, PolicyAttributeSensitivity Sensitivity) GetValues(PolicyAttributeDetails details)
    {
        switch (details.Type)
        {
            case PolicyValueType.Boolean: return GetValues<bool>(details);
            case PolicyValueType.Duration: return GetValues<TimeSpan>(details);
            case PolicyValueType.Time: return GetValues<PolicyModels.Time>(details);
            case PolicyValueType.Date: return GetValues<PolicyModels.Date>(details);
            case PolicyValueType.DateTime: return GetValues<DateTime>(details);
            case PolicyValueType.Double: return GetValues<double>(details);
            case PolicyValueType.Integer: return GetValues<long>(details);
            case PolicyValueType.String: return GetValues<string>(details);
            case PolicyValueType.Money: return GetValues<decimal>(details);
            case PolicyValueType.Structured: return GetValues<PolicyModels.StructuredAttributes.StructuredAttribute>(details);
        }
        // Reached for any PolicyValueType the switch does not list.
        throw new InvalidOperationException($"Unknown attribute type {details.Type}");

    }

    /// <summary>
    /// The cast holds only when the caller picked T from details.Type. Unlike ValuesAsObject, this
    /// builds a new boxed array on each call and does not use the cache.
    /// </summary>
    private (object[], PolicyAttributeSensitivity) GetValues<T>(PolicyAttributeDetails details)
    {
        var typedDetails = (PolicyAttributeDetails<T>)details;
        return (typedDetails.Values.Values.Cast<object>().ToArray(), typedDetails.Values.Sensitivity);
    }
}
