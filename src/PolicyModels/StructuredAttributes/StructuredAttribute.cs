/*
 * Abstract base for attribute values that expose named fields, which subclasses read through
 * Get<T>. By default, ordering between instances is not supported.
 */
using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.PolicyModels.StructuredAttributes
{
    /// <summary>
    /// Base class for a structured attribute
    /// </summary>
    public abstract class StructuredAttribute : IComparable<StructuredAttribute>
    {
        protected StructuredAttribute() {}
        
        public abstract IReadOnlyCollection<T> Get<T>(string fieldName);
        
        public virtual int CompareTo(StructuredAttribute other)
        {
            // Any comparison fails as indeterminate unless a subclass overrides this method.
            throw new IndeterminateException($"Structured attributes of underlying type {GetType()} can not be compared");
        }
    }
}
