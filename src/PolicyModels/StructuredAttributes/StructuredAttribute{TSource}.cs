using System.Collections.Generic;

namespace Cydetra.Enforcer.PolicyModels.StructuredAttributes
{
    /// <summary>
    /// A structured attribute that caches reflected fields for optimum performance
    /// </summary>
    public abstract class StructuredAttribute<TSource> : StructuredAttribute
        where TSource : StructuredAttribute<TSource>
    {
        /// <summary>
        /// The static field is per closed generic type, so each derived attribute class gets its
        /// own DynamicSource and shares it across all instances.
        /// </summary>
        private static readonly DynamicSource<TSource> source = new DynamicSource<TSource>();

        /// <summary>
        /// The cast always succeeds because the constraint requires TSource to be the deriving
        /// class itself.
        /// </summary>
        public override IReadOnlyCollection<T> Get<T>(string fieldName) => source.Get<T>((TSource) this, fieldName);
    }
}
