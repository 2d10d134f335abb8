/*
 * Contract for country-code work on the selected inverters of a project: read, write a given code,
 * delete, and a factory reset for inverters that failed. It also offers abort and a
 * selection-change notice. Events report start, progress with text and state, a success flag for
 * each operation, and the list to show.
 */
using System;
using System.Collections.Generic;

using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.CountryCode {
    public interface ICountryCodeService {
        event Action<double, string, CountryCodeState> CountryCodeProcess;
        event Action CountryCodeStarted;
        event Action<bool> CountryCodeFinishedRead;
        event Action<bool> CountryCodeFinishedWrite;
        event Action<bool> CountryCodeFinishedDelete;
        event Action<bool> CountryCodeFinishedFactoryReset;
        event Action<List<int>, IEnumerable<CountryCodeSingleInverter>> CountryCodeShowList;
        void CountryCodeRead(int projectId, IEnumerable<byte> selectedInverters);
        void CountryCodeWrite(int projectId, IEnumerable<byte> selectedInverters, int countryCode);
        void CountryCodeDelete(int projectId, IEnumerable<byte> selectedInverters);
        void CountryCoderFactoryResetForFailedInverters();
        void CountryCodeInverterSelectionChanged(IEnumerable<byte> selectedInverters);
        void CountryCodeAbort();
    }
}
