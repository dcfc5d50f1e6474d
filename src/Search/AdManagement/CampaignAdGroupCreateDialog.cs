using System;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.CreateObjectsControl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Creates a campaign in the current account and an ad group in it in one step: the campaign
    /// and ad group inputs stand one above the other; OK checks both, adds them to the store and
    /// closes with DialogResult.Yes, leaving the new ad group in AdGroup. An input that does not
    /// make a valid object is reported and the dialog stays open.
    /// </summary>
    public class CampaignAdGroupCreateDialog : Form
    {
        private readonly CreatePhoenixCampaign campaignControl = new CreatePhoenixCampaign();
        private readonly CreatePhoenixAdGroup adGroupControl = new CreatePhoenixAdGroup();

        /// <summary>
        /// The ad group created, once the dialog closed with Yes.
        /// </summary>
        public SEMObjectBase AdGroup { get; private set; }

        public CampaignAdGroupCreateDialog()
        {
            Text = "New campaign and ad group";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            ok.Click += OnOk;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 1, AutoSize = true, Dock = DockStyle.Fill };
            layout.Controls.Add(campaignControl);
            layout.Controls.Add(adGroupControl);
            layout.Controls.Add(buttons);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OnOk(object sender, EventArgs e)
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            string message;
            SEMObjectBase campaign;
            SEMObjectBase adGroup;
            if (!campaignControl.TryCreateSEMObject(account, out message, out campaign)
                || !adGroupControl.TryCreateSEMObject(campaign, out message, out adGroup))
            {
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SEMObjectManagementManager.Manager.CreateObject(account, campaign);
            SEMObjectManagementManager.Manager.CreateObject(campaign, adGroup);
            AdGroup = adGroup;
            DialogResult = DialogResult.Yes;
        }
    }
}
