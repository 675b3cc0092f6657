using System;

namespace Cydetra.Enforcer.License;

/// <summary>
/// Lets tests substitute the clock used for licence expiry checks.
/// </summary>
internal interface ISystemClock
{
    /// <summary>
    ///     Retrieves current time in UTC.
    /// </summary>
    DateTimeOffset UtcNow { get; }
}
