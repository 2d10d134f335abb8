/*
 * Turns the stock grid into a read-only, full-row-select table styled from JalvalioControlCommon.
 * The constructor sets the behavior flags, and InitLayout applies the font and colors when the
 * control's layout is initialized. The appearance properties are redeclared with internal setters
 * and hidden from designer serialization, so the designer writes no values of its own for them.
 * Through a plain DataGridView reference, the base setters remain reachable.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    public partial class JalvalioDataGridView : DataGridView
    {
        public JalvalioDataGridView()
        {
            // Creates the components container that Dispose releases.
            InitializeComponent();
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            AllowUserToResizeColumns = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ColumnHeadersVisible = true;
            RowHeadersVisible = false;
            // Without this, the column header colors set in InitLayout are ignored in favor of the
            // system visual style.
            EnableHeadersVisualStyles = false;
        }

        // preset properties made available to be set by control clients
        protected override void InitLayout()
        {
            // The base runs first so the styling below is applied on top of it.
            base.InitLayout();
            // initialize font and colors with the common control defaults:
            Font = JalvalioControlCommon.FontSmall; 
            ForeColor = JalvalioControlCommon.ForeColor; 
            BackColor = JalvalioControlCommon.BackColorContent;
            BackgroundColor = JalvalioControlCommon.BackColorContent;
            BorderStyle = BorderStyle.None;
            ColumnHeadersDefaultCellStyle.BackColor = JalvalioControlCommon.BackColorHighlight; // header background
            ColumnHeadersDefaultCellStyle.ForeColor = JalvalioControlCommon.ForeColor; // header text
            RowsDefaultCellStyle.BackColor = JalvalioControlCommon.BackColorContent;
            // Same color as ordinary rows, so alternate rows are not striped.
            AlternatingRowsDefaultCellStyle.BackColor = JalvalioControlCommon.BackColorContent;
        }

        // Exclude some properties from designer serialization:

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Font Font { get { return base.Font; } internal set { base.Font = value; } }

        /// <summary>
        /// Each of these properties hides the base one: outside this assembly it can only be read,
        /// and it is never saved into form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Color BackColor { get { return base.BackColor; } internal set { base.BackColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Color BackgroundColor { get { return base.BackgroundColor; } internal set { base.BackgroundColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Color ForeColor { get { return base.ForeColor; } internal set { base.ForeColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public BorderStyle BorderStyle { get { return base.BorderStyle; } internal set { base.BorderStyle = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public DataGridViewCellStyle ColumnHeadersDefaultCellStyle { get { return base.ColumnHeadersDefaultCellStyle; } internal set { base.ColumnHeadersDefaultCellStyle = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public DataGridViewCellStyle RowsDefaultCellStyle { get { return base.RowsDefaultCellStyle; } internal set { base.RowsDefaultCellStyle = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public DataGridViewCellStyle AlternatingRowsDefaultCellStyle { get { return base.AlternatingRowsDefaultCellStyle; } internal set { base.AlternatingRowsDefaultCellStyle = value; } }
    }
}
