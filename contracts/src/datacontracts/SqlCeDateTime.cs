using System;

namespace contracts.datacontracts
{
    /// <summary>
    /// Date bounds that the SQL CE database provider can store, used as defaults for open-ended
    /// time ranges.
    /// </summary>
    public class SqlCeDateTime
    {
        public static DateTime MaxValue
        {
            get
            {
                // One day short of the DateTime maximum, so an end stamp at this value still lies
                // inside the storable range.
                return new DateTime(9999, 12, 30); // Never include message at last midnight message max value.
            }
        }

        public static DateTime MinValue
        {
            get
            {
                return new DateTime(1753, 1, 1); // The minimal date time the SQL CE database provider is able to store.
            }
        }

        /// <summary>
        /// Both bounds are inclusive, so MinValue and MaxValue themselves count as valid.
        /// </summary>
        public static bool Valid(DateTime dateTime)
        {
            return dateTime >= MinValue &&
                    dateTime <= MaxValue;
        }
    }
}
