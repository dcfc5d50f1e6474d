/*
 * Collects a user's problem report and uploads it. The constructor takes a picture of the primary
 * screen before any control exists, and the screenshot check box is checked and enabled only when
 * that picture was taken. Send stays disabled until the text is not blank. When Send is clicked,
 * FeedbackDialog builds the package at a timestamped path in the temp folder, the package is
 * uploaded, and on success the files are deleted and the form closes with OK. On failure the files
 * stay where they are and the user is shown the package path. The form owns the screenshot and
 * disposes it with itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarveRel.LocationManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Asks the user to describe a problem, then builds the feedback package (FeedbackDialog:
    /// text, screenshot of the screen as it was when the form opened, account database) and sends
    /// it to the trace server (TraceUtils.TraceFeedback).
    /// </summary>
    public class FeedbackForm : SageForm
    {
        private Label labelPrompt;
        private TextBox textFeedback;
        private CheckBox checkScreenshot;
        private Button buttonSend;
        private Button buttonCancel;
        private Image screenshot;

        public FeedbackForm()
        {
            // Taken before the form shows, so the picture holds the editor, not this form.
            this.screenshot = CaptureScreen();
            // InitializeComponent reads this.screenshot to set the check box, so the capture has
            // to happen before it.
            this.InitializeComponent();
        }

        /// <summary>
        /// Send is enabled only while the trimmed text is not empty, so text of only spaces or line
        /// breaks keeps it disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPrompt = new Label();
            this.textFeedback = new TextBox();
            this.checkScreenshot = new CheckBox();
            this.buttonSend = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new Point(12, 12);
            this.labelPrompt.Text = SR.Feedback_Form_Prompt;

            this.textFeedback.Location = new Point(12, 34);
            this.textFeedback.Size = new Size(436, 180);
            this.textFeedback.Multiline = true;
            this.textFeedback.ScrollBars = ScrollBars.Vertical;
            this.textFeedback.MaxLength = 2000;
            this.textFeedback.TextChanged += (sender, e) => this.buttonSend.Enabled = this.textFeedback.Text.Trim().Length > 0;

            this.checkScreenshot.AutoSize = true;
            this.checkScreenshot.Location = new Point(12, 224);
            this.checkScreenshot.Text = SR.Feedback_Form_IncludeScreenshot;
            this.checkScreenshot.Checked = this.screenshot != null;
            this.checkScreenshot.Enabled = this.screenshot != null;

            this.buttonSend.Location = new Point(292, 254);
            this.buttonSend.Size = new Size(75, 23);
            this.buttonSend.Text = SR.Feedback_Form_Send;
            this.buttonSend.Enabled = false;
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);

            this.buttonCancel.Location = new Point(373, 254);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = SR.Feedback_Form_Cancel;
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(460, 289);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.textFeedback);
            this.Controls.Add(this.checkScreenshot);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonSend;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SR.Feedback_Form_Title;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // CreateDirectory makes the temp folder when it is missing and does nothing when it
            // already exists.
            Directory.CreateDirectory(LocationInstance.PathTemp);
            // The base name has no extension and seconds precision, so two sends within the same
            // second use the same path.
            string outputZipFileName = Path.Combine(LocationInstance.PathTemp, "Feedback_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            // Clearing the check box passes null, so the package is built without a picture.
            Image image = this.checkScreenshot.Checked ? this.screenshot : null;

            using (FeedbackDialog dialog = new FeedbackDialog(image, this.textFeedback.Text.Trim(), outputZipFileName))
            {
                // ShowDialog is modal, so the upload below starts only after the dialog has
                // closed.
                dialog.ShowDialog(this);
            }

            // The package is outputZipFileName + ".zip"; a database too large for it goes in a
            // second archive written to outputZipFileName.
            string packageFile = outputZipFileName + ".zip";
            bool isSuccess = TraceUtils.GetInstance().TraceFeedback(packageFile);
            // The second archive is uploaded only when the first upload succeeded, so isSuccess is
            // true only if every existing archive went up.
            if (isSuccess && File.Exists(outputZipFileName))
            {
                isSuccess = TraceUtils.GetInstance().TraceFeedback(outputZipFileName);
            }

            if (isSuccess)
            {
                // Files are deleted only after a successful upload; after a failure the zip stays
                // at the path the error message shows.
                DeleteQuietly(packageFile);
                DeleteQuietly(outputZipFileName);
                SageMessageBox.Show(SR.Feedback_Submit_Success, SR.Feedback_Form_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                SageMessageBox.Show(SR.Feedback_Submit_Failed(packageFile), SR.Feedback_Form_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only I/O and access errors are caught and logged, so a file that cannot be deleted does
        /// not stop the success message; any other exception propagates.
        /// </summary>
        private static void DeleteQuietly(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (IOException ex)
            {
                LogUtil.Error("Feedback", ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogUtil.Error("Feedback", ex);
            }
        }

        /// <summary>
        /// Picture of the primary screen; null where the screen cannot be read.
        /// </summary>
        private static Image CaptureScreen()
        {
            try
            {
                Rectangle bounds = Screen.PrimaryScreen.Bounds;
                // The bitmap is the size of the primary screen alone, so other monitors are not
                // part of the picture.
                Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                return bitmap;
            }
            catch (Exception ex)
            {
                LogUtil.Error("Feedback", ex);
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The screenshot belongs to this form and is released here; setting it to null keeps a
            // second Dispose call from touching it again.
            if (disposing && this.screenshot != null)
            {
                this.screenshot.Dispose();
                this.screenshot = null;
            }
            base.Dispose(disposing);
        }
    }
}
