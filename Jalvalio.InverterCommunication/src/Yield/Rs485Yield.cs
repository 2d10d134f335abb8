/*
 * Exposes all yield reads and writes behind IYield by delegating to five helpers. The constructor
 * hands the same services instance to every helper, so all requests go through one connection
 * object, and each helper reads that object's Response after its own request. Each method returns
 * the helper's result unchanged. This includes the exceptions the helpers throw for out-of-range
 * indexes or wrong value counts.
 */
using System;
using System.Collections.Generic;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.Yield
{
    public class Rs485Yield : IYield
    {
        #region Fields

        private readonly Rs485DayCurves rs485DayCurves;
        private readonly Rs485DayValues rs485DayValues;
        private readonly Rs485MonthValues rs485MonthValues;
        private readonly Rs485YieldYearValues rs485YieldYearValues;
        private readonly Rs485YieldTotal rs485YieldTotal;

        #endregion

        #region Constructor
        public Rs485Yield(IRS485Services services)
        {
            // All helpers receive the same services reference.
            this.rs485DayCurves = new Rs485DayCurves(services);
            this.rs485DayValues = new Rs485DayValues(services);
            this.rs485MonthValues = new Rs485MonthValues(services);
            this.rs485YieldYearValues = new Rs485YieldYearValues(services);
            this.rs485YieldTotal = new Rs485YieldTotal(services);
        }
        #endregion
        /// <summary>
        /// Rs485DayCurves requires a day index from -30 to 0 and exactly 144 values.
        /// </summary>
        public bool Write_DayCurves(Int32 dayIndex, IEnumerable<Double> values)
        {
            return this.rs485DayCurves.Write(dayIndex, values);
        }
        public Boolean Read_DayCurves(Int32 dayIndex, Action<IEnumerable<Double>> publishResult)
        {
            return this.rs485DayCurves.Read(dayIndex, publishResult);
        }
        /// <summary>
        /// Month index -12 to 0 and at most 31 values, as checked by Rs485DayValues.
        /// </summary>
        public bool Write_DayValues(Int32 monthIndex, IEnumerable<Double> values)
        {
            return this.rs485DayValues.Write(monthIndex, values);
        }
        public Boolean Read_DayValues(int monthIndex, Action<IEnumerable<Double>> publishResult)
        {
            return this.rs485DayValues.Read(monthIndex, publishResult);
        }

        /// <summary>
        /// monthIndex is forwarded as the year index of Rs485MonthValues, which accepts -19 to 0
        /// and requires exactly 12 values.
        /// </summary>
        public bool Write_MonthValues(int monthIndex, IEnumerable<Double> values)
        {
            return this.rs485MonthValues.Write(monthIndex, values);
        }

        public Boolean Read_MonthValues(int monthIndex, Action<IEnumerable<Double>> publishResult)
        {
            return this.rs485MonthValues.Read(monthIndex, publishResult);
        }

        /// <summary>
        /// Year values have no count or index check; any number of values is sent under one id.
        /// </summary>
        public bool Write_YearValues(IEnumerable<Double> values)
        {
            return this.rs485YieldYearValues.Write(values);
        }
        public Boolean Read_YearValues( Action<IEnumerable<Double>> publishResult)
        {
            return this.rs485YieldYearValues.Read(publishResult);
        }

        /// <summary>
        /// The total is a single float scaled by 1000; Rs485Measurement with
        /// MeasurementType.YieldTotal also reads it.
        /// </summary>
        public bool Write_Total(double value)
        {
            return this.rs485YieldTotal.Write(value);
        }

        public Boolean Read_Total(Action<double> publishResult)
        {
            return this.rs485YieldTotal.Read(publishResult);
        }
        /// <summary>
        /// Probes with a full upload of the day curve and throws for indexes outside -30 to 0.
        /// </summary>
        public Boolean Supported_DayCurve(int dayIndex)
        {
            return this.rs485DayCurves.Supported_DayCurve(dayIndex);
        }
    }

}
