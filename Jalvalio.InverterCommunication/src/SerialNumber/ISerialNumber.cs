/*
 * Contract to read the serial number as a string through a callback.
 */
using System;

namespace Jalvalio.InverterCommunication.SerialNumber
{
    public interface ISerialNumber
    {
        bool Read(Action<string> publishResult);
    }
}
