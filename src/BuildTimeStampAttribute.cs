using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Cydetra.Enforcer
{
    /// <summary>
    /// Represents an attribute that takes a "dd/MM/yyyy" date that is commonly used to verify
    /// the compiled date/time of an assembly
    ///
    /// .NET provides compliation timestamps in a binary format of the DLL, though this is against the spirit of
    /// the standard it also seems to lack a built in deserializer
    /// </summary>
    internal class BuildTimeStampAttribute : Attribute
    {
        #region Constants

        /// <summary>
        /// Day comes first, so "03/04/2024" is 3 April; a US-style date can parse to the wrong day
        /// or fail to parse.
        /// </summary>
        private const string expectedDateFormat = "dd/MM/yyyy";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Date/Time the attribute was constructed as at date/time.
        /// This would be when it was compiled
        /// </summary>
        public DateTime Stamp;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates a new time stamp from a string
        ///
        /// Use console.writeline($"{DateTime.Now.Date.ToString({BuildTimeStampAttribute.expectedDateFormat})}"). to generate the correct format
        /// </summary>
        public BuildTimeStampAttribute(string timeStamp)
        {
            if (timeStamp == null)
            {
                throw new ArgumentNullException(nameof(timeStamp));
            }

            try
            {
                // Parsing uses the invariant culture, so the machine's locale has no effect on the
                // stamp.
                this.Stamp = DateTime.ParseExact(timeStamp, expectedDateFormat, CultureInfo.InvariantCulture);
            }
            catch
            {
                // The original parse exception is dropped, so only the offending text appears in
                // the message.
                throw new BuildTimeStampException(timeStamp + " is not in the form of dd/MM/yyyy ");
            }
        }

        #endregion Constructors

        /// <summary>
        /// Gets the <see cref="DateTime"/>  timestamp of a component.
        /// Throws a <see cref="MissingBuildTimeStampException"/> if the build time is missing
        ///
        /// It is advised that all code in the gateway use this method rather than read the Assembly.
        /// Exception handling only needs to be stubbed once speedingup refactors on this behaviour
        /// </summary>
        public static DateTime GetBuildTimeStamp(Type component)
        {
            // If the attribute appears more than once, only the first one is used.
            var stamp = component.Assembly.GetCustomAttributes<BuildTimeStampAttribute>().FirstOrDefault()?.Stamp;
            if (stamp == null)
            {
                throw new MissingBuildTimeStampException();
            }

            return stamp.Value;
        }
    }

    internal class BuildTimeStampException : Exception
    {
        public BuildTimeStampException()
        {
        }

        public BuildTimeStampException(string message)
                : base(message)
        {
        }

        public BuildTimeStampException(string message, Exception innerException)
            : base(message, innerException)

        {
        }
    }

    internal class MissingBuildTimeStampException : Exception
    {
        public MissingBuildTimeStampException() : base("Build Time Stamp is missing, license validation can not complete")
        {
        }
    }
}
