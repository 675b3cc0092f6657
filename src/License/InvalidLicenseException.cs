/*
 * The public base exception for license failures; its constructors are internal, so only this
 * assembly can raise it.
 */
using System;

namespace Cydetra.Enforcer.License
{
    public class InvalidLicenseException : Exception
    {
        internal InvalidLicenseException() { }

        internal InvalidLicenseException(string message) : base(message) { }

        internal InvalidLicenseException(string message, Exception innerException) : base(message, innerException) { }
    }
}
