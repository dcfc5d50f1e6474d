/*
 * Shows a small fixed dialog for a long job: a message line, a detail line, a progress bar and a
 * Cancel button. The job drives it through SetProgress and SetMessage, which set controls directly
 * and so must run on the form's thread. The user can act only through Cancel, which raises
 * CancelRequested once and leaves closing the dialog to the job.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.SEMObjectManagement.KT.Monitor
{
    /// <summary>
    /// The dialog of Monitor: a message, a detail line, a progress bar and a cancel button.
    /// </summary>
    internal sealed class MonitorForm : Form
    {
        private readonly Label messageLabel;
        private readonly Label detailLabel;
        private readonly ProgressBar progressBar;
        private readonly Button cancelButton;

        public MonitorForm(string title, string message)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 120);

            messageLabel = new Label { Text = message, Location = new Point(12, 12), Size = new Size(336, 20) };
            detailLabel = new Label { Location = new Point(12, 34), Size = new Size(336, 20) };
            progressBar = new ProgressBar { Location = new Point(12, 58), Size = new Size(336, 18), Minimum = 0, Maximum = 100 };
            cancelButton = new Button { Text = "Cancel", Location = new Point(273, 86), Size = new Size(75, 23) };
            cancelButton.Click += (sender, e) =>
            {
                // Disabled before the event is raised, so more clicks while the job winds down
                // raise CancelRequested no second time.
                cancelButton.Enabled = false;
                // Copied to a local so that a handler removed between the null check and the call
                // cannot lead to a null call.
                Action handler = CancelRequested;
                if (handler != null)
                {
                    handler();
                }
            };

            Controls.AddRange(new Control[] { messageLabel, detailLabel, progressBar, cancelButton });
        }

        /// <summary>
        /// The user asked to cancel; the job ends the dialog through Monitor.Stop.
        /// </summary>
        public event Action CancelRequested;

        public void SetProgress(int progress, int maximum)
        {
            if (maximum <= 0)
            {
                // The total is unknown: the bar only shows that work goes on.
                progressBar.Style = ProgressBarStyle.Marquee;
                return;
            }
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Maximum = maximum;
            // Clamped into 0..maximum because ProgressBar rejects a Value outside its range: with
            // maximum 200, progress 250 shows 200 and -3 shows 0.
            progressBar.Value = Math.Max(0, Math.Min(maximum, progress));
        }

        public void SetMessage(string message, string detail)
        {
            // A null message keeps the current text, while a null detail empties the detail line.
            if (message != null)
            {
                messageLabel.Text = message;
            }
            detailLabel.Text = detail ?? string.Empty;
        }
    }
}
