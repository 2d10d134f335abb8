using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Progress window shared by the long operations: progress bars, a log and an abort button.
    /// ShowModal shows it over the owner and disables the owner, but returns at once, so the
    /// caller keeps sending progress; Hide enables the owner again. The members may be called from
    /// worker threads; they run on the window's thread.
    /// </summary>
    public abstract class JalvalioProgressScreenBase : JalvalioForm
    {
        private readonly Form owner;
        private readonly RichTextBox log;
        private readonly JalvalioButton abortButton;
        protected readonly JalvalioProgressBar[] Bars;

        public event EventHandler OnAbort;

        protected JalvalioProgressScreenBase(Form owner, int bars)
        {
            this.owner = owner;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320 + 32 * (bars - 1));
            Padding = new Padding(8);

            Bars = new JalvalioProgressBar[bars];
            Panel barPanel = new Panel { Dock = DockStyle.Top, Width = ClientSize.Width - Padding.Horizontal, Height = 32 * bars, BackColor = JalvalioControlCommon.BackColorContent };
            for (int i = 0; i < bars; i++)
            {
                Bars[i] = new JalvalioProgressBar { Location = new Point(8, 6 + 32 * i), Size = new Size(448, 24), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
                barPanel.Controls.Add(Bars[i]);
            }
            log = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None, Font = JalvalioControlCommon.FontSmall, BackColor = JalvalioControlCommon.BackColorContent, ForeColor = JalvalioControlCommon.ForeColor };
            abortButton = new JalvalioButton { Dock = DockStyle.Bottom, Height = 30, Text = "Abort" };
            abortButton.Click += (s, e) => OnAbort?.Invoke(this, EventArgs.Empty);
            Controls.Add(log);
            Controls.Add(barPanel);
            Controls.Add(abortButton);
        }

        protected void Run(Action action)
        {
            if (InvokeRequired && IsHandleCreated) Invoke(action);
            else action();
        }

        public new string Text
        {
            get { return base.Text; }
            set { Run(() => base.Text = value); }
        }

        public string Text_AbortButton { set { Run(() => abortButton.Text = value); } }

        /// <summary>
        /// Starts a new operation: bars back to 0 of 100, log emptied.
        /// </summary>
        public void ShowModal()
        {
            Run(() =>
            {
                foreach (JalvalioProgressBar bar in Bars)
                {
                    bar.Maximum = 100;
                    bar.Value = 0;
                }
                log.Clear();
                if (owner != null) owner.Enabled = false;
                if (!Visible) Show(owner);
                BringToFront();
            });
        }

        public new void Hide()
        {
            Run(() =>
            {
                if (owner != null) owner.Enabled = true;
                base.Hide();
            });
        }

        public void AddLogText(string text)
        {
            AddLogText(text, JalvalioControlCommon.ForeColor);
        }

        public void AddLogText(string text, Color color)
        {
            Run(() =>
            {
                log.SelectionStart = log.TextLength;
                log.SelectionColor = color;
                log.AppendText(text + Environment.NewLine);
                log.ScrollToCaret();
            });
        }

        /// <summary>
        /// Values outside 0..Maximum are set to the nearest end.
        /// </summary>
        protected void SetBar(int index, int value)
        {
            Run(() => Bars[index].Value = Math.Max(0, Math.Min(Bars[index].Maximum, value)));
        }
    }

    /// <summary>
    /// Progress window with one bar.
    /// </summary>
    public class JalvalioProgressScreen : JalvalioProgressScreenBase
    {
        public JalvalioProgressScreen(Form owner) : base(owner, 1) { }

        public int Maximum { set { Run(() => { Bars[0].Maximum = value; SetBar(0, Bars[0].Value); }); } }

        public int Value { set { SetBar(0, value); } }
    }

    /// <summary>
    /// Progress window with three bars (file, device, total), each set as a percentage.
    /// </summary>
    public class JalvalioMultiProgressScreen : JalvalioProgressScreenBase
    {
        public JalvalioMultiProgressScreen(Form owner) : base(owner, 3) { }

        public double Progress1 { set { SetBar(0, (int)value); } }

        public double Progress2 { set { SetBar(1, (int)value); } }

        public double Progress3 { set { SetBar(2, (int)value); } }
    }
}
