/*
 * A user control that hosts an AdObjectThreeStateTree and turns the check marks in it into export
 * selections. Root nodes carry accounts, their children carry campaigns and the grandchildren
 * carry ad groups. A node counts as selected when it is checked or shows state image 2, which
 * GetSelectedObjects reports as HalfChecked. OnLoad fills the tree with accounts only at runtime.
 * The tree's two callbacks are routed through OnTreeNodeCheckedChange and OnCheckAppendNode to the
 * public delegate fields, so callers can set those fields at any time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GarveRel.DataAccess;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Search.AdManagement.Export;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls {
    public partial class ExportSEMObjectTreeView : UserControl{
        public ExportSEMObjectTreeView() {
            InitializeComponent();

            // The tree keeps references to these private methods rather than to the public fields,
            // so a delegate assigned to the public fields later still takes effect.
            adObjectThreeStateTree.TreeNodeCheckedChange = OnTreeNodeCheckedChange;
            adObjectThreeStateTree.CheckAppendNode = OnCheckAppendNode;
        }


        public string Title {
            get {
                return label1.Text;
            }
            set {
                label1.Text = value;
            }
        }

        /// <summary>
        /// When this is null, check changes from the tree are ignored.
        /// </summary>
        public Action<TreeViewEventArgs> TreeNodeCheckedChange;
        private void OnTreeNodeCheckedChange(TreeViewEventArgs e) {
            if (TreeNodeCheckedChange != null) {
                TreeNodeCheckedChange(e);
            }
        }

        public Func<SEMObjectBase, bool> CheckAppendNode;
        /// <summary>
        /// With no CheckAppendNode set, this returns true, so the tree appends every object.
        /// </summary>
        protected bool OnCheckAppendNode(SEMObjectBase obj)
        {
            if (CheckAppendNode != null)
            {
                return CheckAppendNode(obj);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// A fully checked root sets only the account name and ends the search. A partly checked
        /// root sets the account name and takes the campaign name from its one selected campaign.
        /// For example, a root A with only campaign C1 selected gives A and C1. If C1 and C2 are
        /// both selected, the campaign name is emptied and the method returns at once.
        /// </summary>
        public void UpdateDelegateName() {
            DelegateAccountName = string.Empty;
            DelegateCampaignName = string.Empty;
            foreach (TreeNode item in GetRoots()) {
                if (item.Checked) {
                    DelegateAccountName = item.Text;
                    DelegateCampaignName = string.Empty;
                    break;
                } else if (IsCheckedNode(item)) {
                    DelegateAccountName = item.Text;
                    foreach (TreeNode subItem in item.Nodes) {
                        if (IsCheckedNode(subItem)) {
                            if (string.IsNullOrEmpty(DelegateCampaignName)) {
                                DelegateCampaignName = subItem.Text;
                            } else {
                                DelegateCampaignName = string.Empty;
                                return;
                            }
                        }
                    }
                }
            }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // This guard keeps the designer from loading account data.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime) {
                adObjectThreeStateTree.LoadAdObjects(SEMObjectType.Account, null, false);
            }
        }

        #region Methods

        /// <summary>
        /// Parents are added before their descendants. A checked account is added alone, because
        /// its children are not walked. A partly checked root is added as HalfChecked and then
        /// walked, and an unchecked root is skipped with its whole subtree.
        /// </summary>
        public IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> GetSelectedObjects()
        {
            List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectedObjects = new List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>>();
            SEMObjectBase semObj;
            foreach (TreeNode rootNode in GetRoots())
            {
                semObj = rootNode.Tag as SEMObjectBase;
                if (rootNode.Checked)
                {
                    selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(semObj, CheckType.Checked));
                    if (semObj.ObjectType == SEMObjectType.Account)
                    {
                        continue;
                    }
                }
                else
                {
                    if (rootNode.StateImageIndex != 2)
                    {
                        continue;
                    }
                    selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(semObj, CheckType.HalfChecked));
                }
                GetExportObjects(selectedObjects, rootNode);
            }
            return selectedObjects;
        }
        /// <summary>
        /// This recursion goes depth first. Children whose Tag is not an SEMObjectBase are skipped
        /// along with their subtrees. A checked ad group stops the descent, while a checked
        /// campaign is still walked, so its selected children are added after it.
        /// </summary>
        private void GetExportObjects(List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectedObjects, TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                SEMObjectBase semObj = childNode.Tag as SEMObjectBase;
                if (semObj != null)
                {
                    if (childNode.Checked)
                    {
                        selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(semObj, CheckType.Checked));
                        if (semObj.ObjectType == SEMObjectType.AdGroup)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (childNode.StateImageIndex != 2)
                        {
                            continue;
                        }
                        selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(semObj, CheckType.HalfChecked));
                    }
                    GetExportObjects(selectedObjects, childNode);
                }
            }
        }

        public string DelegateAccountName {
            get;
            protected set;
        }

        public string DelegateCampaignName {
            get;
            protected set;
        }

        public bool HasCheckedNode() {
            foreach (TreeNode item in GetRoots()) {
                if (IsCheckedNode(item)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The result is null when nothing is selected. Otherwise only the first root with any
        /// selection is used, and any later roots are ignored.
        /// </summary>
        public ExportSource GetExportSource() {
            ExportSource result = null;
            if (HasCheckedNode()) {
                foreach (TreeNode item in GetRoots()) {
                    if (IsCheckedNode(item)) {
                        result = BuildExportSource(item);
                        break;
                    }
                }
            }
            return result;
        }

        public void HideTitle() {
            label1.Height = 0;
            Padding = new Padding(0, 0, 0, 0);
        }

        #endregion

        #region Helper methods

        protected ExportSource BuildExportSource(TreeNode accountNode) {
            SEMAccountBase account = accountNode.Tag as SEMAccountBase;
            ExportSource source = new ExportSource(account);

            // A fully checked account gives a source holding only the account, with no campaigns
            // appended.
            if (!accountNode.Checked) {
                foreach (TreeNode item in accountNode.Nodes) {
                    List<SEMAdGroupBase> adgroups;

                    if (item.Checked) {
                        // A checked campaign is appended with null in place of an ad group list.
                        adgroups = null;
                    } else if (item.StateImageIndex == 2) {
                        adgroups = new List<SEMAdGroupBase>(item.Nodes.Count);
                        foreach (TreeNode subItem in item.Nodes) {
                            if (IsCheckedNode(subItem)) {
                                adgroups.Add(subItem.Tag as SEMAdGroupBase);
                            }
                        }
                        // A partly checked campaign with no selected ad groups is also passed null
                        // rather than an empty list.
                        if (adgroups.Count == 0) {
                            adgroups = null;
                        }
                    } else {
                        continue;
                    }

                    SEMCampaignBase camp = item.Tag as SEMCampaignBase;
                    source.AppendObject(camp, adgroups);
                }
            }

            return source;
        }

        protected TreeNodeCollection GetRoots() {
            return adObjectThreeStateTree.AccountsTreeView.Nodes;
        }

        protected bool IsCheckedNode(TreeNode item) {
            return item.Checked || item.StateImageIndex == 2;
        }

        #endregion
    }
}
