/*
 * Stores one error message of a device with integer codes for type, state and classification, a
 * text, a time range and an occurrence count.
 */
using contracts.datacontracts.models.common;
using System;

namespace contracts.datacontracts.models
{
    public class ErrorMessageModel : Entity
    {
        public ErrorMessageModel()
        {
            Classification = 2; // Failure
            Type = 1;           // uses extended error message structure
            State = 0;          // state off

            Text = String.Empty;
            GeneralIndex = 0;
            Type = 0;
            // The time range starts at the widest span SqlCeDateTime allows.
            TimeStampStart = SqlCeDateTime.MinValue;
            TimeStampEnd = SqlCeDateTime.MaxValue;
            Count = 0;
        }

        public int Type { get; set; }

        public int State { get; set; }

        public int Classification { get; set; }


        public String Text { get; set; }
        public DateTime TimeStampStart { get; set; }
        public DateTime TimeStampEnd { get; set; }
        public int Count { get; set; }

        public int GeneralIndex { get; set; }

        public int DeviceId { get; set; }
        public DeviceModel Device { get; set; }


        /// <summary>
        /// Text "Overheat" with Count 3 gives "Overheat: (3)".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}: ({1})", Text, Count);
        }

    }
}
