/*
 * Contract to read the nominal power as an integer through a callback.
 */
using System;

namespace Jalvalio.InverterCommunication.NominalPower
{
    public interface INominalPower
    {
        bool Read(Action<int> publishResult);
    }
}
