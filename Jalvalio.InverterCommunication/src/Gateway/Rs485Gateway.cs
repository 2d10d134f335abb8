/*
 * Sets the device's internal address over RS485 by writing it under id 0xFF through the injected
 * services, then reports success from the services' response code.
 */
using Jalvalio.RS485;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.Gateway
{
    public class Rs485Gateway : IGateway
    {
        #region Fields
        readonly IRS485Services services;
        #endregion

        #region Constructor
        public Rs485Gateway(IRS485Services services)
        {
            this.services = services;
        }
        #endregion
        public bool SetAddress(byte internalAddress)
        {
            this.services.WriteDataById(0xFF, internalAddress);
            // Only response code ZERO counts as success; any other code yields false.
            return this.services.Response.ResponseCode == RS485ResponseCode.ZERO;
        }
    }
}
