using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Shared.MessageManage;

namespace GarveRel.Shared
{
    /// <summary>
    /// Small modal dialog that shows a job's progress bar, its latest message and, when the job
    /// can be cancelled, a Cancel button. Every update may come from a worker thread and is
    /// marshalled onto the form's own thread.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label labelInfo;
        private ProgressBar progressBar;
        private Button buttonCancel;

        /// <summary>
        /// Raised (on the form's thread) when the user presses Cancel.
        /// </summary>
        public event Action Cancel;

        public ProgressForm()
            : this(SR.Progress_Info_Wait)
        {
        }

        public ProgressForm(string infoText)
        {
            InitializeComponent();
            this.labelInfo.Text = infoText;
        }

        /// <summary>
        /// Set by TaskRunner: the form signals it once it is shown, which lets the waiting job
        /// start.
        /// </summary>
        public AutoResetEvent AutoEvent { get; set; }

        public int Progress
        {
            get { return this.progressBar.Value; }
        }

        public void SetCancelButtonVisible(bool visible)
        {
            RunOnFormThread(() => this.buttonCancel.Visible = visible);
        }

        public void SetMaxProgress(int max)
        {
            RunOnFormThread(() =>
            {
                this.progressBar.Maximum = Math.Max(1, max);
                if (this.progressBar.Value > this.progressBar.Maximum)
                    this.progressBar.Value = this.progressBar.Maximum;
            });
        }

        /// <summary>
        /// Moves the bar to progress, kept within 0 and the maximum.
        /// </summary>
        public void RefreshProgress(object reporter, int progress)
        {
            RunOnFormThread(() =>
            {
                this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, progress));
            });
        }

        /// <summary>
        /// Shows message as the dialog's current text, followed by the exception's message when
        /// one is given.
        /// </summary>
        public void ReportWrite(object reporter, object target, MessageType type, string message, Exception exception)
        {
            string text = exception == null ? message : message + Environment.NewLine + exception.Message;
            RunOnFormThread(() => this.labelInfo.Text = text);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.AutoEvent != null)
            {
                this.AutoEvent.Set();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.buttonCancel.Enabled = false;
            Action handler = this.Cancel;
            if (handler != null)
            {
                handler();
            }
        }

        private void RunOnFormThread(Action action)
        {
            if (this.IsDisposed)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.progressBar = new ProgressBar();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.AutoEllipsis = true;
            this.labelInfo.Location = new Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(356, 36);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 52);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(356, 20);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(293, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = SR.Progress_Button_Cancel;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // ProgressForm
            // 
            this.ClientSize = new Size(380, 112);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SR.Progress_Info_Wait;
            this.ResumeLayout(false);
        }
    }
}
