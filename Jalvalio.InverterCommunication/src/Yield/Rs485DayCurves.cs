/*
 * Writes, reads and probes per-day curves stored on the device over RS485. A day index from 0 back
 * to -30 selects a data id from a fixed table, and all three methods check and look up the index
 * the same way. Write packs exactly 144 values as 4-byte floats divided by 6 and downloads them.
 * Read uploads the same id and multiplies each float by 6, so a written value reads back as itself
 * up to float precision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.Yield
{
    public class Rs485DayCurves
    {
        #region ID

        /// <summary>
        /// Table of 31 data ids indexed by the negated day index: day 0 uses the first entry, day
        /// -1 the second, and so on.
        /// </summary>
        private readonly Byte[] rs485IDsDayCurves = new Byte[31] 
        {
            0x7b, 0x75, 0x6f, 0x69, 0x63, 0x5d, 0x57, 0x93,
            0x92, 0x91, 0x90, 0x8f, 0x8e, 0x8d, 0x8c, 0x8b,
            0x8a, 0x89, 0x88, 0x87, 0x86, 0x85, 0x84, 0x83,
            0x82, 0x81, 0x80, 0x7f, 0x7e, 0x7d, 0x7c,
        };

        #endregion

        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Constructor

        public Rs485DayCurves(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methods

        public Boolean Write(Int32 dayIndex, IEnumerable<Double> values)
        {
            // Count() enumerates the sequence once here and the foreach enumerates it again.
            if (values.Count() != 144)
                throw new ArgumentOutOfRangeException("values");

            // Valid indexes are -30 to 0; -31 or any positive index throws before a request is
            // sent.
            if (dayIndex <= -rs485IDsDayCurves.Length || dayIndex > 0)
                throw new ArgumentOutOfRangeException("dayIndex");

            // Negating maps the non-positive index onto a table position; for example, dayIndex -2
            // selects entry 2.
            var ID = this.rs485IDsDayCurves[-dayIndex];

            var list = new List<Byte>();

            foreach (var value in values)
            {
                // Each value becomes a 4-byte float in host byte order, so 144 values give a
                // 576-byte buffer; for example, 600 is sent as 100f.
                list.AddRange(BitConverter.GetBytes((float)(value / 6)));
            }

            this.services.DownloadDataById(ID, list.ToArray(), list.Count());

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        public Boolean Read(Int32 dayIndex, Action<IEnumerable<Double>> publishResult)
        {
            if (dayIndex <= -rs485IDsDayCurves.Length || dayIndex > 0)
                throw new ArgumentOutOfRangeException("dayIndex");

            Byte ID = this.rs485IDsDayCurves[-dayIndex];

            this.services.UploadDataById(ID);

            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                Int32 index = 0x01;

                var result = new List<Double>();
                // Floats are taken every 4 bytes from offset 1 while PayloadLength exceeds the
                // offset; a PayloadLength of 9 yields two values, from bytes 1 to 4 and bytes 5 to
                // 8.
                while (this.services.Response.PayloadLength > index)
                {
                    // Multiplying by 6 reverses the division in Write, so 100f reads back as 600.
                    result.Add(6 * BitConverter.ToSingle(this.services.Response.Payload, index));
                    index += 0x04;
                }

                if (publishResult != null)
                    publishResult(result);
            }

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        /// <summary>
        /// Probes whether the day's curve can be uploaded by requesting it and checking for
        /// response code ZERO; the payload is discarded, and the same index range check as Read
        /// applies.
        /// </summary>
        public Boolean Supported_DayCurve(Int32 dayIndex)
        {
            if (dayIndex <= -rs485IDsDayCurves.Length || dayIndex > 0)
                throw new ArgumentOutOfRangeException("dayIndex");

            Byte ID = this.rs485IDsDayCurves[-dayIndex];

            this.services.UploadDataById(ID);

            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                return true;
            }
            else return false;
        }

        #endregion
    }
}
