/*
 * Holds the enforcer's settings: assemblies registered for functions, the behaviour when an
 * information point fails, how sensitive diagnostic attribute logging is, licence details, and
 * whether the standard information points are left out.
 */
using System.Reflection;

namespace Cydetra.Enforcer.PDP
{
	public class EnforcerOptions
	{
		private readonly List<Assembly> functionAssemblies = [];
		/// <summary>
		/// Returns this instance so that calls can be chained. The same assembly can be added more
		/// than once.
		/// </summary>
		public EnforcerOptions AddFunctionAssembly(Assembly assembly)
		{
			this.functionAssemblies.Add(assembly);

			return this;
		}

		public EnforcerOptions AddFunctionAssembly(string assemblyName)
		{
			// Assembly.Load throws when no assembly matches the name, so a bad name fails when it
			// is registered.
			this.functionAssemblies.Add(Assembly.Load(assemblyName));

			return this;
		}

		public Assembly[] GetRegisteredFunctionAssemblies()
		{
			// Returns a copy of the list, so callers cannot change what is registered.
			return functionAssemblies.ToArray();
		}

		public PolicyInformationPointFailureBehavior PolicyInformationPointFailureBehavior { get; set; }

		public PolicyAttributeSensitivity DiagnosticAttributeSensitivityLoggingLevel { get; set; }

		public string Licensee { get; set; }

		public string LicenseKey { get; set; }

		public bool OmitStandardPIPs { get; set; } = false;
	}
}
