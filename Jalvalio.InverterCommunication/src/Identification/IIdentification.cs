/*
 * Contract to read the device's identification data through a callback.
 */
using System;

namespace Jalvalio.InverterCommunication.Identification
{
    public interface IIdentification
    {
        bool Read(Action<Communicator_IdentificationData> publishResult);
    }
}
