/*
 * An attribute definition plus its assigned values as boxed objects, read back typed through
 * GetValue.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.PolicyModels
{
    public class PolicyAttributeValue : PolicyAttribute
    {
        private readonly IReadOnlyCollection<object> values;

        public PolicyAttributeValue(string name, PolicyValueType type, string category, IReadOnlyCollection<object> values) : base(name, type, category)
        {
            this.values = values;
        }

        public IReadOnlyCollection<T> GetValue<T>()
        {
            // Each element is cast to T, so boxed values must be exactly T: a boxed long read as
            // int throws InvalidCastException; the result is a new array.
            return values.Cast<T>().ToArray();
        }

        public bool IsValueFor(PolicyAttribute attribute)
        {
            return Name == attribute.Name && Type == attribute.Type && Category == attribute.Category;
        }

        public bool HasValues
        {
            get { return values.Count > 0; }
        }
    }
}
