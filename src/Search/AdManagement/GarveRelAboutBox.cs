/*
 * Builds a fixed-size dialog in code that cannot be resized. It shows three labels and one OK
 * button, takes every text from SR, and formats the version line from
 * Versions.DisplayVersionNumber and Versions.Build.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The "about" box: product name, the version shown to users and the build number, and the
    /// copyright line.
    /// </summary>
    public class GarveRelAboutBox : Form
    {
        public GarveRelAboutBox()
        {
            // Layout is suspended while the controls are built and added, and it is resumed at the
            // end without an immediate layout pass.
            this.SuspendLayout();
            this.Text = SR.Mi_AboutGarveRel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 160);

            Label lblProduct = new Label();
            lblProduct.AutoSize = true;
            lblProduct.Location = new Point(20, 20);
            // The product name uses the form's font family at 11 points in bold.
            lblProduct.Font = new Font(this.Font.FontFamily, 11F, FontStyle.Bold);
            lblProduct.Text = SR.AboutBox_ProductName;

            Label lblVersion = new Label();
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(20, 54);
            lblVersion.Text = SR.AboutBox_Version(Versions.DisplayVersionNumber, Versions.Build);

            Label lblCopyright = new Label();
            lblCopyright.AutoSize = true;
            lblCopyright.Location = new Point(20, 80);
            lblCopyright.Text = SR.AboutBox_Copyright;

            Button btnOK = new Button();
            btnOK.Size = new Size(80, 25);
            btnOK.Location = new Point(260, 122);
            btnOK.Text = SR.TrayDialog_OK;
            // DialogResult.OK lets the button close the dialog when it is shown modally, without a
            // click handler.
            btnOK.DialogResult = DialogResult.OK;

            this.Controls.AddRange(new Control[] { lblProduct, lblVersion, lblCopyright, btnOK });
            this.AcceptButton = btnOK;
            // The same button is both the accept and the cancel button, so Enter and Esc both
            // close the box with OK.
            this.CancelButton = btnOK;
            this.ResumeLayout(false);
        }
    }
}
