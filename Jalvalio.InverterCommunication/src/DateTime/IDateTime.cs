/*
 * Contract to set the device clock and read it back as a nullable DateTime.
 */
using System;

namespace Jalvalio.InverterCommunication.DateTime
{
    public interface IDateTime
    {
        bool Write(System.DateTime dateTime);
        bool Read(Action<System.DateTime?> publishResult);
    }
}
