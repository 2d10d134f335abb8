/*
 * Shows a borderless splash form while caller-supplied startup work runs, and keeps it up until a
 * timer or a click ends it. ShowDialog starts the timer, shows the form, then runs
 * DoInitialisationWork and a message-pumping wait loop as one task on the configured UI scheduler.
 * It blocks until that task completes. A shared CancellationTokenSource stops the loop from either
 * the timer tick or a picture click. QuitSplashScreen then queues DoInitialisationWorkFinished and
 * closes the form.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using BusinessLogic;

using Jalvalio.ControlLibrary;

// ReSharper disable LocalizableElement

namespace UserServiceSoftware.View
{
    public partial class SplashScreen : JalvalioForm
    {
        /// <summary>
        /// Timer interval in milliseconds.
        /// </summary>
        private const int SplashDuration = 3500;
        public event EventHandler DoInitialisationWork;
        public event EventHandler DoInitialisationWorkFinished;

        /// <summary>
        /// The only shared stop signal. Both the timer tick and the picture click cancel it, and
        /// the wait loop polls it.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;

        private readonly System.Windows.Forms.Timer _timerSplashScreen = new System.Windows.Forms.Timer();

        public SplashScreen(Image backgroundImage, string companyProduct, string productName, string version)
        {
            InitializeComponent();
            
            labelVersion.Text = "Version " + version;
            labelCompanyProduct.Text = companyProduct;
            labelProductName.Text = productName;
            pictureBox.Image = backgroundImage;

            cancellationTokenSource = new CancellationTokenSource();

            // Cancelling an already cancelled source does nothing, so later ticks before disposal
            // are harmless.
            this._timerSplashScreen.Tick += (x, y) => cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Hides Form.ShowDialog, so this version runs only when called through a SplashScreen
        /// reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            this._timerSplashScreen.Interval = SplashDuration;
            this._timerSplashScreen.Start();

            // Shown non-modally and painted at once so the splash is visible before the work
            // starts.
            this.Show();
            this.Refresh();
            Task.Factory.StartNew(() =>
            {
                if (DoInitialisationWork != null)
                {
                    this.DoInitialisationWork(this, null);
                }
                // Attached only after the work returns, so a click can end the remaining splash
                // time but not skip the work.
                pictureBox.Click += pictureBox_Click;

                // A Forms timer raises Tick only while messages are pumped, so
                // Application.DoEvents here is what lets the timer or a click end the loop.
                while (true)
                {
                    if (cancellationTokenSource.IsCancellationRequested)
                    {
                        break;
                    }
                    Thread.Sleep(10);
                    Refresh();
                    Application.DoEvents();
                }
            }, cancellationTokenSource.Token, TaskCreationOptions.None, SoftwareConfiguration.UiTaskScheduler).Wait();

            // Reached only after the task above has finished.
            QuitSplashScreen();
            return this.DialogResult;
        }

        private void QuitSplashScreen()
        {
            // Disposing the timer stops further ticks.
            this._timerSplashScreen.Dispose();

            // Queued on the UI scheduler without waiting, so the handler can run after the form
            // has closed.
            Task.Factory.StartNew(() =>
            {
                if (DoInitialisationWorkFinished != null)
                {
                    this.DoInitialisationWorkFinished(this, null);
                }
            }, CancellationToken.None, TaskCreationOptions.None, SoftwareConfiguration.UiTaskScheduler);
            Close();
            // Set after Close; ShowDialog returns this value.
            DialogResult = DialogResult.OK;
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
            cancellationTokenSource.Cancel();
        }
    }
}
