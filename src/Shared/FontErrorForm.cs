/*
 * A fixed dialog that lists font names given by the caller under a fixed message, with an OK
 * button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Shared
{
    /// <summary>
    /// Tells the user which fonts the editor needs are missing or damaged on this machine.
    /// </summary>
    public class FontErrorForm : Form
    {
        private Label labelMessage;
        private ListBox listFonts;
        private Button buttonOk;

        public FontErrorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the list first, so calling this twice shows only the second list, in the order
        /// given. A null list throws at the foreach.
        /// </summary>
        public void SetFontNameList(List<string> fontNames)
        {
            this.listFonts.Items.Clear();
            foreach (string name in fontNames)
            {
                this.listFonts.Items.Add(name);
            }
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.listFonts = new ListBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(336, 36);
            this.labelMessage.Text = SR.FontError_Message;
            // 
            // listFonts
            // 
            this.listFonts.Location = new Point(12, 52);
            this.listFonts.Name = "listFonts";
            this.listFonts.Size = new Size(336, 82);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(273, 142);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "OK";
            // 
            // FontErrorForm
            // 
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(360, 177);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.listFonts);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FontErrorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SR.FontError_Title;
            this.ResumeLayout(false);
        }
    }
}
