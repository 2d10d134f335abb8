using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Checkbox tree where nodes never take selection through the base path, double-clicks are
    /// ignored, and checking the root node cascades to its direct children.
    /// </summary>
    public class JalvalioTreeView : TreeView
    {
        const int WM_ERASEBKGND = 0x0014;
        const int WM_LBUTTONDBLCLK = 0x0203;

        public JalvalioTreeView()
        {
            CheckBoxes = true;
        }

        protected override void InitLayout()
        {
            base.InitLayout();
            // Set after base.InitLayout, so these values replace whatever the base applied during
            // layout.
            Font = JalvalioControlCommon.FontSmall;
            BackColor = JalvalioControlCommon.BackColor;
            ForeColor = JalvalioControlCommon.ForeColor;
            LineColor = JalvalioControlCommon.ErrorColor;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            internal set { base.Font = value; }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            internal set { base.BackColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            internal set { base.ForeColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color LineColor
        {
            get { return base.LineColor; }
            internal set { base.LineColor = value; }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Cancelled before the base raises BeforeSelect, so subscribers see it already
            // cancelled.
            e.Cancel = true;
            base.OnBeforeSelect(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (e.Node.Parent == null) {
                if (e.Node.Checked) {
                    // Only direct children change. Each change raises AfterCheck again, but a
                    // child is not a root, so the cascade goes no deeper. The filter skips
                    // children that already match.
                    e.Node.Nodes.Cast<TreeNode>().Where(i => !i.Checked).ToList().
                        ForEach(i => i.Checked = true);
                }
                if (!e.Node.Checked) {
                    e.Node.Nodes.Cast<TreeNode>().Where(i => i.Checked).ToList().
                        ForEach(i => i.Checked = false);
                }
            }
            else {
                // Children of a top node are handled by parent class. 
                // It lets also handle check boxes of child node label clicking. 
            }
            base.OnAfterCheck(e);
        }

        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == WM_ERASEBKGND) || (m.Msg == WM_LBUTTONDBLCLK))
            {
                // avoid erasing the back of the control when redrawing 
                // and nodes expanding/collapsing on theirs double clicking,
                // to prevent also the flickering.
                m.Result = System.IntPtr.Zero;
            }
            else {
                base.WndProc(ref m);
            }
        }
    }

    /// <summary>
    /// None is last, so default(JalvalioDialogResult) is Ok_Yes (0), not None. OK and Yes are
    /// other names of Ok_Yes.
    /// </summary>
    public enum JalvalioDialogResult
    {
        Ok_Yes,
        Cancel_Abort_No,
        None,
        OK = Ok_Yes,
        Yes = Ok_Yes
    }
}
