/*
 * Calendar date value held as one DateTime, built at local midnight, parsed from two text
 * patterns, or converted implicitly from any DateTime. Ordering, == and Equals(object) go through
 * CompareTo, which compares UTC instants, while Year, Month, Day and ToString read the local date.
 * Adding or subtracting a TimeSpan keeps the full instant, so a result may carry a time of day
 * that comparisons still see.
 */
using System;
using System.Globalization;

namespace Cydetra.Enforcer.PolicyModels
{
    public struct Date : IComparable<Date>
    {
        public bool Equals(Date other)
        {
            return dt.Equals(other.dt);
        }

        public override int GetHashCode()
        {
            return dt.GetHashCode();
        }

        private DateTime dt;

        /// <summary>
        /// Local midnight; DateTime throws ArgumentOutOfRangeException for an impossible date such
        /// as (2021, 2, 29).
        /// </summary>
        public Date(int year, int month, int day) : this(new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Local))
        {
        }

        private Date(DateTime dateTime)
        {
            this.dt = dateTime;
        }

        public int Year
        {
            get { return dt.ToLocalTime().Year; }
        }

        public int Month
        {
            get { return dt.ToLocalTime().Month; }
        }

        public int Day
        {
            get { return dt.ToLocalTime().Day; }
        }

        public override bool Equals(object obj)
        {
            if (obj is Date)
            {
                Date other = (Date) obj;
                return (CompareTo(other) == 0);
            }
            else
            {
                return false;
            }
        }

        public static bool TryParse(string input, out Date date)
        {
            // The dashed form such as "2021-03-04" is tried first and the slashed "2021/03/04"
            // only if it fails; when both fail, date holds the default Date.
            if (TryParseWithFormat(input, "yyyy-MM-dd", out date))
            {
                return true;
            }

            return TryParseWithFormat(input, "yyyy/MM/dd", out date);
        }

        private static bool TryParseWithFormat(string input, string format, out Date date)
        {
            date = new Date();
            // Each pattern is also tried with an offset suffix: without one AssumeLocal makes the
            // value local, and with one the instant is converted to local time, so its local clock
            // need not read midnight.
            if (DateTime.TryParseExact(input, format, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeLocal, out DateTime dateTime) ||
                DateTime.TryParseExact(input, format + "zzz", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeLocal, out dateTime))
            {
                date = new Date(dateTime);
                return true;
            }

            return false;
        }

        public static implicit operator Date(DateTime source)
        {
            // Keeps only the calendar fields as stored in source, ignoring its Kind and time, so a
            // UTC 2021-03-04 23:00 becomes local midnight of 2021-03-04.
            return new Date(source.Year, source.Month, source.Day);
        }

        public static bool operator ==(Date lhs, Date rhs)
        {
            return lhs.CompareTo(rhs) == 0;
        }

        public static bool operator !=(Date lhs, Date rhs)
        {
            return !(lhs == rhs);
        }

        public static bool operator >=(Date lhs, Date rhs)
        {
            return lhs.CompareTo(rhs) >= 0;
        }

        public static bool operator <=(Date lhs, Date rhs)
        {
            return lhs.CompareTo(rhs) <= 0;
        }

        public static bool operator >(Date lhs, Date rhs)
        {
            return lhs.CompareTo(rhs) > 0;
        }

        public static bool operator <(Date lhs, Date rhs)
        {
            return lhs.CompareTo(rhs) < 0;
        }

        public static Date operator +(Date lhs, TimeSpan rhs)
        {
            // Keeps the whole instant: Date(2020, 1, 31) plus 36 hours is 2020-02-01 at 12:00, and
            // CompareTo still counts those 12 hours.
            return new Date(lhs.dt + rhs);
        }

        public static Date operator -(Date lhs, TimeSpan rhs)
        {
            return new Date(lhs.dt - rhs);
        }

        public static TimeSpan operator -(Date lhs, Date rhs)
        {
            // Tick difference of the stored values, e.g. Date(2020, 3, 1) - Date(2020, 2, 1) is 29
            // days in the leap year 2020.
            return lhs.dt - rhs.dt;
        }

        public override string ToString()
        {
            return dt.ToLocalTime().ToString("yyyy-MM-dd");
        }

        public int CompareTo(Date other)
        {
            // Comparing UTC instants orders a value parsed with an offset by its actual moment
            // rather than by its clock fields.
            return dt.ToUniversalTime().CompareTo(other.dt.ToUniversalTime());
        }
    }
}
