/*
 * Contract for yield history: per-day curves, daily values per month, monthly values, yearly
 * values and a total, each of which can be read through a callback and written.
 */
using System;
using System.Collections.Generic;

namespace Jalvalio.InverterCommunication.Yield
{
    public interface IYield
    {
        bool Write_DayCurves(int dayIndex, IEnumerable<double> values);
        bool Read_DayCurves(int dayIndex, Action<IEnumerable<double>> publishResult);
        /// <summary>
        /// Returns, for a day index, whether day curves are supported.
        /// </summary>
        bool Supported_DayCurve(int dayIndex);

        bool Write_DayValues(int monthIndex, IEnumerable<double> values);
        bool Read_DayValues(int monthIndex, Action<IEnumerable<double>> publishResult);

        /// <summary>
        /// Month values also take a month index, like day values.
        /// </summary>
        bool Write_MonthValues(int monthIndex, IEnumerable<double> values);
        bool Read_MonthValues(int monthIndex, Action<IEnumerable<double>> publishResult);

        bool Write_YearValues(IEnumerable<double> values);
        bool Read_YearValues(Action<IEnumerable<double>> publishResult);

        bool Write_Total(double value);
        bool Read_Total(Action<double> publishResult);
    }
}
