/*
 * Writes and reads a list of yearly yield values under the single id 0xef. Write packs each value
 * as a 4-byte float scaled by 1000 and downloads the buffer. Read uploads the id and turns every 4
 * bytes from offset 1 into a value divided by 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.Yield
{
    public class Rs485YieldYearValues
    {
        #region ID

        private const Byte ID = 0xef;

        #endregion

        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Constructor

        public Rs485YieldYearValues(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methods

        public Boolean Write(IEnumerable<Double> values)
        {
            var list = new List<Byte>();

            // There is no count check: an empty sequence downloads a zero-length buffer, and n
            // values give 4n bytes.
            foreach (var value in values)
            {
                list.AddRange(BitConverter.GetBytes((float)(value * 1000)));
            }

            this.services.DownloadDataById(ID, list.ToArray(), list.Count());

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        public Boolean Read(Action<IEnumerable<Double>> publishResult)
        {
            this.services.UploadDataById(ID);

            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                Int32 index = 0x01;

                var result = new List<Double>();
                // A payload length of 1 gives an empty list, and 5 gives one value from bytes 1 to
                // 4.
                while (this.services.Response.PayloadLength > index)
                {
                    result.Add(BitConverter.ToSingle(this.services.Response.Payload, index) / 1000);
                    index += 0x04;
                }

                if (publishResult != null)
                    publishResult(result);
            }

            // Mirrors the response code even without a callback.
            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        #endregion
    }
}
