/*
 * Exposes the properties of a record type as policy attribute values. Properties marked with
 * PolicyAttributeValueAttribute are keyed by name, value type and category, and a request for one
 * returns that property's value as an array. The subclass supplies the record through
 * GetRecordValue; it is fetched on the first request and kept on the instance for later ones.
 * Integral values other than long are widened to long, the type GetAllAttributes uses to read
 * Integer attributes. GetAllAttributes sends each mapped attribute down the same path a single
 * request takes, and the static caches are shared by every instance with the same TRecord.
 */
using Cydetra.Enforcer.PDP;
using Cydetra.Enforcer.PolicyModels;
using Cydetra.Enforcer.PolicyModels.StructuredAttributes;
using Cydetra.Enforcer.Services.Logging;
using Cydetra.Enforcer.Services.PropertyAccess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Cydetra.Enforcer.PIP
{
    public abstract class RecordAttributeValueProvider<TRecord> : AttributeValueProvider, IBulkAttributeValueProvider
    {
        /// <summary>
        /// One accessor per closed TRecord type, shared by all instances; it reads properties from
        /// the fetched record by name.
        /// </summary>
        private static PropertyAccessor<TRecord> propertyAccessor = new PropertyAccessor<TRecord>();

        // A principal's user record should only be fetched once per attribute evaluation.
        private readonly SemaphoreSlim recordGuard = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Null until the first successful fetch. When GetRecordValue returns null, the provider
        /// throws and the field stays null, so the next request tries the fetch again.
        /// </summary>
        private TRecord record;

        /// <summary>
        /// Built from TRecord's marked properties on the first access to Value. A later property
        /// whose name, value type and category equal an earlier one's replaces it. Lazy keeps any
        /// exception thrown during the build and rethrows it on every later access.
        /// </summary>
        private static Lazy<Dictionary<PolicyAttribute, PropertyInfo>> supportedAttributeMap = new Lazy<Dictionary<PolicyAttribute, PropertyInfo>>(CreateSupportedAttributeMap);

        /// <summary>
        /// Distinct categories of the map's keys. The first constructor to run fills it, and later
        /// instances of the same TRecord reuse it.
        /// </summary>
        private static IEnumerable<string> supportedCategories = null;

        // only look up the PolicyAttributeValueAttribute of a given property once
        private static ConcurrentDictionary<PropertyInfo, PolicyAttributeValueAttribute> propertyPolicyAttributeValueMap = new ConcurrentDictionary<PropertyInfo, PolicyAttributeValueAttribute>();

        // only look up conversion metadata of a given property once
        private static ConcurrentDictionary<PropertyInfo, ConversionMetadata> conversionMetadataMap = new ConcurrentDictionary<PropertyInfo, ConversionMetadata>();

        // mapping of source type to converter function
        private readonly Dictionary<Type, Func<object, object>> supportedIntegralTypesArrayConversionMap = new Dictionary<Type, Func<object, object>>
        {
            { typeof(int), ConvertToArrayOfLong<int> },
            { typeof(uint), ConvertToArrayOfLong<uint> },
            { typeof(ulong), ConvertToArrayOfLong<ulong> },
            { typeof(short), ConvertToArrayOfLong<short> },
            { typeof(ushort), ConvertToArrayOfLong<ushort> },
            { typeof(byte), ConvertToArrayOfLong<byte> },
            { typeof(sbyte), ConvertToArrayOfLong<sbyte> }
        };

        /// <summary>
        /// Reading the categories here forces the attribute map to build. A record with an
        /// unsupported property type therefore fails on the first construction, and on later ones
        /// too, because Lazy rethrows.
        /// </summary>
        protected RecordAttributeValueProvider()
        {
            SupportedCategories = GetSupportedCategoriesFromRecord();
        }

        protected override IEnumerable<string> SupportedCategories { get; }

        /// <summary>
        /// Supplies the record for this provider and runs while recordGuard is held. Returning null
        /// makes GetSupportedValue throw RecordNotAvailableException.
        /// </summary>
        protected abstract Task<TRecord> GetRecordValue(IAttributeResolver attributeResolver, CancellationToken ct);

        /// <summary>
        /// Only properties that carry PolicyAttributeValueAttribute are mapped. A structured type
        /// is keyed as Structured, and any other type must map to a policy value type or the build
        /// throws UnsupportedRecordTypeException.
        /// </summary>
        private static Dictionary<PolicyAttribute, PropertyInfo> CreateSupportedAttributeMap()
        {
            var supportedAttributeMap = new Dictionary<PolicyAttribute, PropertyInfo>();
            var recordType = typeof(TRecord);

            foreach (var recordProperty in recordType.GetProperties())
            {
                var policyAttributeValue = recordProperty.GetCustomAttribute<PolicyAttributeValueAttribute>();
                if (policyAttributeValue == null)
                    continue;

                var propertyType = recordProperty.PropertyType;

                // Is this a record of structured attributes?
                if (IsStructuredAttribute(propertyType))
                {
                    var structuredAttributeKey = new PolicyAttribute(policyAttributeValue.Name, PolicyValueType.Structured, policyAttributeValue.Category);
                    supportedAttributeMap[structuredAttributeKey] = recordProperty;
                    continue;
                }

                if (!propertyType.TryGetPolicyAttributeType(out var policyAttributeType))
                    throw new UnsupportedRecordTypeException($"Record {recordType.Name} has property of unsupported type {recordProperty.Name}");

                var attributeKey = new PolicyAttribute(policyAttributeValue.Name, policyAttributeType, policyAttributeValue.Category);
                supportedAttributeMap[attributeKey] = recordProperty;
            }

            return supportedAttributeMap;
        }

        /// <summary>
        /// Returns true when the property type passes any of the assignability tests below; this
        /// decides whether the property is keyed as Structured.
        /// </summary>
        private static bool IsStructuredAttribute(Type propertyType)
        {
            for (var type = propertyType; type != null; type = type.BaseType)
            {
                if (typeof(StructuredAttribute<>).IsAssignableFrom(propertyType) ||
                    typeof(StructuredAttribute).IsAssignableFrom(propertyType) ||
                    typeof(IEnumerable<StructuredAttribute>).IsAssignableFrom(propertyType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// There is no lock here. Two instances constructed at once may both compute the list, and
        /// either result is kept because both hold the same categories.
        /// </summary>
        private IEnumerable<string> GetSupportedCategoriesFromRecord()
        {
            var attributes = supportedCategories;

            if (attributes == null)
            {
                attributes = supportedAttributeMap.Value.Keys.Select(pa => pa.Category).Distinct().ToList();
                supportedCategories = attributes;
            }

            return attributes;
        }

        /// <summary>
        /// Looks up the mapped property, fetches the record once, reads the property, then converts
        /// the value into T's array form.
        /// </summary>
        protected override async ValueTask<AttributeValueResult<T>> GetSupportedValue<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger logger, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            // Map the requested policy attribute to a matching property of the user record
            if (!supportedAttributeMap.Value.TryGetValue(attribute, out var property))
                return AttributeValueResult<T>.CacheableEmpty;

            // This attribute supplies the sensitivity attached to every result built below.
            var pava = propertyPolicyAttributeValueMap.GetOrAdd(property, prop => prop.GetCustomAttribute<PolicyAttributeValueAttribute>());

            // Fetch the record as needed. Attribute provider contracts 
            // require consumers to pass a cancellation token, so a timout
            // occuring mid-fetch can be detected
            if (record == null)
            {
                // WaitAsync sits outside the try. A cancellation while waiting never acquires the
                // semaphore, so it must not reach the Release in finally.
                await recordGuard.WaitAsync(ct).ConfigureAwait(false);

                try
                {
                    // Checked again under the lock because another caller may have finished the
                    // fetch while this one waited.
                    if (record == null)
                    {
                        record = await GetRecordValue(attributeResolver, ct).ConfigureAwait(false);

                        if (record == null)
                            throw new RecordNotAvailableException(GetType());
                    }
                }
                finally 
                {
                    recordGuard.Release();
                }
            }

            // Is the attribute value present on the record?
            var value = propertyAccessor.GetValue(record, property.Name);

            // A property that exists but holds null gets the same CacheableEmpty result as an
            // attribute that is not mapped.
            if (value == null)
                return AttributeValueResult<T>.CacheableEmpty;

            // The remainder of the logic is concerned with converting from
            // the data type of the source record to that required by the AttributeValueResult

            return ConvertValueToAttributeValueResult<T>(property, value, pava);
        }

        /// <summary>
        /// For collections, the element type decides conversion. An int[] property gives
        /// IsCollection true and RequiresConversion true, while a long[] gives IsCollection true
        /// and RequiresConversion false; an int? property resolves to int and is converted.
        /// </summary>
        private ConversionMetadata GetConversionMetadata(PropertyInfo property)
        {
            return new ConversionMetadata
            {
                IsCollection = property.PropertyType.IsArray || property.PropertyType.IsEnumerableGenericType(),
                RequiresConversion = RequiresValueConversion(GetRawUnderlyingType(property.PropertyType))
            };
        }

        /// <summary>
        /// Every result is cacheable and carries the property's sensitivity. With conversion, a
        /// short holding 5 read as long becomes long[] { 5 }, and an int[] { 1, 2 } passes through
        /// GetConvertedArray to become long[] { 1, 2 }. Without conversion, a collection is copied
        /// into a T[] and a scalar is wrapped in a one-element array.
        /// </summary>
        private AttributeValueResult<T> ConvertValueToAttributeValueResult<T>(PropertyInfo property, object value, PolicyAttributeValueAttribute pava)
        {
            var conversionMetadata = conversionMetadataMap.GetOrAdd(property, GetConversionMetadata);

            // We don't know the source type at compile time, so have to do a runtime conversion before casting to T
            if (conversionMetadata.RequiresConversion)
            {
                T[] values;

                if (conversionMetadata.IsCollection)
                {
                    values = GetConvertedArray<T>(value);
                }
                else
                {
                    // Convert.ChangeType throws OverflowException when the value does not fit T,
                    // for example a ulong above long.MaxValue read as long.
                    values = new T[] { (T)Convert.ChangeType(value, typeof(T)) };
                }

                return new AttributeValueResult<T>(values, isCacheable: true, sensitivity: pava.Sensitivity);
            }

            return new AttributeValueResult<T>
            (
                conversionMetadata.IsCollection ? (T[])ConvertToArray<T, T>(value) : new T[] { (T)value },
                isCacheable: true,
                sensitivity: pava.Sensitivity
            );
        }

        /// <summary>
        /// If the runtime element type is not in the conversion map, the indexer throws
        /// KeyNotFoundException. The cast then succeeds only when the long[] it produces is
        /// accepted as a T[], as it is for T = long.
        /// </summary>
        private T[] GetConvertedArray<T>(object value)
        {
            // The converter is chosen from the element type of the value's runtime type, not the
            // declared type.
            return (T[])supportedIntegralTypesArrayConversionMap[GetRawUnderlyingType(value.GetType())](value);
        }

        /// <summary>
        /// The map's keys are the integral types other than long, each paired with a converter that
        /// builds a long[]. long is absent because it needs no widening. The check applies to
        /// scalars as well as element types, so a lone byte value is converted too.
        /// </summary>
        private bool RequiresValueConversion(Type type)
        {
            return supportedIntegralTypesArrayConversionMap.Keys.Contains(type);
        }

        /// <summary>
        /// Chosen from the conversion map by source element type; it returns a long[] boxed as
        /// object.
        /// </summary>
        private static object ConvertToArrayOfLong<TSource>(object source)
        {
            return ConvertToArray<TSource, long>(source);
        }

        /// <summary>
        /// When the two types match, elements are copied unchanged; otherwise each element goes
        /// through Convert.ChangeType. If the source is not an IEnumerable&lt;TSource&gt;, the cast
        /// throws InvalidCastException.
        /// </summary>
        private static object ConvertToArray<TSource, TDest>(object source)
        {
            Func<object, object> converter = typeof(TSource) == typeof(TDest) ? o => o : (o => Convert.ChangeType(o, typeof(TDest)));
            return ((IEnumerable<TSource>)source).Select(s => (TDest)converter(s)).ToArray();
        }

        /// <summary>
        /// Only one level is removed: the element type of an array or generic collection, or the
        /// underlying type of a nullable. A nullable element type, such as int?[], returns int?
        /// and is not in the conversion map.
        /// </summary>
        private Type GetRawUnderlyingType(Type type)
        {
            if (type.IsArray || type.IsEnumerableGenericType())
                return type.GetUnderlyingType();

            var nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType != null)
                return nullableType;

            return type;
        }

        /// <summary>
        /// Attributes are read one after another, so the first read fetches the record and the rest
        /// reuse it. If no read throws, the list holds one item per mapped attribute.
        /// </summary>
        public async ValueTask<IEnumerable<AttributeValuesItem>> GetAllAttributes(IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            var attributes = new List<AttributeValuesItem>(supportedAttributeMap.Value.Count);

            foreach (var attribute in supportedAttributeMap.Value.Keys)
            {
                var (values, sensitivity) = await GetAttributeDetails(attribute, attributeResolver, evaluationLogger, ct).ConfigureAwait(false);
                attributes.Add(new AttributeValuesItem(attribute, values, sensitivity));
            }

            return attributes;
        }

        /// <summary>
        /// Maps the runtime policy type to the generic T used for the conversion.
        /// </summary>
        private Task<(object[] values, PolicyAttributeSensitivity sensitives)> GetAttributeDetails(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
        {
            // Integer is read as long to match the long arrays the integral conversion produces.
            // Any type not listed throws InvalidOperationException, which also stops
            // GetAllAttributes.
            switch (attribute.Type)
            {
                case PolicyValueType.Boolean: return GetAttributeDetails<bool>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Duration: return GetAttributeDetails<TimeSpan>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Time: return GetAttributeDetails<Time>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Date: return GetAttributeDetails<Date>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.DateTime: return GetAttributeDetails<DateTime>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Double: return GetAttributeDetails<double>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Integer: return GetAttributeDetails<long>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.String: return GetAttributeDetails<string>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Money: return GetAttributeDetails<decimal>(attribute, attributeResolver, evaluationLogger, ct);
                case PolicyValueType.Structured: return GetAttributeDetails<StructuredAttribute>(attribute, attributeResolver, evaluationLogger, ct);
                default: throw new InvalidOperationException($"Unknown attribute type {attribute.Type}");
            }
        }

        /// <summary>
        /// Boxes each value into an object[] so results of every value type fit the same
        /// AttributeValuesItem shape.
        /// </summary>
        private async Task<(object[], PolicyAttributeSensitivity)> GetAttributeDetails<T>(PolicyAttribute attribute, IAttributeResolver attributeResolver, IEnforcerLogger evaluationLogger, CancellationToken ct)
        {
            var attributeValues = await GetSupportedValue<T>(attribute, attributeResolver, evaluationLogger, ct).ConfigureAwait(false);
            return (attributeValues.Values.Cast<object>().ToArray(), attributeValues.Sensitivity);
        }
        
        /// <summary>
        /// Cached per property in conversionMetadataMap, so the type inspection runs once per
        /// property.
        /// </summary>
        private struct ConversionMetadata
        {
            public bool IsCollection;
            public bool RequiresConversion;
        }
    }
}
