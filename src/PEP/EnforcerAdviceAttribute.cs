/*
 * Declares a class attribute, inherited by derived classes, that carries an advice name; the
 * constructor rejects null with ArgumentNullException and empty or whitespace text with
 * ArgumentException.
 */
using System;

namespace Cydetra.Enforcer.PEP
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class EnforcerAdviceAttribute : Attribute
    {
        public string AdviceName { get; }
        public EnforcerAdviceAttribute(string adviceName)
        {
            AdviceName = adviceName ?? throw new ArgumentNullException(nameof(adviceName));
            if (string.IsNullOrWhiteSpace(adviceName))
            {
                throw new ArgumentException($"Parameter must provide a value", nameof(adviceName));
            }
        }
    }
}
