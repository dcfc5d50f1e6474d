/*
 * Shows a dialog for picking the second-level interests under one parent interest of an ad group,
 * then reports which interest objects to add and which to delete. When the form loads, it reads
 * the ad group's included or excluded interest lists, depending on interestType. It collects the
 * IDs already chosen under the parent into groupIds and the IDs in the opposite list into exIds.
 * It then fills the tree with the catalog's sub-interests of that parent. Nodes whose IDs are in
 * exIds are grayed and cannot change check state. After the dialog closes, GetResult compares the
 * checked nodes against groupIds and subInterests, both of which are set only by the load handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;
using System.Security.Cryptography;
using GarveRel.Beidou;
using System.Resources;
using GarveRel.Beidou.Interest;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor {
    /// <summary>
    /// Wraps an SEMObjectBase for list display; ToString returns Text, which is the object's Name
    /// copied at construction, so later renames are not reflected.
    /// </summary>
    public class ItemObject {
        [DefaultValue((string)null)]
        public SEMObjectBase Value { get; private set; }
        public String Text = "";

        public ItemObject(SEMObjectBase sembase) {
            Text = sembase.Name;
            Value = sembase;
        }

        public override string ToString() {
            return Text;
        }
    }

    public class AddBeidouSubInterestDlg : SageForm {
        SEMObjectBase parentInterest;
        List<BeidouStaticInterest> subStaticInterests;
        List<SEMObjectBase> subInterests;
        List<long> groupIds;
        /// <summary>
        /// Starts empty rather than null, so the check handlers still work when the load handler
        /// returns early for a null parent.
        /// </summary>
        List<long> exIds = new List<long>();
        SEMObjectType interestType;
        /// <summary>
        /// Set only by GetResult; true when that call produced any additions or deletions.
        /// </summary>
        bool hasParentUpdate;

        private IContainer components;
        private Label lblParentInterest;
        private Label lblTips;
        private ThreeStateTreeView tvSubIntrsts;
        private Label lblAll;
        private Label lblReverse;
        private Label lblAllNot;
        private SageButton btnCancel;
        private SageButton btnOk;

        public AddBeidouSubInterestDlg() {
            InitializeComponent();
        }

        public AddBeidouSubInterestDlg(SEMObjectBase pa, SEMObjectType type) {
            InitializeComponent();
            this.parentInterest = pa;
            interestType = type;

            // Only this constructor wires the tree handlers; the parameterless one leaves checking
            // unrestricted.
            this.tvSubIntrsts.BeforeCheck += tvSubIntrsts_BeforeCheck;
            this.tvSubIntrsts.OnTreeNodeCheckedChange = OnTreeNodeCheckedChange;
        }

        /// <summary>
        /// Cancels both checking and unchecking for interests already in the opposite list. Setting
        /// Checked from code also raises BeforeCheck, so the bulk-select labels cannot change these
        /// nodes either.
        /// </summary>
        void tvSubIntrsts_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            if (exIds.Contains((e.Node.Tag as BeidouStaticInterest).ID)) {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// For nodes in exIds, the state image is reset to index 1 whenever the tree reports a
        /// check change.
        /// </summary>
        void OnTreeNodeCheckedChange(TreeViewEventArgs e) {
            var item = e.Node.Tag as BeidouStaticInterest;
            if (exIds.Contains(item.ID)) {
                e.Node.StateImageIndex = 1;
            }
        }

        public bool HasParentUpdate {
            get {
                return this.hasParentUpdate;
            }
        }
        /// <summary>
        /// Written by GetResult: true when no node is checked.
        /// </summary>
        [DefaultValue(false)]
        public bool IsNullChoose { get; set; }

        private void AddBeidouSubInterestDlg_Load(object sender, EventArgs e) {
            if (parentInterest == null) {
                return;
            }

            List<SEMObjectBase> exCol;
            long interestId = 0;
            // For an included parent, its current children come from AdgroupInterest and the
            // blocked ones from AdgroupExcludeInterest; the else branch swaps the two lists. Items
            // with Deleted local status are skipped in both.
            if (interestType == SEMObjectType.Interest) {
                interestId = (parentInterest as BeidouInterest).InterestID;
                subInterests = (parentInterest.Parent as BeidouAdGroup).AdgroupInterest
                   .Where(j => !j.LocalStatus.Equals(SEMObjectStatus.Deleted) &&
                   j.ParentInterestID.HasValue && j.ParentInterestID == interestId && j.ParentInterestID.HasValue).ToList<SEMObjectBase>();

                groupIds = subInterests.Select(j => (j as BeidouInterest).InterestID).ToList();

                exCol = (parentInterest.Parent as BeidouAdGroup).AdgroupExcludeInterest
                        .Where(j => !j.LocalStatus.Equals(SEMObjectStatus.Deleted) &&
                        j.ParentInterestID.HasValue && j.ParentInterestID == interestId && j.ParentInterestID.HasValue).ToList<SEMObjectBase>();

                exIds = exCol.Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
            } else {
                //选择的不感兴趣的父兴趣，必是要排除的兴趣，而且二级兴趣取得是排除的
                interestId = (parentInterest as BeidouExcludeInterest).InterestID;
                subInterests = (parentInterest.Parent as BeidouAdGroup).AdgroupExcludeInterest
                        .Where(j => !j.LocalStatus.Equals(SEMObjectStatus.Deleted) &&
                        j.ParentInterestID.HasValue && j.ParentInterestID == interestId && j.ParentInterestID.HasValue).ToList<SEMObjectBase>();

                groupIds = subInterests.Select(j => (j as BeidouExcludeInterest).InterestID).ToList();

                exCol = (parentInterest.Parent as BeidouAdGroup).AdgroupInterest
                      .Where(j => !j.LocalStatus.Equals(SEMObjectStatus.Deleted) &&
                      j.ParentInterestID.HasValue && j.ParentInterestID == interestId && j.ParentInterestID.HasValue).ToList<SEMObjectBase>();

                exIds = exCol.Select(j => (j as BeidouInterest).InterestID).ToList();
            }

            lblParentInterest.Text = this.parentInterest.Name;

            // Candidate children come from the static catalog, filtered by ParentID equal to the
            // parent's InterestID. The tree order follows the dictionary's value order.
            subStaticInterests = BeidouInterestEngine.Instance.StaticInterestDict.Values
                .Where(j => j.ParentID.HasValue && j.ParentID == interestId && j.ParentID.HasValue)
                .ToList<BeidouStaticInterest>();

            TreeNode treeNode = null;
            foreach (BeidouStaticInterest item in subStaticInterests) {
                treeNode = new TreeNode(item.Name);
                treeNode.Tag = item;
                tvSubIntrsts.Nodes.Add(treeNode);

                // The checked test comes first, so an ID found in both lists shows as checked
                // rather than gray. Example: groupIds {5}, exIds {7}, children 5, 6 and 7 give 5
                // checked, 7 gray and 6 plain.
                if (groupIds.Contains(item.ID)) {
                    treeNode.Checked = true;
                } else if (exIds.Contains(item.ID)) {
                    treeNode.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// 只允许设置二级兴趣
        /// </summary>
        public void GetResult(out List<SEMObjectBase> toAdd, out List<SEMObjectBase> toDel) {
            // Both lists are new on every call, so results from earlier calls are never carried
            // over.
            toAdd = new List<SEMObjectBase>();
            toDel = new List<SEMObjectBase>();
            IsNullChoose = true;

            List<BeidouStaticInterest> chooses = new List<BeidouStaticInterest>();
            List<long> chooseIds = new List<long>();
            foreach (TreeNode node in this.tvSubIntrsts.Nodes) {
                if (node.Checked) {
                    // Only checked interests not already present get a new object; already-present
                    // ones keep their existing object and are neither added nor deleted.
                    if (!groupIds.Contains((node.Tag as BeidouStaticInterest).ID)) {
                        if (interestType == SEMObjectType.Interest) {
                            toAdd.Add(BeidouObjectUtils.CreateInterest(node.Tag as BeidouStaticInterest));
                        } else {
                            toAdd.Add(BeidouObjectUtils.CreateInterestDel(node.Tag as BeidouStaticInterest));
                        }
                    }
                    chooses.Add(node.Tag as BeidouStaticInterest);
                    chooseIds.Add((node.Tag as BeidouStaticInterest).ID);
                    IsNullChoose = false;
                }
            }

            // With nothing checked, this returns two empty lists and leaves hasParentUpdate
            // unchanged, so unchecking every node deletes nothing. The same happens when the load
            // handler exited early on a null parent, because the tree is then empty.
            if (IsNullChoose) {
                return;
            }

            long interstId = 0;
            // Example: groupIds {5, 6} and checked nodes 6 and 8 give a new object for 8 in toAdd
            // and the existing object for 5 in toDel.
            foreach (SEMObjectBase item in this.subInterests) {
                interstId = 0;
                if (interestType == SEMObjectType.Interest) {
                    BeidouInterest interest = item as BeidouInterest;
                    interstId = interest.InterestID;
                } else {
                    BeidouExcludeInterest ex = item as BeidouExcludeInterest;
                    interstId = ex.InterestID;
                }
                if (!chooseIds.Contains(interstId)) {
                    toDel.Add(item);
                }
            }

            this.hasParentUpdate = toDel.Count > 0 || toAdd.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// BeginUpdate/EndUpdate suppress repainting per node. Nodes in exIds stay unchecked
        /// because BeforeCheck cancels the change.
        /// </summary>
        private void lblAll_Click(object sender, EventArgs e) {
            this.tvSubIntrsts.BeginUpdate();
            foreach (TreeNode node in this.tvSubIntrsts.Nodes) {
                if (!node.Checked) {
                    node.Checked = true;
                }
            }
            this.tvSubIntrsts.EndUpdate();
        }

        /// <summary>
        /// Toggles every node, except the exIds nodes whose change BeforeCheck cancels.
        /// </summary>
        private void lblReverse_Click(object sender, EventArgs e) {
            this.tvSubIntrsts.BeginUpdate();
            foreach (TreeNode node in this.tvSubIntrsts.Nodes) {
                node.Checked = !node.Checked;
            }
            this.tvSubIntrsts.EndUpdate();
        }

        private void lblAllNot_Click(object sender, EventArgs e) {
            this.tvSubIntrsts.BeginUpdate();
            foreach (TreeNode node in this.tvSubIntrsts.Nodes) {
                if (node.Checked) {
                    node.Checked = false;
                }
            }
            this.tvSubIntrsts.EndUpdate();
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the labels, tree and buttons, and wires the click and Load
        /// handlers. The tree's check handlers are attached separately in the parameterized
        /// constructor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.lblParentInterest = new Label();
            this.lblTips = new Label();
            this.tvSubIntrsts = new ThreeStateTreeView();
            this.lblAll = new Label();
            this.lblReverse = new Label();
            this.lblAllNot = new Label();
            this.btnCancel = new SageButton();
            this.btnOk = new SageButton();
            this.SuspendLayout();
            // 
            // lblParentInterest
            // 
            this.lblParentInterest.AutoSize = true;
            this.lblParentInterest.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lblParentInterest.Location = new Point(12, 19);
            this.lblParentInterest.Name = "lblParentInterest";
            this.lblParentInterest.Size = new Size(57, 12);
            this.lblParentInterest.TabIndex = 0;
            this.lblParentInterest.Text = "一级兴趣";
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Location = new Point(12, 42);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new Size(101, 12);
            this.lblTips.TabIndex = 0;
            this.lblTips.Text = "请选择二级兴趣：";
            // 
            // tvSubIntrsts
            // 
            this.tvSubIntrsts.BorderStyle = BorderStyle.None;
            this.tvSubIntrsts.Location = new Point(14, 66);
            this.tvSubIntrsts.Name = "tvSubIntrsts";
            this.tvSubIntrsts.ReadOnly = false;
            this.tvSubIntrsts.Size = new Size(305, 246);
            this.tvSubIntrsts.TabIndex = 1;
            // 
            // lblAll
            // 
            this.lblAll.AutoSize = true;
            this.lblAll.Cursor = Cursors.Hand;
            this.lblAll.ForeColor = Color.Blue;
            this.lblAll.Location = new Point(12, 325);
            this.lblAll.Name = "lblAll";
            this.lblAll.Size = new Size(29, 12);
            this.lblAll.TabIndex = 0;
            this.lblAll.Text = "全选";
            this.lblAll.Click += new EventHandler(this.lblAll_Click);
            // 
            // lblReverse
            // 
            this.lblReverse.AutoSize = true;
            this.lblReverse.Cursor = Cursors.Hand;
            this.lblReverse.ForeColor = Color.Blue;
            this.lblReverse.Location = new Point(47, 325);
            this.lblReverse.Name = "lblReverse";
            this.lblReverse.Size = new Size(29, 12);
            this.lblReverse.TabIndex = 0;
            this.lblReverse.Text = "反选";
            this.lblReverse.Click += new EventHandler(this.lblReverse_Click);
            // 
            // lblAllNot
            // 
            this.lblAllNot.AutoSize = true;
            this.lblAllNot.Cursor = Cursors.Hand;
            this.lblAllNot.ForeColor = Color.Blue;
            this.lblAllNot.Location = new Point(84, 325);
            this.lblAllNot.Name = "lblAllNot";
            this.lblAllNot.Size = new Size(41, 12);
            this.lblAllNot.TabIndex = 0;
            this.lblAllNot.Text = "全不选";
            this.lblAllNot.Click += new EventHandler(this.lblAllNot_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DescriptionFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnCancel.Location = new Point(268, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(59, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.DescriptionFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnOk.Location = new Point(206, 345);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(56, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // AddBeidouSubInterestDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(339, 382);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tvSubIntrsts);
            this.Controls.Add(this.lblAllNot);
            this.Controls.Add(this.lblReverse);
            this.Controls.Add(this.lblAll);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.lblParentInterest);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBeidouSubInterestDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加/编辑二级兴趣";
            this.Load += new EventHandler(this.AddBeidouSubInterestDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
