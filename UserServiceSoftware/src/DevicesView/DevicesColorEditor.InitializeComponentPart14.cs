/*
 * Appends column styles to the dialog's table layout panel, building its columns from a table of
 * width pairs.
 */
using System.ComponentModel;
using System.Windows.Forms;
using UserServiceSoftware.View;
using Jalvalio.ControlLibrary;


namespace UserServiceSoftware.View.DevicesView
{
    /// <summary>
    /// Dialog
    /// </summary>
    public partial class DevicesColorEditor : JalvalioDialogForm
    {
        #region Component designer
        /// <summary>
        /// Sixty groups give 240 absolute columns plus 59 percent columns between groups, 299
        /// styles appended after any existing ones.
        /// </summary>
        private void InitializeComponentPart14()
        {
            // Each group holds a column width and its spacer width; the pair is added twice,
            // and every group but the last is followed by a stretching column.
            float[,] columnGroups = new float[,]
            {
                { 817, 56 }, { 600, 41 }, { 700, 48 }, { 817, 56 }, { 514, 35 },
                { 600, 41 }, { 700, 48 }, { 817, 56 }, { 600, 41 }, { 700, 48 },
                { 817, 56 }, { 441, 30 }, { 514, 35 }, { 600, 41 }, { 700, 48 },
                { 817, 56 }, { 600, 41 }, { 700, 48 }, { 817, 56 }, { 514, 35 },
                { 600, 41 }, { 700, 48 }, { 817, 56 }, { 600, 41 }, { 700, 48 },
                { 817, 56 }, { 378, 26 }, { 441, 30 }, { 514, 35 }, { 600, 41 },
                { 700, 48 }, { 817, 56 }, { 600, 41 }, { 700, 48 }, { 817, 56 },
                { 514, 35 }, { 600, 41 }, { 700, 48 }, { 817, 56 }, { 600, 41 },
                { 700, 48 }, { 817, 56 }, { 441, 30 }, { 514, 35 }, { 600, 41 },
                { 700, 48 }, { 817, 56 }, { 600, 41 }, { 700, 48 }, { 817, 56 },
                { 514, 35 }, { 600, 41 }, { 700, 48 }, { 817, 56 }, { 600, 41 },
                { 700, 48 }, { 817, 56 }, { 324, 22 }, { 378, 26 }, { 441, 30 }
            };

            var columnStyles = DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles;
            int groupCount = columnGroups.GetLength(0);

            for (int i = 0; i < groupCount; i++)
            {
                float width = columnGroups[i, 0];
                float gap = columnGroups[i, 1];

                columnStyles.Add(new ColumnStyle(SizeType.Absolute, width));
                columnStyles.Add(new ColumnStyle(SizeType.Absolute, gap));
                columnStyles.Add(new ColumnStyle(SizeType.Absolute, width));
                columnStyles.Add(new ColumnStyle(SizeType.Absolute, gap));

                if (i < groupCount - 1)
                {
                    columnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                }
            }

        }
        #endregion


    }
}
