/*
 * Wraps the advice left unhandled after evaluation. It enumerates that advice unchanged and lets
 * callers read matching items as typed objects. Find selects advice by name and maps each item's
 * arguments onto a new T through OutcomeActionAttributePropertyMapper, while the overloads without
 * a name take it from T's EnforcerAdviceAttribute. First and Single follow LINQ, so they throw
 * when no advice matches, and Single also throws when more than one does.
 */
using System.Reflection;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.PEP
{
    /// <summary>
    /// Advice returned from evaluation that has not been handled
    /// </summary>
    public class UnresolvedAdvice : IEnumerable<PolicyEvaluationAction>
    {
        private readonly IEnumerable<PolicyEvaluationAction> unresolvedAdvice;

        /// <summary>
        /// Advice returned but not handled
        /// </summary>
        public UnresolvedAdvice(IEnumerable<PolicyEvaluationAction> unresolvedAdvice)
        {
            // Null is rejected here, so enumeration and Find never need to check for it.
            this.unresolvedAdvice = unresolvedAdvice ?? throw new ArgumentNullException(nameof(unresolvedAdvice));
        }

        /// <summary>
        /// Find advice by the name given in T's EnforcerAdviceAttribute
        /// </summary>
        public IEnumerable<T> Find<T>() where T : new()
        {
            var attr = typeof(T).GetCustomAttribute<EnforcerAdviceAttribute>();
            // Without the attribute there is no name to search by, so a missing attribute throws
            // instead of returning an empty result.
            if (attr == null)
            {
                throw new InvalidOperationException("Add the EnforcerAdviceAttribute to your T to define the name of the advice");
            }

            return Find<T>(attr.AdviceName);
        }

        public T First<T>() where T : new()
        {
            return Find<T>().First();
        }

        public T Single<T>() where T : new()
        {
            return Find<T>().Single();
        }

        /// <summary>
        /// Find advice by matching the advice name to the given name
        /// </summary>
        public virtual IEnumerable<T> Find<T>(string name) where T : new()
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            // The query is deferred: mapping happens only when the result is enumerated, and each
            // enumeration builds new T objects with this one mapper.
            var mapper = new OutcomeActionAttributePropertyMapper<T>();

            return unresolvedAdvice
                .Where(advice => advice.Name == name)
                .Select(advice => mapper.CreateAttributeMappedObject(advice.Arguments));
        }

        public virtual T First<T>(string name) where T : new()
        {
            return Find<T>(name).First();
        }

        public virtual T Single<T>(string name) where T : new()
        {
            return Find<T>(name).Single();
        }

        public IEnumerator<PolicyEvaluationAction> GetEnumerator()
        {
            return unresolvedAdvice.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
