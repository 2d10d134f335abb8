/*
 * Writes a fixed value to data id 0x01 over RS485 and reports success when the device answers with
 * response code Ok.
 */
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.FactoryReset
{
    public class Rs485FactoryReset : IFactoryReset
    {
        private readonly IRS485Services services;

        public Rs485FactoryReset(IRS485Services services)
        {
            this.services = services; 
        }

        public bool Perform()
        {
            services.WriteDataById(0x01, 0x55555555);
            return services.Response.ResponseCode == RS485ResponseCode.Ok;
        }
    }
}
