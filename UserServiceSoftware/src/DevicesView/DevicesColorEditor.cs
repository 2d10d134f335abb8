/*
 * Shows a modal dialog for choosing a color for each device. ShowDialog fills a flow panel with
 * one inverter configurator per device, seeded with the device's color and holding the device in
 * its Tag. The OK handler walks those controls, copies each chosen color back onto its tagged
 * device, and passes the updated devices to OnOkClick subscribers.
 */
using Jalvalio.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using contracts.contracts.inverter;

namespace UserServiceSoftware.View.DevicesView
{
    public partial class DevicesColorEditor : JalvalioDialogForm
    {
        private readonly string colorText;
        private JalvalioButton Button_OK;
        private JalvalioButton Button_Cancel;
        private JalvalioDialogFormContent DialogFormContent_DeviceColorEditor;
        private JalvalioDialogTableLayoutPanel DialogTableLayoutPanel_DeviceColorDialog;
        private JalvalioFlowLayoutPanel FlowLayoutPanel_InverterColors;
        private System.ComponentModel.IContainer components = null;

        public DevicesColorEditor(string buttonOkText, string buttonCancelText, string ColorText)
        {
            InitializeComponent();
            Button_OK.Text = buttonOkText;
            Button_Cancel.Text = buttonCancelText;
            // Kept so that every configurator built later in ShowDialog shows the same color
            // label.
            colorText = ColorText;
            // Cancel is hidden, so OK is the only visible button.
            Button_Cancel.Visible = false;
           
        }

 
        public DialogResult ShowDialog(IEnumerable<DeviceEditViewModel> devices)
        {

            // Clearing first stops configurators from an earlier call piling up when the dialog is
            // shown again.
            FlowLayoutPanel_InverterColors.Controls.Clear();
            foreach (var device in devices)
            {
                var config = new JalvalioInverterConfigurator
                    {
                        Color = device.Color,
                        Text_Color = colorText,
                        InverterName = device.ToString(),
                        Tag = device
                    };
                FlowLayoutPanel_InverterColors.Controls.Add(config);
            }

            // Calls the parameterless base ShowDialog, which blocks until the form closes.
            return ShowDialog();
        }


        public event Action<IEnumerable<DeviceEditViewModel>> OnOkClick;


        private void Button_OK_Click(object sender, EventArgs e)
        {
            // With no subscribers nothing is copied, so the device colors stay unchanged.
            if (OnOkClick != null)
            {
                var devices = new List<DeviceEditViewModel>(); 
                // Every child must be a configurator, because any other control type would throw
                // an InvalidCastException here.
                foreach (JalvalioInverterConfigurator control in FlowLayoutPanel_InverterColors.Controls)
                {
                    if (control.Tag is DeviceEditViewModel)
                    {
                        var device = control.Tag as DeviceEditViewModel;
                        // Writes into the same view model objects that were passed to ShowDialog,
                        // so callers see the new colors on their own objects.
                        device.Color = control.Color;
                        devices.Add(device);
                    }

                }
                OnOkClick(devices);
            }

            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
