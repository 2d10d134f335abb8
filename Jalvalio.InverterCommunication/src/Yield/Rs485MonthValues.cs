/*
 * Writes and reads twelve monthly values per year over RS485. A year index from 0 back to -19
 * picks a data id from a fixed table. Write requires exactly 12 values and sends each as a 4-byte
 * float scaled by 1000. Read uploads the same id and divides each decoded float by 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.Yield
{
    public class Rs485MonthValues
    {
        #region ID

        /// <summary>
        /// Twenty data ids indexed by the negated year index: year 0 uses the first entry and year
        /// -19 the last.
        /// </summary>
        private readonly Byte[] rs485IDsMonthValues = new Byte[20] 
        {
            0xE0, 0xDF, 0xDE, 0xDD, 0xDC, 0xDB, 0xDA, 0xD9, 0xD8, 0xD7, 
            0xD6, 0xD5, 0xD4, 0xD3, 0xD2, 0xD1, 0xD0, 0xCF, 0xCE, 0xCD, 
        };

        #endregion

        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Constructor

        public Rs485MonthValues(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methods

        public Boolean Write(Int32 yearIndex, IEnumerable<Double> values)
        {
            // Unlike Rs485DayValues, this requires exactly 12 values, which gives a 48-byte
            // buffer.
            if (values.Count() != 12)
                throw new ArgumentOutOfRangeException("values");

            // Accepts -19 to 0; this check runs after the value count check, so a wrong count is
            // reported first.
            if (yearIndex <= -rs485IDsMonthValues.Length || yearIndex > 0)
                throw new ArgumentOutOfRangeException("yearIndex");

            Byte ID = this.rs485IDsMonthValues[-yearIndex];

            var list = new List<Byte>();

            foreach (var value in values)
            {
                // For example, 350.25 becomes 350250f, and Read divides by 1000 to restore it.
                list.AddRange(BitConverter.GetBytes((float)(value * 1000)));
            }

            this.services.DownloadDataById(ID, list.ToArray(), list.Count());

            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        public Boolean Read(Int32 yearIndex, Action<IEnumerable<Double>> publishResult)
        {
            if (yearIndex <= -rs485IDsMonthValues.Length || yearIndex > 0)
                throw new ArgumentOutOfRangeException("yearIndex");

            Byte ID = this.rs485IDsMonthValues[-yearIndex];

            this.services.UploadDataById(ID);

            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                Int32 index = 0x01;

                var result = new List<Double>();
                // Walks 4-byte floats from offset 1; a 49-byte payload yields 12 values at offsets
                // 1, 5 and so on up to 45.
                while (this.services.Response.PayloadLength > index)
                {
                    result.Add(BitConverter.ToSingle(this.services.Response.Payload, index) / 1000);
                    index += 0x04;
                }

                if (publishResult != null)
                    publishResult(result);
            }

            // The return mirrors the response code, whether or not a callback was given.
            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }

        #endregion
    }
}
