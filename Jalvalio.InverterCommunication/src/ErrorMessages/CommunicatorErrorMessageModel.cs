/*
 * Holds one error-memory entry as produced by Rs485ErrorMessages, with its state, severity, text,
 * time span and repeat count.
 */
using System;

namespace Jalvalio.InverterCommunication.ErrorMessages
{
    using DateTime = System.DateTime;
    public class CommunicatorErrorMessageModel
    {
        /// <summary>
        /// True for entries read through the service-level path, which carry device text and
        /// separate start and end times.
        /// </summary>
        public bool isExtendedEntry { get; set; }
        public CommunicatorErrorState ErrorState { get; set; }

        public CommunicatorErrorClassification ErrorClassification { get; set; }

        public String ErrorText { get; set; }

        public DateTime TimeStampStart { get; set; }
        public DateTime TimeStampEnd { get; set; }

        public int ErrorCount { get; set; }

        public int GeneralIndex { get; set; }
    }
}
