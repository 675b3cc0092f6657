/*
 * Logging contract from diagnostic to critical level. Error and critical also accept an exception,
 * and BeginScope returns an IDisposable for a context.
 */
using System;

namespace Cydetra.Enforcer.Services.Logging;

public interface IEnforcerLogger
{
    void LogDiagnostic(string message);
    void LogInformation(string message);
    void LogWarning(string message);
    void LogError(string message);
    void LogError(string message, Exception error);
    void LogCritical(string message);
    void LogCritical(string message, Exception error);
    IDisposable BeginScope(object context);
}
