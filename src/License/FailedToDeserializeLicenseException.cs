/*
 * Wraps any error raised while decoding or parsing license data, under a fixed message.
 */
using System;

namespace Cydetra.Enforcer.License
{
    internal class FailedToDeserializeLicenseException : Exception
    {
        public FailedToDeserializeLicenseException(Exception innerException) : base("Failed to deserialize license", innerException) { }
    }
}
