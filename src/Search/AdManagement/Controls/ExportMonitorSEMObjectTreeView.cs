/*
 * Wraps a three-state tree of ad objects, whose root nodes are accounts, under a title label, and
 * reports what the user ticked. At runtime, loading the control fills the tree down to ad-group
 * level. Callers then read the checks in one of three ways. GetSelectedObjects returns a
 * parent-first list of checked and half-checked objects. UpdateDelegateName derives one account
 * name and one folder name. HasCheckedNode tells whether anything is ticked at all. A node counts
 * as half-checked when its StateImageIndex is 2.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Export;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Controls
{
    public partial class ExportMonitorSEMObjectTreeView : UserControl
    {
        public string Title
        {
            get { return this.label1.Text; }
            set { this.label1.Text = value; }
        }

        public ExportMonitorSEMObjectTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scans roots in order and stops at the first fully checked root, recording its text with
        /// no folder. For a half-checked root, the folder is the text of its single checked or
        /// half-checked child. Example: root A has child X checked and child Y unchecked, giving
        /// account A and folder X. If both X and Y are checked, the folder is cleared and the
        /// method returns at once.
        /// </summary>
        public void UpdateDelegateName()
        {
            // Resetting first keeps results from an earlier call from leaking into this one.
            this.DelegateAccountName = string.Empty;
            this.DelegateFolderName = string.Empty;
            foreach (TreeNode node in this.GetRoots())
            {
                if (node.Checked)
                {
                    this.DelegateAccountName = node.Text;
                    this.DelegateFolderName = string.Empty;
                    break;
                }

                if (IsCheckedNode(node))
                {
                    this.DelegateAccountName = node.Text;
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (IsCheckedNode(childNode))
                        {
                            if (string.IsNullOrEmpty(this.DelegateFolderName))
                            {
                                this.DelegateFolderName = childNode.Text;
                            }
                            else
                            {
                                this.DelegateFolderName = string.Empty;
                                return;
                            }
                        }

                    }
                }
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Loading is skipped at design time, so the designer never runs the data load.
            base.OnLoad(e);
            //To avoid throwing exception in designer, don't load data in designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                this.monitorAdObjectThreeStateTree.LoadAdObjects(SEMObjectType.AdGroup, null, false);
            }
        }

        /// <summary>
        /// Unchecked roots and their subtrees are left out. A fully checked account is listed
        /// alone, without its descendants. Half-checked roots are listed as HalfChecked, followed
        /// by whatever is selected beneath them.
        /// </summary>
        public IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> GetSelectedObjects()
        {
            var selectedObjects = new List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>>();
            foreach (TreeNode node in this.GetRoots())
            {
                var sem = node.Tag as SEMObjectBase;
                if (node.Checked)
                {
                    selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(sem, CheckType.Checked));
                    if (sem.ObjectType == SEMObjectType.Account)
                    {
                        continue;
                    }
                }
                else if (node.StateImageIndex == 2)
                {
                    selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(sem, CheckType.HalfChecked));
                }
                else
                {
                    continue;
                }
                this.GetExportObjects(selectedObjects, node);
            }
            return selectedObjects;
        }

        /// <summary>
        /// Appends selected descendants depth-first, each parent before its children. Children
        /// whose Tag is not a SEMObjectBase are skipped along with their whole subtree. A checked
        /// ad group is not descended into, while other checked objects still have their children
        /// walked.
        /// </summary>
        private void GetExportObjects(List<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectedObjects, TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                var sem = childNode.Tag as SEMObjectBase;
                if (sem != null)
                {
                    if (childNode.Checked)
                    {
                        selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(sem, CheckType.Checked));
                        if (sem.ObjectType == SEMObjectType.AdGroup)
                        {
                            continue;
                        }
                    }
                    else if (childNode.StateImageIndex == 2)
                    {
                        selectedObjects.Add(new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(sem, CheckType.HalfChecked));
                    }
                    else
                    {
                        continue;
                    }
                    this.GetExportObjects(selectedObjects, childNode);
                }
            }
        }

        /// <summary>
        /// Only the root nodes are examined, in their checked or half-checked state.
        /// </summary>
        public bool HasCheckedNode()
        {
            foreach (TreeNode root in this.GetRoots())
            {
                if (IsCheckedNode(root))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Holds the last result of UpdateDelegateName, and stays stale until that method runs
        /// again.
        /// </summary>
        public string DelegateAccountName { get; protected set; }

        public string DelegateFolderName { get; protected set; }

        protected TreeNodeCollection GetRoots()
        {
            return this.monitorAdObjectThreeStateTree.AccountsTreeView.Nodes;
        }

        protected bool IsCheckedNode(TreeNode item)
        {
            return item.Checked || item.StateImageIndex == 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
