/*
 * Masks an object graph in place: starting from the given object, or from each member when it is a
 * collection, it walks reachable objects depth first with an explicit stack. For each object it
 * reads every public non-indexer property, queues members of collection-typed values and
 * reference-typed values within the nesting limit, and overwrites properties whose masking
 * attribute shares a category with the request. Attribute conflicts, read-only masked properties
 * and masks not convertible to the property type raise MaskedTypeException, leaving earlier writes
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Cydetra.Enforcer.Services.Logging;

namespace Cydetra.Enforcer.Services.DataMasking
{
    public class MaskingService : IMaskingService
    {
        /// <summary>
        /// Pairs a queued object with its depth; the root is 0 and each property hop or collection
        /// member adds 1.
        /// </summary>
        private readonly struct ObjectWithNesting
        {
            public ObjectWithNesting(object obj, int nestingLevel)
            {
                Object = obj;
                NestingLevel = nestingLevel;
            }

            public object Object { get; }
            public int NestingLevel { get; }
        }

        /// <summary>
        /// Property values are pushed only from objects below this depth, so the deepest object
        /// reached through properties sits at depth 10.
        /// </summary>
        private const int MaxNestingLevel = 10;

        public void MaskObject(object toMask, string[] categoriesToMask, IEnforcerLogger logger)
        {
            if (toMask == null)
            {
                throw new ArgumentNullException(nameof(toMask));
            }

            if (categoriesToMask == null)
            {
                throw new ArgumentNullException(nameof(categoriesToMask));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            // With no categories no attribute can match, so the walk is skipped entirely.
            if (categoriesToMask.Length == 0)
            {
                return;
            }

            // Compares by reference, so cyclic graphs stop once an object is processed and distinct
            // objects that are equal by value are each walked.
            HashSet<object> processed = new HashSet<object>(ReferenceEqualityComparer.Instance);

            // LIFO order makes the walk depth first, and a stack rather than recursion keeps deep
            // graphs off the call stack.
            Stack<ObjectWithNesting> objectsToProcess = new Stack<ObjectWithNesting>();

            // A collection root is not itself visited: its non-null members start at depth 1.
            PushInitialObjects(toMask, objectsToProcess);

            while (objectsToProcess.Count > 0)
            {
                ObjectWithNesting current = objectsToProcess.Pop();

                // Properties come from the runtime type, so a derived class's extra properties are
                // masked too.
                foreach (PropertyInfo property in current.Object.GetType().GetProperties())
                {
                    object currentPropertyValue = null;

                    // Indexers need index arguments, so GetValue without them would throw; they
                    // stay null and are skipped.
                    if (!IsIndexer(property))
                    {
                        currentPropertyValue = property.GetValue(current.Object);
                    }

                    // Null values are neither masked nor followed, so a null property never
                    // receives a mask.
                    if (currentPropertyValue != null)
                    {
                        // Tested on the declared property type: a string property passes since
                        // string is IEnumerable, while a list held in an object-typed property is
                        // not enumerated here.
                        if (IsCollectionType(property.PropertyType))
                        {
                            AddCollectionMembersForProcessing(currentPropertyValue, current.NestingLevel,
                                objectsToProcess, processed);
                        }

                        // Masking runs after the members are queued, and the push below uses the
                        // value read before masking, so an object replaced by a mask is still
                        // walked.
                        if (ShouldMaskValue(property, categoriesToMask, currentPropertyValue, out object maskedValue))
                        {
                            property.SetValue(current.Object, maskedValue);
                        }

                        // Declared value types are not followed; the processed set keeps objects
                        // already walked from being queued again.
                        if (ShouldRecurseIntoProperty(property, current.NestingLevel) &&
                            !processed.Contains(currentPropertyValue))
                        {
                            objectsToProcess.Push(new ObjectWithNesting(currentPropertyValue, current.NestingLevel + 1));
                        }
                    }
                }

                // Marked only after its properties are handled, so an object pushed twice before
                // this point is walked twice.
                processed.Add(current.Object);
            }
        }

        private void PushInitialObjects(object toPush, Stack<ObjectWithNesting> objectsToProcess)
        {
            if (IsCollectionType(toPush.GetType()))
            {
                // With no processed set, every non-null member is queued, duplicates included.
                AddCollectionMembersForProcessing(toPush, 0, objectsToProcess);
                return;
            }

            objectsToProcess.Push(new ObjectWithNesting(toPush, 0));
        }

        private bool IsIndexer(PropertyInfo property)
        {
            return property.GetIndexParameters().Length > 0;
        }

        private static bool IsCollectionType(Type type)
        {
            return typeof(System.Collections.IEnumerable).IsAssignableFrom(type);
        }

        private void AddCollectionMembersForProcessing(object collection, int currentNestingLevel,
            Stack<ObjectWithNesting> objectsToProcess, HashSet<object> processed = null)
        {
            // Members get one more than the owner's depth, without the MaxNestingLevel check.
            foreach (var member in (System.Collections.IEnumerable)collection)
            {
                // Null members and members already walked are not queued, so a collection that
                // holds its owner ends.
                if (member != null && processed?.Contains(member) != true)
                {
                    objectsToProcess.Push(new ObjectWithNesting(member, currentNestingLevel + 1));
                }
            }
        }

        private bool ShouldRecurseIntoProperty(PropertyInfo property, int currentNestingLevel)
        {
            // E.g. at depth 9 a reference property is queued at depth 10; at depth 10 none are.
            return !property.PropertyType.IsValueType && currentNestingLevel < MaxNestingLevel;
        }

        private bool ShouldMaskValue(PropertyInfo property, string[] categoriesToMask, object currentValue,
            out object maskedValue)
        {
            maskedValue = null; 

            MaskingCategoryAttribute maskingCategory = null;
            // GetCustomAttribute throws AmbiguousMatchException when more than one masking
            // attribute is found, e.g. a DefaultValue and an IgnoreForMasking attribute on one
            // property.
            try
            {
                // The property attribute takes precedence over one on the masked object's class.
                maskingCategory = property.GetCustomAttribute<MaskingCategoryAttribute>();
                if (maskingCategory == null)
                {
                    // ReflectedType is the runtime type whose properties are being walked, so a
                    // class-level attribute covers each of its properties lacking its own.
                    maskingCategory = property.ReflectedType.GetCustomAttribute<MaskingCategoryAttribute>();
                }
            }
            catch (AmbiguousMatchException)
            {
                throw new MaskedTypeException(property.DeclaringType.Name + " property " + property.Name + " has multiple masking attributes. If you want to use multiple categories pass them all into attribute constructor");
            }

            if ((maskingCategory == null) || (!maskingCategory.MatchesCategory(categoriesToMask)))
            {
                return false;
            }

            // Checked only once a mask applies, so read-only properties without a matching
            // attribute never fail here.
            if (!property.CanWrite)
            {
                throw new
                    MaskedTypeException($"Type {property.DeclaringType.Name} property {property.Name} is attempting to mask but the property is not writable");
            }

            // A null mask skips the type check below and is written as is.
            object maskingValue = maskingCategory.GetMaskedValue(currentValue);

            // E.g. a constant "N/A" on an int property fails ChangeType with FormatException,
            // rethrown as MaskedTypeException.
            if (maskingValue != null && !TypesAreCompatible(property.PropertyType, maskingValue.GetType()))
            {
                object convertedValue = null;
                try
                {
                    // Falls back to IConvertible conversion, e.g. a masked int 0 into a long or
                    // long? property.
                    convertedValue = Convert.ChangeType(maskingValue, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                }
                catch (Exception exception)
                {
                   throw new 
                       MaskedTypeException(
                           $"{property.DeclaringType.Name} property {property.Name} attempted to mask with incompatible masking value {maskingValue}",
                           exception);
                }

                if (convertedValue != null)
                {
                    maskedValue = convertedValue;
                    return true;
                }
                else
                {
                    throw new
                        MaskedTypeException($"Type {property.DeclaringType.Name} property {property.Name} is attempting to mask but has incompatible value {maskingValue}");
                }
            }

            // Reached with a null mask or one already assignable to the property type.
            maskedValue = maskingValue;
            return true;
            
        }

        /// <summary>
        /// The value is assignable to the property: the same or a derived type, an implemented
        /// interface, or a boxed T for a Nullable&lt;T&gt; property.
        /// </summary>
        static private bool TypesAreCompatible(Type propertyType, Type maskedValueType)
        {
            return propertyType.IsAssignableFrom(maskedValueType);
        }

    }
}
