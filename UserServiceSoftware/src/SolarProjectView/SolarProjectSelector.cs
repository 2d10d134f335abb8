/*
 * A modal dialog lists solar project view models, preselects the one whose Id equals a given id,
 * and reports the user's choice. Confirming raises OnOkClick with the selected Id and closes with
 * DialogResult.OK. Cancelling raises OnCancelClick and closes with DialogResult.Cancel. The
 * overload that takes the projects refills the list on every call before showing the dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using contracts.contracts.solarproject;

#endregion

namespace UserServiceSoftware.View.SolarProjectView
{
    public partial class SolarProjectSelector : Jalvalio.ControlLibrary.JalvalioDialogForm
    {
        private Jalvalio.ControlLibrary.JalvalioButton Button_Cancel;
        private Jalvalio.ControlLibrary.JalvalioButton Button_OK;
        private System.Windows.Forms.ListBox ListBox_ProjectList;
        private Jalvalio.ControlLibrary.JalvalioDialogFormContent jalvalioDialogFormContent1;
        private Jalvalio.ControlLibrary.JalvalioDialogTableLayoutPanel jalvalioDialogTableLayoutPanel1;

        public event Action<int> OnOkClick;

        public event Action OnCancelClick;

        private IContainer components = null;

        public SolarProjectSelector()
        {
            this.InitializeComponent();
            // Double-clicking an item reuses the OK handler, so it confirms the selection the same
            // way OK does.
            this.ListBox_ProjectList.MouseDoubleClick += Button_OK_Click;
        }

        public DialogResult ShowDialog( IEnumerable<SolarProjectEditViewModel> solarProjects, int selectedId )
        {
            // Clearing first stops items from an earlier showing piling up.
            this.ListBox_ProjectList.Items.Clear( );

            solarProjects.ToList( ).ForEach( m =>
                {
                    this.ListBox_ProjectList.Items.Add( m );
                    // If no model's Id matches selectedId, no item is preselected.
                    if( m.Id.CompareTo( selectedId ) == 0 )
                        this.ListBox_ProjectList.SelectedItem = m;
                } );

            return this.ShowDialog( );
        }

        public String Text_Title
        {
            set
            {
                this.Text = value;
            }
        }

        private void Button_OK_Click( object sender, EventArgs e )
        {
            SolarProjectEditViewModel model = this.ListBox_ProjectList.SelectedItem as SolarProjectEditViewModel;

            // With nothing selected, OK raises no event and leaves the dialog open.
            if( model == null )
                return;

            if( this.OnOkClick != null )
                this.OnOkClick( model.Id );

            // Setting DialogResult closes the modal form, and this value becomes what ShowDialog
            // returns.
            this.DialogResult = DialogResult.OK;
        }

        private void Button_Cancel_Click( object sender, EventArgs e )
        {
            if( this.OnCancelClick != null )
                this.OnCancelClick( );

            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose( );
            }
            base.Dispose( disposing );
        }
    }
}
