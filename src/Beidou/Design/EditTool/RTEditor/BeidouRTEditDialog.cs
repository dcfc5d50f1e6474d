/*
 * Lets the user tick, on a checkbox tree of search campaigns and their units, the ones an ad
 * group's retargeting relations point at, and set a number of days. The constructor fills the tree
 * from BeidouVTRTManager, downloading first when the manager says so. It then ticks the nodes
 * named by the active ad group's live relations, and only after that hooks the check handler. From
 * then on, ticking a campaign ticks or clears all its units, and changing a unit recomputes its
 * campaign. On OK the ticks are read back into relations, and the dialog closes only if at least
 * one is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool.RTEditor
{
    /// <summary>
    /// Chooses the search campaigns and units whose clickers an ad group targets (search
    /// retargeting), on the tree of the account's campaigns and units (BeidouVTRTManager's cache,
    /// downloaded when stale), and how many days a click counts. It opens with the relations of
    /// the active ad group. GetSelectedRTRelatioins gives one relation per ticked campaign (all
    /// its units) or per ticked unit of a campaign not ticked whole; GetAliveDays the days.
    /// </summary>
    public class BeidouRTEditDialog : SageForm
    {
        /// <summary>
        /// Used when the ad group has no AliveDays and as the designer's start value; it equals
        /// nudAliveDays.Maximum, so the default is the longest span allowed.
        /// </summary>
        private const int DefaultAliveDays = 30;

        private Label lblTip;
        private TreeView tvCamps;
        private Label lblAliveDays;
        private NumericUpDown nudAliveDays;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set while tvCamps_AfterCheck changes other nodes, so their own AfterCheck events return
        /// at once instead of cascading back.
        /// </summary>
        private bool checking;

        public BeidouRTEditDialog(SEMAccountBase account, SEMObjectBase user, SelectedObject selectedObject)
        {
            InitializeComponent();
            BeidouFCBase[] camps;
            // When the manager reports its cache fresh, camps is what it hands back and no request
            // is made; otherwise the list is fetched online and replaces it.
            if (BeidouVTRTManager.Manager.NeedDownloadFCCamps(account, out camps))
            {
                string errorMessage;
                camps = BeidouVTRTManager.Manager.GetOnlineFCCamps(account, user, out errorMessage);
                // A failed download with a message shows that message in place of the tip; with no
                // message the tip stays, and only the disabled OK button shows the failure.
                if (camps == null && !string.IsNullOrEmpty(errorMessage))
                {
                    this.lblTip.Text = errorMessage;
                }
            }
            if (camps != null)
            {
                // Null campaigns are skipped; each node's Tag holds its BeidouFCBase, which Tick
                // and GetSelectedRTRelatioins cast back to read ID and Name.
                foreach (BeidouFCBase camp in camps.Where(x => x != null))
                {
                    TreeNode node = new TreeNode(camp.Name) { Tag = camp };
                    foreach (BeidouFCBase unit in camp.Children)
                    {
                        node.Nodes.Add(new TreeNode(unit.Name) { Tag = unit });
                    }
                    this.tvCamps.Nodes.Add(node);
                }
            }
            // With no campaign list the OK button stays disabled, so the caller never gets OK over
            // an empty tree.
            this.btnOK.Enabled = camps != null;

            // Without a selection, or when the active object is not a BeidouAdGroup, the tree
            // opens unticked and the days keep their default.
            BeidouAdGroup group = selectedObject == null ? null : selectedObject.ActiveObject as BeidouAdGroup;
            if (group != null)
            {
                // Relations marked Deleted locally are skipped, so a removed target does not come
                // back ticked.
                Tick(group.AdGroupRT.OfType<BeidouRTRelation>().Where(x => x.LocalStatus != SEMObjectStatus.Deleted));
                int aliveDays = group.AliveDays.HasValue ? group.AliveDays.Value : DefaultAliveDays;
                // NumericUpDown throws when Value is set outside Minimum..Maximum, so the stored
                // days are first clamped to 1..30; 45 becomes 30 and 0 becomes 1.
                this.nudAliveDays.Value = Math.Max(this.nudAliveDays.Minimum, Math.Min(this.nudAliveDays.Maximum, aliveDays));
            }
            // Because the handler is hooked only after Tick, restored ticks do not propagate: a
            // campaign whose units all came back as unit relations stays unticked and is read back
            // as those same unit relations.
            this.tvCamps.AfterCheck += new TreeViewEventHandler(this.tvCamps_AfterCheck);
        }

        /// <summary>
        /// The relations chosen.
        /// </summary>
        public List<BeidouRTRelation> GetSelectedRTRelatioins()
        {
            List<BeidouRTRelation> result = new List<BeidouRTRelation>();
            // Example: campaign A ticked with units a1 and a2 gives one Plan relation for A;
            // campaign B with only b1 of b1 and b2 ticked gives one Unit relation for b1, carrying
            // both IDs.
            foreach (TreeNode campNode in this.tvCamps.Nodes)
            {
                BeidouFCBase camp = (BeidouFCBase)campNode.Tag;
                if (campNode.Checked)
                {
                    BeidouRTRelation relation = new BeidouRTRelation();
                    relation.RelationType = (int)RTRelationType.Plan;
                    relation.FcPlanID = camp.ID;
                    relation.FcPlanName = camp.Name;
                    relation.Name = camp.Name;
                    result.Add(relation);
                    // Skips the units so that a whole campaign is not also returned unit by unit.
                    continue;
                }
                foreach (TreeNode unitNode in campNode.Nodes)
                {
                    if (!unitNode.Checked)
                    {
                        continue;
                    }
                    BeidouFCBase unit = (BeidouFCBase)unitNode.Tag;
                    BeidouRTRelation relation = new BeidouRTRelation();
                    relation.RelationType = (int)RTRelationType.Unit;
                    relation.FcPlanID = camp.ID;
                    relation.FcPlanName = camp.Name;
                    relation.FcUnitID = unit.ID;
                    relation.FcUnitName = unit.Name;
                    relation.Name = unit.Name;
                    result.Add(relation);
                }
            }
            return result;
        }

        /// <summary>
        /// The days a click counts.
        /// </summary>
        public int? GetAliveDays()
        {
            return (int)this.nudAliveDays.Value;
        }

        /// <summary>
        /// Matches relations to campaign nodes by FcPlanID. A relation without FcUnitID ticks the
        /// campaign and all its units; one with it ticks only the unit of that ID. Relations naming
        /// nodes not in the tree tick nothing.
        /// </summary>
        private void Tick(IEnumerable<BeidouRTRelation> relations)
        {
            foreach (BeidouRTRelation relation in relations)
            {
                foreach (TreeNode campNode in this.tvCamps.Nodes)
                {
                    if (((BeidouFCBase)campNode.Tag).ID != relation.FcPlanID)
                    {
                        continue;
                    }
                    if (!relation.FcUnitID.HasValue)
                    {
                        campNode.Checked = true;
                        foreach (TreeNode unitNode in campNode.Nodes)
                        {
                            unitNode.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (TreeNode unitNode in campNode.Nodes)
                        {
                            if (((BeidouFCBase)unitNode.Tag).ID == relation.FcUnitID.Value)
                            {
                                unitNode.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Without the checking guard, clearing one unit would clear its campaign, and that event
        /// would then clear every other unit.
        /// </summary>
        private void tvCamps_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.checking)
            {
                return;
            }
            this.checking = true;
            if (e.Node.Parent == null)
            {
                foreach (TreeNode unitNode in e.Node.Nodes)
                {
                    unitNode.Checked = e.Node.Checked;
                }
            }
            else
            {
                // A campaign counts as ticked whole only while all its units are.
                e.Node.Parent.Checked = e.Node.Parent.Nodes.Cast<TreeNode>().All(n => n.Checked);
            }
            this.checking = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Builds the whole list just to count it; with nothing ticked a warning is shown and
            // the dialog stays open.
            if (GetSelectedRTRelatioins().Count == 0)
            {
                SageMessageBox.Show(this, "请至少选择一个推广计划或推广单元。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // OK has no DialogResult of its own, so this is the only path that returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// nudAliveDays is limited to 1..30, which bounds GetAliveDays and the constructor's clamp;
        /// btnCancel is the CancelButton, so Esc closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.tvCamps = new TreeView();
            this.lblAliveDays = new Label();
            this.nudAliveDays = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudAliveDays)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "请选择点击过的搜索推广计划或单元：";
            // 
            // tvCamps
            // 
            this.tvCamps.CheckBoxes = true;
            this.tvCamps.Location = new Point(12, 32);
            this.tvCamps.Name = "tvCamps";
            this.tvCamps.Size = new Size(336, 260);
            this.tvCamps.TabIndex = 0;
            // 
            // lblAliveDays
            // 
            this.lblAliveDays.AutoSize = true;
            this.lblAliveDays.Location = new Point(12, 306);
            this.lblAliveDays.Name = "lblAliveDays";
            this.lblAliveDays.Text = "有效天数：";
            // 
            // nudAliveDays
            // 
            this.nudAliveDays.Location = new Point(90, 303);
            this.nudAliveDays.Maximum = 30;
            this.nudAliveDays.Minimum = 1;
            this.nudAliveDays.Name = "nudAliveDays";
            this.nudAliveDays.Size = new Size(60, 20);
            this.nudAliveDays.TabIndex = 1;
            this.nudAliveDays.Value = DefaultAliveDays;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(192, 336);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(273, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // BeidouRTEditDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 373);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.tvCamps);
            this.Controls.Add(this.lblAliveDays);
            this.Controls.Add(this.nudAliveDays);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouRTEditDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "点击过搜索推广";
            ((System.ComponentModel.ISupportInitialize)(this.nudAliveDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
