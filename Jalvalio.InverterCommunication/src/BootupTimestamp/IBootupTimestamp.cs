/*
 * Contract for reading when the device booted, published as a DateTime.
 */
using System;

namespace Jalvalio.InverterCommunication.BootupTimestamp
{
    using DateTime = System.DateTime;
    public interface IBootupTimestamp
    {
        bool Read(Action<DateTime> publishResult);
    }
}
