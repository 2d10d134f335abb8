/*
 * The constructor sets the drop-down calendar's font and colours, and InitLayout sets the field's
 * own font and colours once base layout has run.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalvalio.ControlLibrary
{
	/// <summary>
	/// Date picker whose calendar and field colours always come from JalvalioControlCommon.
	/// </summary>
	public sealed class JalvalioDateTimePicker : DateTimePicker
	{
		public JalvalioDateTimePicker()
		{
			CalendarFont = JalvalioControlCommon.FontSmall;
			CalendarForeColor = JalvalioControlCommon.ForeColor;
			CalendarMonthBackground = JalvalioControlCommon.BackColor;
			CalendarTitleBackColor = JalvalioControlCommon.BorderColor;
			CalendarTitleForeColor = JalvalioControlCommon.ForeColor;
			CalendarTrailingForeColor = JalvalioControlCommon.ErrorColor;
		}

		protected override void InitLayout()
		{
			base.InitLayout();
			Font = JalvalioControlCommon.FontSmall;
			BackColor = JalvalioControlCommon.BackColorContent;
			ForeColor = JalvalioControlCommon.ForeColor;
		}

		/// <summary>
		/// These three properties hide the base ones. The designer writes no code for them and only
		/// this assembly can assign them, so form settings cannot overwrite the values set in
		/// InitLayout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Font Font
		{
			get { return base.Font; }
			internal set { base.Font = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Color BackColor
		{
			get { return base.BackColor; }
			internal set { base.BackColor = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Color ForeColor
		{
			get { return base.ForeColor; }
			internal set { base.ForeColor = value; }
		}
	}
}
