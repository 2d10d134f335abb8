/*
 * Holds one inverter's readings plus the display labels for them, and renders them as text in one
 * of three modes: labels, values or units. Every reading starts as NaN and both times start null,
 * so anything that was never set prints as "- - -". AsignNames must supply the labels before
 * ToString runs in Names mode. Has3Phases, set by the caller, decides whether one or three voltage
 * rows are emitted, and every mode emits its rows in the same order.
 */
using System;
using System.Globalization;
using System.Text;
using contracts.contracts.inverter;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.Measurement
{
    public class MeasurementModel
    {
        #region Constructors (1) 

        /// <summary>
        /// NaN is the marker for a value that was never set; GetValueString turns it into the
        /// placeholder.
        /// </summary>
        public MeasurementModel()
        {
            Has3Phases = false;
            GirdVoltageL1 = double.NaN;
            GirdVoltageL2 = double.NaN;
            GirdVoltageL3 = double.NaN;
            GirdPower = double.NaN;
            GirdFrequency = double.NaN;
            ModuleVoltage = double.NaN;
            ModuleCurrent = double.NaN;
            ModulePower = double.NaN;
            DailyYield = double.NaN;
            TotalYield = double.NaN;
        }

        #endregion Constructors 

        #region Properties

        /// <summary>
        /// The device these readings came from; it is not used in any of the text output.
        /// </summary>
        public DeviceEditViewModel Inverter { get; set; }

        /// <summary>
        /// When false, only GirdVoltageL1 is printed and GirdVoltageL2 and GirdVoltageL3 are
        /// ignored by ToString.
        /// </summary>
        public bool Has3Phases { get; set; }

        public double GirdVoltageL1 { get; set; }

        public double GirdVoltageL2 { get; set; }

        public double GirdVoltageL3 { get; set; }

        public double GirdPower { get; set; }

        public double GirdFrequency { get; set; }

        public double ModuleVoltage { get; set; }

        public double ModuleCurrent { get; set; }

        public double ModulePower { get; set; }

        public double DailyYield { get; set; }

        public double TotalYield { get; set; }

        /// <summary>
        /// A null value prints as two placeholder lines in Values mode.
        /// </summary>
        public DateTime? Time { get; set; }

        public DateTime? BootUpTime { get; set; }

        #endregion

        #region InstanceFields (10) 

        /// <summary>
        /// Label text for each row, set only by AsignNames. Until then the fields are null, and
        /// AppendLine(null) writes just a line break.
        /// </summary>
        private string _gridVoltage;
        private string _gridFrequency;
        private string _gridPower;
        private string _moduleVoltage;
        private string _moduleCurrent;
        private string _modulePower;
        private string _dailyYield;
        private string _totalYield;
        private string _time;
        private string _bootUp;

        #endregion

        #region Methods (6) 

        /// <summary>
        /// Empty strings are allowed, null is not. All checks run before any field is assigned, so
        /// a call that throws leaves the earlier labels unchanged.
        /// </summary>
        public void AsignNames(string gridVoltage,
            string gridFrequency,
            string gridPower,
            string modulVoltage,
            string moduleCurrent,
            string modulePower,
            string dailyYield,
            string totalYield,
            string time,
            string bootUp)
        {
            if (gridVoltage == null)
            {
                throw new ArgumentNullException("gridVoltage");
            }

            if (gridFrequency == null)
            {
                throw new ArgumentNullException("gridFrequency");
            }

            if (gridPower == null)
            {
                throw new ArgumentNullException("gridPower");
            }

            if (modulVoltage == null)
            {
                throw new ArgumentNullException("modulVoltage");
            }

            if (moduleCurrent == null)
            {
                throw new ArgumentNullException("moduleCurrent");
            }

            if (modulePower == null)
            {
                throw new ArgumentNullException("modulePower");
            }

            if (dailyYield == null)
            {
                throw new ArgumentNullException("dailyYield");
            }

            if (totalYield == null)
            {
                throw new ArgumentNullException("totalYield");
            }

            if (time == null)
            {
                throw new ArgumentNullException("time");
            }

            if (bootUp == null)
            {
                throw new ArgumentNullException("bootUp");
            }

            _gridVoltage = gridVoltage;
            _gridFrequency = gridFrequency;
            _gridPower = gridPower;
            _moduleVoltage = modulVoltage;
            _moduleCurrent = moduleCurrent;
            _modulePower = modulePower;
            _dailyYield = dailyYield;
            _totalYield = totalYield;
            _time = time;
            _bootUp = bootUp;
        }

        private string GetValueString(double value)
        {
            // "{0:f}" uses the current culture's default decimal digits. For example, 230.456
            // becomes "230.46" in a culture with two decimals and '.' as separator.
            if (double.IsNaN(value))
                return "- - -";
            return string.Format("{0:f}", value);
        }

        private string GetTimeString(DateTime? datetime)
        {
            // Uses the current culture's long time pattern and drops the date part.
            if (!datetime.HasValue)
                return "- - -";
            return datetime.Value.ToLongTimeString();
        }

        private string GetDateString(DateTime? datetime)
        {
            // Uses the current culture's short date pattern and drops the time part.
            if (!datetime.HasValue)
                return "- - -";
            return datetime.Value.ToShortDateString();
        }

        private string GetDateTimeString(DateTime? datetime)
        {
            // The two placeholder lines stand for the time label and the blank line that follows
            // it in Names mode.
            if (!datetime.HasValue)
                return "- - -" + Environment.NewLine + "- - -";
            return datetime.Value.ToString(CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Selects which output ToString produces: the labels, the formatted readings, or the unit
        /// symbols.
        /// </summary>
        public enum ToStringMode
        {
            Names,
            Values,
            Units
        }

        /// <summary>
        /// Rows come in a fixed order: grid voltage or voltages, grid power, frequency, module
        /// voltage, current and power, daily and total yield, then time, with boot-up time as an
        /// optional extra row. For a one-phase model with no time set, each mode yields 10 lines.
        /// Three phases add 2 lines, and ShowExtended adds 2 more.
        /// </summary>
        public string ToString(ToStringMode mode, bool ShowExtended)
        {
            var result = new StringBuilder();

            switch (mode)
            {
                case ToStringMode.Names:
                    if (!Has3Phases)
                    {
                        result.AppendLine(_gridVoltage);
                    }
                    else
                    {
                        // Three-phase labels reuse the single voltage label with a phase suffix,
                        // for example "Grid voltage L1".
                        result.AppendLine(_gridVoltage + " L1");
                        result.AppendLine(_gridVoltage + " L2");
                        result.AppendLine(_gridVoltage + " L3");
                    }
                    result.AppendLine(_gridPower);
                    result.AppendLine(_gridFrequency);
                    result.AppendLine(_moduleVoltage);
                    result.AppendLine(_moduleCurrent);
                    result.AppendLine(_modulePower);
                    result.AppendLine(_dailyYield);
                    result.AppendLine(_totalYield);
                    result.AppendLine(_time);
                    result.AppendLine("");

                    if (ShowExtended)
                    {
                        result.AppendLine(_bootUp);
                        result.AppendLine("");
                    }
                    break;
                case ToStringMode.Units:
                    if (!Has3Phases)
                    {
                        result.AppendLine("V");
                    }
                    else
                    {
                        result.AppendLine("V");
                        result.AppendLine("V");
                        result.AppendLine("V");
                    }
                    // These units follow the Names order: W for grid power, Hz, V, A and W for the
                    // module, Wh for the daily yield and kWh for the total. The two blank lines
                    // line up with the time rows.
                    result.AppendLine("W");
                    result.AppendLine("Hz");
                    result.AppendLine("V");
                    result.AppendLine("A");
                    result.AppendLine("W");
                    result.AppendLine("Wh");
                    result.AppendLine("kWh");
                    result.AppendLine("");
                    result.AppendLine("");

                    if (ShowExtended)
                    {
                        result.AppendLine("");
                        result.AppendLine("");
                    }
                    break;
                case ToStringMode.Values:
                    if (!Has3Phases)
                    {
                        result.AppendLine(GetValueString(GirdVoltageL1));
                    }
                    else
                    {
                        result.AppendLine(GetValueString(GirdVoltageL1));
                        result.AppendLine(GetValueString(GirdVoltageL2));
                        result.AppendLine(GetValueString(GirdVoltageL3));
                    }
                    result.AppendLine(GetValueString(GirdPower));
                    result.AppendLine(GetValueString(GirdFrequency));
                    result.AppendLine(GetValueString(ModuleVoltage));
                    result.AppendLine(GetValueString(ModuleCurrent));
                    result.AppendLine(GetValueString(ModulePower));
                    result.AppendLine(GetValueString(DailyYield));
                    result.AppendLine(GetValueString(TotalYield));
                    result.AppendLine(GetDateTimeString(Time));

                    if (ShowExtended)
                    {
                        result.AppendLine(GetDateTimeString(BootUpTime));
                    }
                    break;
                // An undefined mode value produces an empty string.
                default:
                    break;
            }

            return result.ToString();
        }

        #endregion Methods
    }
}
