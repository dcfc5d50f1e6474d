using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// The small modal window shown while keywords are saved or grouped: a title, a message and a
    /// running progress bar. CloseCancel takes the Cancel button away for work that cannot be
    /// stopped; OnCustomVisibleChanged is called once the window has become visible, so a worker
    /// knows it may close it.
    /// </summary>
    public class KRProgressBar : Form
    {
        private readonly Label labelMessage;
        private readonly ProgressBar progressBar;
        private readonly Button buttonCancel;

        /// <summary>
        /// Called when the window has been shown.
        /// </summary>
        public Action OnCustomVisibleChanged;

        public KRProgressBar(string title, string message)
        {
            labelMessage = new Label();
            progressBar = new ProgressBar();
            buttonCancel = new Button();
            SuspendLayout();
            labelMessage.AutoSize = false;
            labelMessage.Location = new Point(14, 12);
            labelMessage.Size = new Size(320, 20);
            labelMessage.Text = message ?? string.Empty;
            progressBar.Location = new Point(14, 38);
            progressBar.Size = new Size(320, 16);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 30;
            buttonCancel.Location = new Point(259, 64);
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(labelMessage);
            Controls.Add(progressBar);
            Controls.Add(buttonCancel);
            CancelButton = buttonCancel;
            ClientSize = new Size(348, 98);
            Text = title ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// Removes the Cancel button: the work shown cannot be stopped.
        /// </summary>
        public void CloseCancel()
        {
            buttonCancel.Visible = false;
            CancelButton = null;
            ClientSize = new Size(ClientSize.Width, 68);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && OnCustomVisibleChanged != null)
            {
                OnCustomVisibleChanged();
            }
        }
    }
}
