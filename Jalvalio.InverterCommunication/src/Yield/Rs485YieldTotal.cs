/*
 * Writes and reads the total yield as one float under id 0xf1. Write multiplies by 1000 and
 * downloads 4 bytes. Read uploads the id and divides the float at payload offset 1 by 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.Yield
{
    public class Rs485YieldTotal
    {
        #region ID

        private const Byte ID = 0xf1;

        #endregion

        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Konstruktor

        public Rs485YieldTotal(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methods

        public Boolean Write(Double value)
        {
            var list = new List<Byte>();
            // Scaled before the float cast, so large totals lose precision: 123456.789 becomes
            // 123456789, is stored as 123456792f and reads back as 123456.792.
            list.AddRange(BitConverter.GetBytes((float)(value * 1000)));

            this.services.DownloadDataById(ID, list.ToArray(), list.Count());

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        public Boolean Read(Action<double> publishResult)
        {
            this.services.UploadDataById(ID);

            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                Int32 index = 0x01;
                // Bytes 1 to 4 hold the value and byte 0 is skipped, as in the other yield
                // readers; a ZERO response returns true whether or not a callback was given.
                Double value = BitConverter.ToSingle(this.services.Response.Payload, index)/1000;

                if (publishResult != null)
                    publishResult(value);
            }

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        #endregion
    }
}
