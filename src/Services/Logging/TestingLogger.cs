/*
 * Acts as both a logger factory and a logger, recording every message in memory as text for later
 * inspection. CreateLogger returns this same instance for any category, so all loggers made from
 * it share one list, and added providers are ignored.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.Services.Logging
{
    public class TestingLogger : ILoggerFactory, ILogger
    {
        private readonly List<string> logMessages = [];

        public IEnumerable<string> LogMessages
        {
            get
            {
                return this.logMessages;
            }
        }

        public void Dispose()
        {
        }

        public ILogger CreateLogger(string categoryName)
        {
            return this;
        }

        public void AddProvider(ILoggerProvider provider)
        {            
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // Each entry is the level name, a colon and the formatted message, for example
            // "Warning: disk low".
            this.logMessages.Add($"{logLevel}: {formatter(state, exception)}");
        }

        /// <summary>
        /// Every level reports as enabled, so no message is filtered out.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel)
        {
            return true;
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            return new StubDisposable();
        }

        private class StubDisposable : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
