/*
 * Supplies the build date from the BuildTimeStampAttribute on the executing assembly, and reports
 * false when that attribute is absent.
 */
using System;
using System.Reflection;

namespace Cydetra.Enforcer.License
{
    internal class AssemblyBuildDateProvider : IBuildDateProvider
    {
        public bool TryGetBuildDate(out DateTime buildDate)
        {
            // When no stamp is found, callers receive DateTime.MaxValue in the out value.
            buildDate = DateTime.MaxValue;
            BuildTimeStampAttribute? attribute = Assembly.GetExecutingAssembly().GetCustomAttribute<BuildTimeStampAttribute>();

            if (attribute == null)
            {
                return false;
            }

            buildDate = attribute.Stamp;

            return true;
        }
    }
}
