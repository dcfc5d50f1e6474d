/*
 * Dialog that lists the campaigns of one account as tree roots, with their ad groups as child
 * nodes. The constructor finds the account by walking up from the ad group it is given. If it
 * finds none, it uses the manager's current account. FillTree then builds the tree and preselects
 * the node whose ID matches the given ad group. SelectedAdGroup treats any second-level node as
 * the answer, and the AfterSelect handler keeps OK enabled only while such a node is selected.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Picks the ad group keywords go to, on a tree of the account's campaigns and their ad
    /// groups. The account is that of the ad group handed in, or the current account when none is
    /// handed in; that ad group starts selected. OK is possible only on an ad group, which
    /// SelectedAdGroup then gives back.
    /// </summary>
    public class AdGroupSelectorDialog : SageForm
    {
        private Label lblTip;
        private TreeView tvAdGroups;
        private SageButton btnOK;
        private SageButton btnCancel;

        public AdGroupSelectorDialog(SEMObjectBase currentAdGroup)
        {
            InitializeComponent();

            // Climbs the Parent chain until it reaches an SEMAccountBase. A null ad group, or one
            // with no account above it, leaves account null.
            SEMObjectBase account = currentAdGroup;
            while (account != null && !(account is SEMAccountBase))
            {
                account = account.Parent;
            }
            if (account == null)
            {
                account = SEMObjectManagementManager.Manager.CurrentAccount;
            }

            this.FillTree(account, currentAdGroup);
            // OK starts enabled only when FillTree found and selected the ad group that was handed
            // in.
            this.btnOK.Enabled = this.SelectedAdGroup != null;
        }

        /// <summary>The ad group chosen; null while a campaign or nothing is selected.</summary>
        public SEMObjectBase SelectedAdGroup
        {
            get
            {
                TreeNode node = this.tvAdGroups.SelectedNode;
                // Only campaign nodes are roots, so any node with a parent is an ad group node.
                return node != null && node.Parent != null ? node.Tag as SEMObjectBase : null;
            }
        }

        /// <summary>
        /// Builds a two-level tree: one root per campaign child of the account, each holding its ad
        /// groups. A null account leaves the tree empty.
        /// </summary>
        private void FillTree(SEMObjectBase account, SEMObjectBase currentAdGroup)
        {
            this.tvAdGroups.BeginUpdate();
            this.tvAdGroups.Nodes.Clear();
            if (account != null)
            {
                foreach (SEMCampaignBase campaign in account.Children.OfType<SEMCampaignBase>())
                {
                    TreeNode campaignNode = new TreeNode(campaign.Name) { Tag = campaign };
                    foreach (SEMAdGroupBase adGroup in campaign.Children.OfType<SEMAdGroupBase>())
                    {
                        TreeNode adGroupNode = new TreeNode(adGroup.Name) { Tag = adGroup };
                        campaignNode.Nodes.Add(adGroupNode);
                        // Matches by ID rather than by reference, so another instance of the same
                        // ad group is still found. If several ad groups match, the last one
                        // becomes selected.
                        if (currentAdGroup != null && adGroup.ID == currentAdGroup.ID)
                        {
                            this.tvAdGroups.SelectedNode = adGroupNode;
                        }
                    }
                    this.tvAdGroups.Nodes.Add(campaignNode);
                }
            }
            this.tvAdGroups.EndUpdate();

            // Expands the campaign and scrolls the tree so that the preselected ad group is in
            // view.
            if (this.tvAdGroups.SelectedNode != null)
            {
                this.tvAdGroups.SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Double-clicking an ad group accepts the dialog, just as OK does. Double-clicking a
        /// campaign does not close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.tvAdGroups = new TreeView();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            this.SuspendLayout();

            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Text = "选择推广单元：";

            this.tvAdGroups.HideSelection = false;
            this.tvAdGroups.Location = new Point(12, 32);
            this.tvAdGroups.Size = new Size(316, 300);
            this.tvAdGroups.AfterSelect += (s, e) => this.btnOK.Enabled = this.SelectedAdGroup != null;
            this.tvAdGroups.NodeMouseDoubleClick += (s, e) =>
            {
                if (this.SelectedAdGroup != null)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            };

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(172, 344);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(253, 344);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(340, 381);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.tvAdGroups);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择推广单元";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
