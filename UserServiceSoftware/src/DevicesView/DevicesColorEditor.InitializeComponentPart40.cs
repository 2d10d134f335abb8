namespace UserServiceSoftware.View.DevicesView
{
    using System.Windows.Forms;

    using Jalvalio.ControlLibrary;

    /// <summary>
    /// lets the user pick a color
    /// </summary>
    public partial class DevicesColorEditor : JalvalioDialogForm
    {
        /// <summary>
        /// method for the InitializeComponent()-call. Divided into parts to recognize later insertions more easily.
        /// </summary>
        private void InitializeComponentPart40()
        {
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add
                (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add
                (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 204F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add
                (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add
                (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 204F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add
                (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add
                (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 238F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 238F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 278F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 278F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 324F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 324F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 378F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 378F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 378F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 378F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 441F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 817F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.DialogTableLayoutPanel_DeviceColorDialog.TableLayoutPanel_Dialog.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 514F));
        }
    }
}
