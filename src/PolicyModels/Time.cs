/*
 * Values come from 24-hour text, from hour, minute and second, or from shifting by a TimeSpan,
 * which wraps past midnight. Ordering, == and Equals(object) go through CompareTo, while Hour,
 * Minute and Second read the stored clock fields directly.
 */
using System;
using System.Globalization;

namespace Cydetra.Enforcer.PolicyModels
{
    /// <summary>
    /// Time of day stored as a local DateTime on one reference date, so values made on different
    /// days compare by time of day alone.
    /// </summary>
    public struct Time : IComparable<Time>
    {
        private static readonly DateTime ReferenceDate = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local);

        private readonly DateTime dt;

        public Time(int hour, int minutes, int seconds)
        {
            // DateTime throws ArgumentOutOfRangeException for out-of-range parts, e.g. hour 24 or
            // minutes 60.
            dt = new DateTime(ReferenceDate.Year, ReferenceDate.Month, ReferenceDate.Day, hour, minutes, seconds, DateTimeKind.Local);
        }

        private Time(DateTime dt)
        {
            // Drops the date part, e.g. any day at 18:45:10 becomes 18:45:10 on the reference
            // date.
            this.dt = ReferenceDate + dt.TimeOfDay;
        }

        public int Hour => dt.Hour;

        public int Minute => dt.Minute;

        public int Second => dt.Second;

        public static bool TryParse(string timeAsString, out Time time)
        {
            // On failure, time keeps the default value, whose DateTime is not on the reference
            // date.
            time = new Time();
            // A null provider means the current culture; if the plain pattern fails, one with an
            // offset suffix is tried, and either result is cut to its time of day by the private
            // constructor.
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
            // Both sides are local values on the same reference date, so comparing their UTC forms
            // orders them by time of day, e.g. 09:00:00 < 17:30:00.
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
            // Rolls over midnight: only the time of day is kept.
            return new Time(lhs.dt + rhs);
        }

        public static Time operator -(Time lhs, TimeSpan rhs)
        {
            // Wraps below midnight too: 00:30:00 minus one hour gives 23:30:00.
            return new Time(lhs.dt - rhs);
        }

        /// <summary>
        /// E.g. 10:00:00 - 08:30:00 is 1h30m, and 08:00:00 - 10:00:00 is minus two hours; no wrap
        /// is applied.
        /// </summary>
        public static TimeSpan operator -(Time lhs, Time rhs)
        {
            // Both sit on the reference date, so this is the difference of the times of day.
            return lhs.dt - rhs.dt;
        }

        public override string ToString()
        {
            // 24-hour clock with seconds, the same shape TryParse's first pattern reads back.
            return dt.ToString("HH:mm:ss");
        }
    }
}
