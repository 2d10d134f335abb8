/*
 * Contract to read the active country code, list the available codes, and write or clear the code.
 */
using System;
using System.Collections.Generic;

namespace Jalvalio.InverterCommunication.CountryCode
{
    public interface ICountryCode
    {
        bool Read(Action<int> publishResult);
        bool ReadList(Action<IEnumerable<int>> publishResult);
        bool Write(int countryCode);
        bool Delete();
    }
}
