/*
 * Contract for the country code screen. The read, write and delete events carry an int and a byte
 * collection, and write adds a second int. The view also reports inverter selection changes, abort
 * and factory reset. Results come back through CountryCodeUpdateView with ints and per-inverter
 * entries, through CountryCodeProcess progress, and through one finished call per operation that
 * carries a success flag.
 */
using System;
using System.Collections.Generic;
using contracts.datacontracts.models.common;

namespace UserServiceSoftware.View.CountryCodeView
{
    public interface ICountryCodeView
    {
        event Action<int, IEnumerable<byte>> CounrtyCodeStartRead;
        event Action<int, IEnumerable<byte>, int> CounrtyCodeStartWrite;
        event Action<int, IEnumerable<byte>> CounrtyCodeStartDelete;
        event Action<IEnumerable<byte>> CoutryCodeInverterSelectionChanged;
        event Action CountryCodeAbort;
        event Action CountryCodePerformFactoryReset;

        void CountryCodeUpdateView(IEnumerable<int> intersection, IEnumerable<CountryCodeSingleInverter> invertersCountryCode);
        void CountryCodeStarted();
        void CountryCodeProcess(double progress, string device, CountryCodeState state);
        void CountryCodeFinishedRead(bool success);
        void CountryCodeFinishedWrite(bool success);
        void CountryCodeFinishedDelete(bool success);
        void CountryCodeFinishedFactoryReset(bool success);
    }
}
