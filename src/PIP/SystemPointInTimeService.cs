using System;

namespace Cydetra.Enforcer.PIP;

/// <summary>
/// Reads the current date and time from the system clock.
/// </summary>
internal class SystemPointInTimeService : IPointInTimeService
{
    public DateTime Now => DateTime.Now;

    public DateTime UtcNow => DateTime.UtcNow;
}
