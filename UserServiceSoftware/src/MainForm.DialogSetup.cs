/*
 * Creates the main form's device color editor and solar project editor dialogs, filling their
 * captions with text from the language resources so both dialogs exist before the form shows them.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Data;
using System.Timers;

using Jalvalio.ControlLibrary;
using Jalvalio.TeeChartExtension;


// Controls
using UserServiceSoftware.View.ComPortView;
using UserServiceSoftware.View.CountryCodeView;
using UserServiceSoftware.View.DevicesView;
using UserServiceSoftware.View.ExportImportView;
using UserServiceSoftware.View.InvertersFindView;
using UserServiceSoftware.View.SolarProjectView;
using UserServiceSoftware.View.YieldDataView;
using UserServiceSoftware.View.YieldRS485View;
using UserServiceSoftware.View.MeasurementView;
using UserServiceSoftware.View.BootloadingView;
using UserServiceSoftware.View.EnergyManager;

using UserServiceSoftware.View;
using UserServiceSoftware.Language;
using System.Text;

using UserServiceSoftware.View.ErrorLogView;
namespace UserServiceSoftware.View
{
    public partial class MainForm : JalvalioForm, IYieldRs485View, IYieldDataView, ISolarProjectView, ICommunicationPortView, 
                                    ICountryCodeView, IMeasurementView, IInvertersFindView, IExportImportView, IDevicesView, 
                                    IBootloadingView, IEnergyManagerView, IErrorLogView
    {
        #region Form (Dialog) set-up
        /// <summary>
        /// Assigns the devices_ColorEditor and solarProjectEditor fields, replacing any earlier
        /// instances if called again, so it must run before code that opens either dialog. The
        /// color editor's three labels come from LanguageText constants rather than from lm, while
        /// all sixteen solar project editor strings are looked up in lm by key. Those strings are
        /// passed positionally: twelve dialog labels, then the OK and Cancel captions, then a
        /// message and its title for closing the editor with no project. Reordering the keys would
        /// put text on the wrong controls.
        /// </summary>
        private void DialogSetup(LanguageManager lm)
        {
            // Device color editor
            devices_ColorEditor = new DevicesColorEditor(LanguageText.BUTTON_OK, LanguageText.BUTTON_CANCEL, LanguageText.COLOR);

            // Solar projekt editor
            solarProjectEditor = new SolarProjectEditor(lm.GetString("SolarProjectEditor_Title"),
                                                        lm.GetString("SolarProjectEditor_ProjectProperties"),
                                                        lm.GetString("SolarProjectEditor_ProjectName"),
                                                        lm.GetString("SolarProjectEditor_ProjectInfo"),
                                                        lm.GetString("SolarProjectEditor_ProjectLocation"),
                                                        lm.GetString("SolarProjectEditor_ProjectOrientation"),
                                                        lm.GetString("SolarProjectEditor_ProjectOwner"),
                                                        lm.GetString("SolarProjectEditor_ProjectTotalPower"),
                                                        lm.GetString("SolarProjectEditor_ProjectPanelType"),
                                                        lm.GetString("SolarProjectEditor_ProjectStreet_StreeNo"),
                                                        lm.GetString("SolarProjectEditor_ProjectPitch"),
                                                        lm.GetString("SolarProjectEditor_ProjectAlignment"),
                                                        lm.GetString("Button_Ok"),
                                                        lm.GetString("Cancel"),
                                                        lm.GetString("Dialog_CloseProjectEditorNoProject"),
                                                        lm.GetString("Dialog_CloseProjectEditorNoProjectTitle"));
        }

        #endregion
    }
}
