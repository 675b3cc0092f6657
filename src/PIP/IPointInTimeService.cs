using System;

namespace Cydetra.Enforcer.PIP;

/// <summary>
///     Represents the Current Date and Time for use by IPointInTimeService.
/// </summary>
internal interface IPointInTimeService
{
    /// <summary>
    /// Lets tests control the current time used during evaluation.
    /// </summary>
    DateTime Now { get; }
    DateTime UtcNow { get; }
}
