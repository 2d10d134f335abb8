/*
 * Writes and reads the daily values of a month over RS485. A month index from 0 back to -12
 * selects a data id from a fixed table. Write sends up to 31 values as 4-byte floats multiplied by
 * 1000. Read uploads the same id and divides each float by 1000 before handing the list to the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;

namespace Jalvalio.InverterCommunication.Yield
{
    public class Rs485DayValues
    {
        #region ID

        /// <summary>
        /// Thirteen data ids indexed by the negated month index, so month 0 uses the first entry
        /// and month -12 the last.
        /// </summary>
        private readonly Byte[] rs485IDsDayValues = new Byte[13] 
        {
            0xbf, 0xbd, 0xbb, 0xb9, 0xb7, 0xb5, 0xb3, 0xb1, 0xaf, 0xad,
            0xab, 0xa9, 0xa8,
        };

        #endregion

        #region Felder

        private readonly IRS485Services services;

        #endregion

        #region Konstruktor

        public Rs485DayValues(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methoden

        public Boolean Write(Int32 monthIndex, IEnumerable<Double> values)
        {
            // At most 31 values are accepted; fewer, including none, pass and produce a shorter
            // buffer.
            if (values.Count() > 31)
                throw new ArgumentOutOfRangeException("values");

            // Valid indexes are -12 to 0; any other index throws before a request is sent.
            if (monthIndex <= -rs485IDsDayValues.Length || monthIndex > 0)
                throw new ArgumentOutOfRangeException("monthIndex");

            Byte ID = this.rs485IDsDayValues[-monthIndex];

            var list = new List<Byte>();

            foreach (double value in values)
            {
                // Scales by 1000 before the float cast; for example, 12.5 is sent as 12500f, and a
                // float keeps only about seven significant digits of the scaled value.
                list.AddRange(BitConverter.GetBytes((float)(value * 1000)));
            }

            this.services.DownloadDataById(ID, list.ToArray(), list.Count());

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        public Boolean Read(Int32 monthIndex, Action<IEnumerable<Double>> publishResult)
        {
            if (monthIndex <= -rs485IDsDayValues.Length || monthIndex > 0)
                throw new ArgumentOutOfRangeException("monthIndex");

            Byte ID = this.rs485IDsDayValues[-monthIndex];

            this.services.UploadDataById(ID);

            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                Int32 index = 0x01;

                var result = new List<Double>();
                // Decodes one float per 4 bytes starting at offset 1 while the offset is below
                // PayloadLength; the list is published even when it is empty.
                while (this.services.Response.PayloadLength > index)
                {
                    result.Add(BitConverter.ToSingle(this.services.Response.Payload, index) / 1000);
                    index += 0x04;
                }

                if (publishResult != null)
                    publishResult(result);
            }

            // The result depends only on the response code, so a ZERO response returns true with
            // or without a callback.
            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        #endregion
    }
}
