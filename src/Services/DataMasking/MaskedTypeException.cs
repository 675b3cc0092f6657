/*
 * Raised by MaskingService when a property's masking setup cannot be applied to it.
 */
using System;

namespace Cydetra.Enforcer.Services.DataMasking
{
    public class MaskedTypeException : Exception
    {
        public MaskedTypeException() { }
        public MaskedTypeException(string message) : base(message) { }
        public MaskedTypeException(string message, Exception inner) : base(message, inner) { }
    }
}
