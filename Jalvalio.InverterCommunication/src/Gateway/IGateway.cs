/*
 * Contract to set a gateway's internal address, reporting success.
 */
using Jalvalio.InverterCommunication.Gateway;

namespace Jalvalio.InverterCommunication.Gateway
{
    public interface IGateway
    {
        bool SetAddress(byte internalAddress);
    }
}
