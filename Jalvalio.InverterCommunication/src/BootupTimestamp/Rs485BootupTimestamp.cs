/*
 * Derives the device's boot time by reading its uptime counter under data ID 0x08 and subtracting
 * it from the local clock.
 */
using System;
using Jalvalio.InverterCommunication.BootupTimestamp;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;

namespace Jalvalio.InverterCommunication.BootupTimestamp
{
    using DateTime = System.DateTime;
    public class Rs485BootupTimeStamp : IBootupTimestamp
    {
        private readonly IRS485Services services;

        public Rs485BootupTimeStamp(IRS485Services services)
        {
            this.services = services;
        }

        public bool Read(Action<DateTime> publishResult)
        {
            // A missing callback ends the call before any request is sent.
            if (publishResult == null)
                return false;
            services.UploadDataById((byte)0x08);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
                // Payload bytes 1 to 4 hold a big-endian 32-bit count. The count is read as
                // unsigned.
                var millis = ((uint)services.Response.Payload[1] << 24) + ((uint)services.Response.Payload[2] << 16) + ((uint)services.Response.Payload[3] << 8) + (uint)services.Response.Payload[4];
                // Reduces the millisecond count to whole hours, minutes and seconds and drops the
                // sub-second part. For example, 3,725,000 ms gives 3725 s, then 5 s, 2 min and 1
                // h.
                millis = millis / 1000;
                int seconds = (int)(millis % 60);
                millis = millis / 60;
                int minutes = (int)(millis % 60);
                millis = millis / 60;
                int hours = (int)millis;
                publishResult(DateTime.Now - new TimeSpan(hours, minutes, seconds));
                return true;
            }
            return false;
        }
    }
}
