using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Startup
{
    /// <summary>
    /// The loading screen. It runs on its own UI thread (LoadingTool), so every setter may be
    /// called from the main thread: each one moves itself onto the form's thread. The progress bar
    /// glides to each target value over the time given with it.
    /// </summary>
    public class LoadingUiForm : Form
    {
        private const int TimerInterval = 50;

        private readonly Label lblInfo;
        private readonly Label lblDescription;
        private readonly ProgressBar progressBar;
        private readonly Timer progressTimer;
        private double currentValue;
        private int targetValue;
        private double step;

        public LoadingUiForm()
        {
            this.SuspendLayout();
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 120);

            this.lblDescription = new Label();
            this.lblDescription.AutoSize = false;
            this.lblDescription.Location = new Point(20, 20);
            this.lblDescription.Size = new Size(380, 36);
            this.lblDescription.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold);

            this.lblInfo = new Label();
            this.lblInfo.AutoSize = false;
            this.lblInfo.Location = new Point(20, 62);
            this.lblInfo.Size = new Size(380, 18);

            this.progressBar = new ProgressBar();
            this.progressBar.Location = new Point(20, 86);
            this.progressBar.Size = new Size(380, 14);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            this.progressBar.Style = ProgressBarStyle.Continuous;

            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.progressBar);

            this.progressTimer = new Timer();
            this.progressTimer.Interval = TimerInterval;
            this.progressTimer.Tick += new EventHandler(this.ProgressTimer_Tick);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The line under the description telling what is being done.
        /// </summary>
        public void SetLoadingInfoText(string text)
        {
            this.RunOnFormThread(() => this.lblInfo.Text = text);
        }

        /// <summary>
        /// The description, put together from its three pieces (the middle one names the
        /// platform being loaded).
        /// </summary>
        public void SetLoadingDescription(string pre, string name, string after)
        {
            this.RunOnFormThread(() => this.lblDescription.Text = pre + name + after);
        }

        /// <summary>
        /// Moves the progress bar to target (0 to 100) over the given number of seconds; a target
        /// below the current value is reached at once.
        /// </summary>
        public void SetTargetProgressValue(int target, double seconds)
        {
            this.RunOnFormThread(() =>
            {
                this.targetValue = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, target));
                double ticks = Math.Max(1.0, seconds * 1000 / TimerInterval);
                if (this.targetValue <= this.currentValue)
                {
                    this.currentValue = this.targetValue;
                    this.progressBar.Value = this.targetValue;
                    this.progressTimer.Stop();
                    return;
                }
                this.step = (this.targetValue - this.currentValue) / ticks;
                this.progressTimer.Start();
            });
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            this.currentValue = Math.Min(this.targetValue, this.currentValue + this.step);
            this.progressBar.Value = (int)this.currentValue;
            if (this.currentValue >= this.targetValue)
            {
                this.progressTimer.Stop();
            }
        }

        private void RunOnFormThread(Action action)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.progressTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
