/*
 * Reads the device's nominal power over RS485 with id 0x1D and passes the first decoded value to
 * the callback as an int.
 */
using System;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;

namespace Jalvalio.InverterCommunication.NominalPower
{
    public class Rs485NominalPower : INominalPower
    {
        #region Fields
        private readonly IRS485Services services;
        #endregion

        #region Constructor
        public Rs485NominalPower(IRS485Services services)
        {
            this.services = services;
        }
        #endregion
        public bool Read(Action<int> publishResult)
        {
            this.services.ReadDataById(0x1D);
            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                // The cast truncates toward zero, so 4999.7 becomes 4999, and an empty decode
                // gives 0. True is returned on a ZERO response even when publishResult is null.
                var value = (int)RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                if (publishResult != null)
                {
                    publishResult(value);
                }
                return true;
            }
            return false;
        }
    }
}
