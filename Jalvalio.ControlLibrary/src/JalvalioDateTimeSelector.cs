using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Date picker for the yield limits. The granularity picks what is shown (hour, day, month or
    /// year). The limits can be set in any order, and Value is kept inside them.
    /// ValueChanged is raised with the selector itself as sender.
    /// </summary>
    public class JalvalioDateTimeSelector : DateTimePicker
    {
        public enum DateTimeGranularitry
        {
            Hour,
            Day,
            Month,
            Year
        }

        private DateTimeGranularitry granularity;

        public JalvalioDateTimeSelector()
        {
            Format = DateTimePickerFormat.Custom;
            Granularity = DateTimeGranularitry.Day;
            Font = JalvalioControlCommon.FontSmall;
            CalendarForeColor = JalvalioControlCommon.ForeColor;
            CalendarMonthBackground = JalvalioControlCommon.BackColor;
            CalendarTitleBackColor = JalvalioControlCommon.BorderColor;
            CalendarTitleForeColor = JalvalioControlCommon.ForeColor;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTimeGranularitry Granularity
        {
            get { return granularity; }
            set
            {
                granularity = value;
                switch (value)
                {
                    case DateTimeGranularitry.Hour: CustomFormat = "dd.MM.yyyy HH:mm"; break;
                    case DateTimeGranularitry.Day: CustomFormat = "dd.MM.yyyy"; break;
                    case DateTimeGranularitry.Month: CustomFormat = "MM.yyyy"; break;
                    case DateTimeGranularitry.Year: CustomFormat = "yyyy"; break;
                }
            }
        }

        /// <summary>
        /// A minimum above the current maximum moves the maximum up with it.
        /// </summary>
        public new DateTime MinDate
        {
            get { return base.MinDate; }
            set
            {
                if (value > base.MaxDate) base.MaxDate = value;
                base.MinDate = value;
            }
        }

        /// <summary>
        /// A maximum below the current minimum moves the minimum down with it.
        /// </summary>
        public new DateTime MaxDate
        {
            get { return base.MaxDate; }
            set
            {
                if (value < base.MinDate) base.MinDate = value;
                base.MaxDate = value;
            }
        }

        /// <summary>
        /// A value outside the limits is set to the nearest limit.
        /// </summary>
        public new DateTime Value
        {
            get { return base.Value; }
            set { base.Value = value < MinDate ? MinDate : (value > MaxDate ? MaxDate : value); }
        }
    }
}
