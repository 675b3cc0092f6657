using System;

namespace Cydetra.Enforcer.License
{
    internal class SystemClock : ISystemClock
    {
        public DateTimeOffset UtcNow
        {
            get
            {
                // Round down to the last second, otherwise we get a difference of ticks 
                // between date issued and date validated.
                return new DateTimeOffset(new DateTime(DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond, DateTimeKind.Utc));
            }
        }
    }
}
