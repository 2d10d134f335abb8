/*
 * Describes one software entry read from identification data and formats it for display. Version
 * joins Major, Minor and Build with dots, ToString adds Name and TimeString, and TimeStamp parses
 * TimeString into a DateTime. Lenght must equal the bytes read for one entry, because the next
 * entry's offset is derived from it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Jalvalio.Rs485.IdentificationConverter {
    public class SoftwareVersion {
        public string Name { get; set; }
        public int Index { get; set; }

        [Browsable(false)]
        public short Major { get; set; }
        [Browsable(false)]
        public short Minor { get; set; }
        [Browsable(false)]
        public short Build { get; set; }

        public DateTime TimeStamp {
            get {
                DateTime dateTime;
                try {
                    char seperator = '_';
                    // Date and time are split at a space if TimeString has one, otherwise at an
                    // underscore; the date reads as day.month.year and the time as
                    // hour:minute:second.
                    if (TimeString.Contains(' ')) {
                        seperator = ' ';
                    }

                    var dateSplit = TimeString.Split(seperator).ElementAt(0).Split('.');
                    var timeSplit = TimeString.Split(seperator).ElementAt(1).Split(':');
                    // A missing field becomes 0 through ElementAtOrDefault and
                    // Convert.ToInt32(null). That is accepted for hour, minute or second, but a
                    // zero day, month or year makes the constructor throw.
                    dateTime = new DateTime(Convert.ToInt32(dateSplit.ElementAtOrDefault(2)), Convert.ToInt32(dateSplit.ElementAtOrDefault(1)), Convert.ToInt32(dateSplit.ElementAtOrDefault(0)), Convert.ToInt32(timeSplit.ElementAtOrDefault(0)), Convert.ToInt32(timeSplit.ElementAtOrDefault(1)), Convert.ToInt32(timeSplit.ElementAtOrDefault(2)));
                } catch {
                    // Any failure, including a null TimeString or a missing separator, falls back
                    // to today's date at midnight.
                    return DateTime.Today;
                }
                return dateTime;
            }
        }
        public string Version {
            get {
                StringBuilder sb = new StringBuilder();
                sb.Append(Major);
                sb.Append(".");
                sb.Append(Minor);
                sb.Append(".");
                sb.Append(Build);
                return sb.ToString();
            }
        }
        public string Author { get; set; }
        public string Computer { get; set; }
        public string TimeString { get; set; }

        [Browsable(false)]
        public int Lenght {
            get {
                // Name, terminator, Major byte, Minor byte, two Build bytes, then Author, Computer
                // and TimeString, each with a terminator; a null string among these throws.
                return this.Name.Length + 1 + 1 + 1 + 2 + this.Author.Length + 1 + this.Computer.Length + 1 + this.TimeString.Length + 1;
            }
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append(Name);
            sb.Append(" ");
            sb.Append(Version);
            sb.Append(" ");
            sb.Append(TimeString);
            return sb.ToString();
        }
    }
}
