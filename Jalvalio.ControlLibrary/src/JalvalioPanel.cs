/*
 * Panel that takes its font and colours from JalvalioControlCommon once base layout has run. Its
 * Font, BackColor and ForeColor are left out of designer code and can be assigned only inside this
 * assembly, so forms cannot store other values.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalvalio.ControlLibrary
{
	public class JalvalioPanel : Panel
	{
		protected override void InitLayout()
		{
			base.InitLayout();
			Font = JalvalioControlCommon.FontSmall;
			BackColor = JalvalioControlCommon.BackColor;
			ForeColor = JalvalioControlCommon.ForeColor;
		}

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
