/*
 * Declares the record provider's exceptions: one for a subclass that returns no record, naming the
 * provider type, and one for a marked property whose type has no policy mapping.
 */
using Cydetra.Enforcer.PolicyModels.StructuredAttributes;
using System;

namespace Cydetra.Enforcer.PIP
{
    [Serializable]
    public class RecordNotAvailableException : Exception
    {
        public RecordNotAvailableException(Type providerType) : base($"{providerType} failed to provide instance of record")
        {
        }
    }

    public class UnsupportedRecordTypeException : Exception
    {
        public UnsupportedRecordTypeException()
        {
        }

        public UnsupportedRecordTypeException(string message) : base(message)
        {
        }
    }
}
