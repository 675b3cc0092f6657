/*
 * Adapts a Microsoft ILogger to IEnforcerLogger by mapping each method to a log level and
 * forwarding every call through one private Log method.
 */
using Microsoft.Extensions.Logging;
using System;

namespace Cydetra.Enforcer.Services.Logging
{
    internal class LoggerToEnforcerLoggerAdapter : IEnforcerLogger
    {
        private readonly ILogger toAdapt;

        public LoggerToEnforcerLoggerAdapter(ILogger toAdapt)
        {
            this.toAdapt = toAdapt ?? throw new ArgumentNullException(nameof(toAdapt));
        }

        /// <summary>
        /// Diagnostic messages are sent at Trace, the lowest log level.
        /// </summary>
        public void LogDiagnostic(string message)
        {
            this.Log(LogLevel.Trace, message);
        }

        public void LogInformation(string message)
        {
            this.Log(LogLevel.Information, message);
        }

        public void LogWarning(string message)
        {
            this.Log(LogLevel.Warning, message);
        }

        public void LogError(string message)
        {
            this.Log(LogLevel.Error, message);
        }

        public void LogError(string message, Exception error)
        {
            this.Log(LogLevel.Error, message, error);
        }

        public void LogCritical(string message)
        {
            this.Log(LogLevel.Critical, message);
        }

        public void LogCritical(string message, Exception error)
        {
            this.Log(LogLevel.Critical, message, error);
        }

        private void Log(LogLevel level, string message, Exception error = null)
        {
            // Passes an empty EventId and uses the message itself as the state. The formatter
            // returns the message unchanged, or, when an error is given, appends a newline and the
            // exception's ToString text, for example "failed" followed by the exception on the
            // next line.
            this.toAdapt.Log(level, default(EventId), message, error, (s, e) => e == null ? s : $"{s}{Environment.NewLine}{e}");
        }

        /// <summary>
        /// Scopes are passed straight through to the wrapped logger.
        /// </summary>
        public IDisposable BeginScope(object context)
        {
            return this.toAdapt.BeginScope(context);
        }
    }
}
