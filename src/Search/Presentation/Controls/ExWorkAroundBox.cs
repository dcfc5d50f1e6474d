using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Dialog shown after an unexpected error: the suggested workaround between a leading and a
    /// closing text, with a Yes button (send feedback) and a No button. Returns Yes or No.
    /// </summary>
    public class ExWorkAroundBox : Form
    {
        private Label labelPre;
        private TextBox textMessage;
        private Label labelPost;
        private Button buttonYes;
        private Button buttonNo;

        private ExWorkAroundBox(string title, string message, string preMessage, string postMessage, string okText, string cancelText)
        {
            InitializeComponent();
            this.Text = title;
            this.labelPre.Text = preMessage;
            this.textMessage.Text = message;
            this.labelPost.Text = postMessage;
            this.buttonYes.Text = okText;
            this.buttonNo.Text = cancelText;
        }

        public static DialogResult Show(string title, string message, string preMessage, string postMessage, string okText, string cancelText)
        {
            using (ExWorkAroundBox box = new ExWorkAroundBox(title, message, preMessage, postMessage, okText, cancelText))
            {
                return box.ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            this.labelPre = new Label();
            this.textMessage = new TextBox();
            this.labelPost = new Label();
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            this.SuspendLayout();
            // 
            // labelPre
            // 
            this.labelPre.Location = new Point(12, 12);
            this.labelPre.Name = "labelPre";
            this.labelPre.Size = new Size(396, 20);
            // 
            // textMessage
            // 
            this.textMessage.Location = new Point(12, 36);
            this.textMessage.Multiline = true;
            this.textMessage.Name = "textMessage";
            this.textMessage.ReadOnly = true;
            this.textMessage.ScrollBars = ScrollBars.Vertical;
            this.textMessage.Size = new Size(396, 100);
            // 
            // labelPost
            // 
            this.labelPost.Location = new Point(12, 142);
            this.labelPost.Name = "labelPost";
            this.labelPost.Size = new Size(396, 20);
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = DialogResult.Yes;
            this.buttonYes.Location = new Point(226, 170);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(88, 23);
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = DialogResult.No;
            this.buttonNo.Location = new Point(320, 170);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(88, 23);
            // 
            // ExWorkAroundBox
            // 
            this.AcceptButton = this.buttonYes;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new Size(420, 205);
            this.Controls.Add(this.labelPre);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.labelPost);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExWorkAroundBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
