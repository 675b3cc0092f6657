/*
 * An IEnforcerLogger that discards every message.
 */
using System;

namespace Cydetra.Enforcer.Services.Logging
{
    internal class NullEnforcerLogger : IEnforcerLogger
    {
        public void LogDiagnostic(string message) { }
        public void LogInformation(string message) { }
        public void LogWarning(string message) { }
        public void LogError(string message) { }
        public void LogError(string message, Exception error) { }
        public void LogCritical(string message) { }
        public void LogCritical(string message, Exception error) { }

        /// <summary>
        /// Returns a fresh no-op disposable, so callers can still wrap work in a using block for
        /// the scope.
        /// </summary>
        public IDisposable BeginScope(object context)
        {
            return new NullDisposable();
        }

        private class NullDisposable : IDisposable
        {
            public void Dispose() { }
        }
    }
}
