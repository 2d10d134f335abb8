using System.Windows.Forms;
using Jalvalio.ControlLibrary;

namespace UserServiceSoftware.View.SolarProjectView
{
    public partial class SolarProjectSelector : JalvalioDialogForm
    {
        #region Methods

        /// <summary>
        /// Adds the row styles of the dialog table layout; a height of Fill marks a row that takes 100 percent.
        /// </summary>
        void InitializeComponentPart50()
        {
            const float Fill = 0F;

            float[] rowHeights =
            {
                123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                53F, 61F, 18F, Fill,
                61F, 70F, 21F, Fill,
                70F, 81F, 24F, Fill,
                81F, 93F, 28F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                81F, 93F, 28F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                70F, 81F, 24F, Fill,
                81F, 93F, 28F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                81F, 93F, 28F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                61F, 70F, 21F, Fill,
                70F, 81F, 24F, Fill,
                81F, 93F, 28F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                93F, 107F, 32F, Fill,
                107F, 123F, 37F, Fill,
                107F, 123F, 43F, Fill,
                107F, 123F, 43F, Fill,
                107F
            };

            foreach (float rowHeight in rowHeights)
            {
                this.jalvalioDialogTableLayoutPanel1.TableLayoutPanel_Dialog.RowStyles.Add(rowHeight == Fill
                    ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F)
                    : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, rowHeight));
            }
        }

        #endregion
    }
}
