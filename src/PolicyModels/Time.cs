using System;
using System.Globalization;

namespace Cydetra.Enforcer.PolicyModels
{
    /// <summary>
    /// Time of day stored as a local DateTime on the date it was created, so values from different
    /// days compare unequal.
    /// </summary>
    public struct Time : IComparable<Time>
    {
        private readonly DateTime dt;

        public Time(int hour, int minutes, int seconds)
        {
            // Takes today's date, so the same time built on two days compares as different.
            var now = DateTime.Now;
            dt = new DateTime(now.Year, now.Month, now.Day, hour, minutes, seconds, DateTimeKind.Local);
        }

        private Time(DateTime dt)
        {
            this.dt = dt;
        }

        /// <summary>
        /// Read without converting to local time, so a time parsed with an offset shows that
        /// offset's hour.
        /// </summary>
        public int Hour => dt.Hour;

        public int Minute => dt.Minute;

        public int Second => dt.Second;

        public static bool TryParse(string timeAsString, out Time time)
        {
            time = new Time();
            if (DateTime.TryParseExact(timeAsString, "HH:mm:ss",
                    null, DateTimeStyles.AssumeLocal, out var parsedTime) ||
                DateTime.TryParseExact(timeAsString, "HH:mm:sszzzz", null,
                    DateTimeStyles.None,
                    out parsedTime))
            {
                time = new Time(parsedTime);
                return true;
            }
            
            return false;
        }

        public int CompareTo(Time other)
        {
            return dt.ToUniversalTime().CompareTo(other.dt.ToUniversalTime());
        }


        #region Comparisons

        public override bool Equals(object obj)
        {
            if (obj is Time)
            {
                Time other = (Time) obj;
                return (CompareTo(other) == 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the raw DateTime, unlike Equals(object) and ==, which compare UTC instants.
        /// </summary>
        public bool Equals(Time other)
        {
            return dt.Equals(other.dt);
        }

        public override int GetHashCode()
        {
            return dt.GetHashCode();
        }

        public static bool operator ==(Time lhs, Time rhs)
        {
            return lhs.CompareTo(rhs) == 0;
        }

        public static bool operator !=(Time lhs, Time rhs)
        {
            return !(lhs == rhs);
        }

        public static bool operator >=(Time lhs, Time rhs)
        {
            return lhs.CompareTo(rhs) >= 0;
        }

        public static bool operator <=(Time lhs, Time rhs)
        {
            return lhs.CompareTo(rhs) <= 0;
        }

        public static bool operator >(Time lhs, Time rhs)
        {
            return lhs.CompareTo(rhs) > 0;
        }

        public static bool operator <(Time lhs, Time rhs)
        {
            return lhs.CompareTo(rhs) < 0;
        }

        #endregion

        public static Time operator +(Time lhs, TimeSpan rhs)
        {
            // Can roll onto the next or previous day, which still counts in comparisons.
            return new Time(lhs.dt + rhs);
        }

        public static Time operator -(Time lhs, TimeSpan rhs)
        {
            return new Time(lhs.dt - rhs);
        }

        public static TimeSpan operator -(Time lhs, Time rhs)
        {
            // Includes any date difference, not just time of day.
            return lhs.dt - rhs.dt;
        }

        public override string ToString()
        {
            return dt.ToString("HH:mm:ss");
        }
    }
}
