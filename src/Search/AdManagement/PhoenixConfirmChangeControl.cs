using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design.Performance;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The bar shown above the editor while the current account holds changes from the server
    /// that the user has not reviewed yet. Its links filter the objects of the last download
    /// (new, downloaded, changed here since: Filter) and its confirm link marks the changes as
    /// reviewed (ConfirmChanged).
    /// </summary>
    public class PhoenixConfirmChangeControl : UserControl
    {
        private static PhoenixConfirmChangeControl instance;

        private readonly FlowLayoutPanel layout;

        public static PhoenixConfirmChangeControl Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new PhoenixConfirmChangeControl();
                }
                return instance;
            }
        }

        private PhoenixConfirmChangeControl()
        {
            this.SuspendLayout();
            this.Height = 28;

            this.layout = new FlowLayoutPanel();
            this.layout.Dock = DockStyle.Fill;
            this.layout.WrapContents = false;
            this.layout.Padding = new Padding(6, 6, 6, 0);
            this.layout.BackColor = Color.Transparent;

            Label lblMessage = new Label();
            lblMessage.AutoSize = true;
            lblMessage.Text = SR.ConfirmChange_Message;
            this.layout.Controls.Add(lblMessage);
            this.layout.Controls.Add(this.CreateFilterLink(SR.ConfirmChange_ShowNew, DownloadRecentType.New));
            this.layout.Controls.Add(this.CreateFilterLink(SR.ConfirmChange_ShowDownloaded, DownloadRecentType.Success));
            this.layout.Controls.Add(this.CreateFilterLink(SR.ConfirmChange_ShowModified, DownloadRecentType.Modified));

            LinkLabel lnkConfirm = new LinkLabel();
            lnkConfirm.AutoSize = true;
            lnkConfirm.Text = SR.ConfirmChange_Confirm;
            lnkConfirm.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkConfirm_LinkClicked);
            this.layout.Controls.Add(lnkConfirm);

            this.Controls.Add(this.layout);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The user has reviewed the server's changes.
        /// </summary>
        public event EventHandler ConfirmChanged;

        /// <summary>
        /// Show only the objects of the last download of the given kind.
        /// </summary>
        public event Action<DownloadRecentType> Filter;

        private LinkLabel CreateFilterLink(string text, DownloadRecentType type)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Text = text;
            link.LinkClicked += (sender, e) =>
            {
                if (this.Filter != null)
                {
                    this.Filter(type);
                }
            };
            return link;
        }

        /// <summary>
        /// Turns the bar to the warning colour, to point the user at the changes still to review
        /// (an upload waits for them). The editor panel sets the bar's usual colour again each
        /// time the bar is shown.
        /// </summary>
        public static void SetColor_Warning()
        {
            Instance.BackColor = Color.FromArgb(255, 199, 206);
        }

        private void lnkConfirm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.ConfirmChanged != null)
            {
                this.ConfirmChanged(this, EventArgs.Empty);
            }
        }
    }
}
