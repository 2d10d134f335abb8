/*
 * Reads and writes the device clock as a six-field record under data ID 0x05, with the year stored
 * as an offset from 2000. Read decodes the record together with a set flag. When the device
 * answers Error, Read falls back to a value list under ID 0x04. Both directions report success
 * through the response code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.InverterCommunication.DateTime;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;

namespace Jalvalio.InverterCommunication.DateTime
{
    public class Rs485DateTime : IDateTime
    {
        private readonly IRS485Services services;

        public Rs485DateTime(IRS485Services services)
        {
            this.services = services;
        }

        public bool Write(System.DateTime dateTime)
        {
            // One byte per field, with 2000 subtracted from the year; a year below 2000 or above
            // 2255 wraps in the unchecked byte cast, so 1999 becomes 255.
            var payload = new List<byte>()
            {
                (byte)(dateTime.Year-2000),
                (byte)(dateTime.Month),
                (byte)(dateTime.Day),
                (byte)(dateTime.Hour),
                (byte)(dateTime.Minute),
                (byte)(dateTime.Second),
            };
            services.DownloadDataById((byte)0x05, payload.ToArray(), payload.Count);
            return services.Response.ResponseCode == RS485ResponseCode.OK;
        }

        public bool Read(Action<System.DateTime?> publishResult)
        {
            // Without a callback nothing is sent and false is returned.
            if (publishResult == null)
                return false;
            services.UploadDataById((byte)0x05);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
                System.DateTime? value = new System.DateTime?() ;
                // Fields start at payload index 1 and index 7 holds the set flag; the byte at
                // index 0 is not read.
                var year =      services.Response.Payload[ 1] + 2000;
                var month =     services.Response.Payload[ 2];
                var day =       services.Response.Payload[ 3];
                var hour =      services.Response.Payload[ 4];
                var minute =    services.Response.Payload[ 5];
                var second =    services.Response.Payload[ 6];
                // A zero flag publishes null while still returning true.
                if (services.Response.Payload[7]>0)
                {
                    value = new System.DateTime(year, month, day, hour, minute, second);
                }
                publishResult(value);
                return true;
            }
            // compatibility to legacy, older firmware returns NACK in case of datetime is not set, check for this, and use current system time then.
            if (services.Response.ResponseCode == RS485ResponseCode.Error)
            {
                // This path reads a value list by a different ID rather than the time record; a
                // list with fewer than six elements is rejected, and a month or day of 0 makes the
                // DateTime constructor throw.
                services.ReadDataById(0x04);
                if (services.Response.ResponseCode == RS485ResponseCode.OK)
                {
                    var value = RS485ValueConverter.GetValues(services.Response.Payload);
                    if (value == null || value.Count() < 6)
                        return false;
                    // The list values are used as given, with no 2000 offset added to the year.
                    var year = (int)value.ElementAtOrDefault(0);
                    var month = (int)value.ElementAtOrDefault(1);
                    var day = (int)value.ElementAtOrDefault(2);
                    var hour = (int)value.ElementAtOrDefault(3);
                    var minute = (int)value.ElementAtOrDefault(4);
                    var second = (int)value.ElementAtOrDefault(5);
                    publishResult(new System.DateTime(year, month, day, hour, minute, second));
                    return true;
                }

            }
            return false;
        }
    }
}
