/*
 * Builds a tree of campaign roots with their ad groups as children, taken from two flat lists, and
 * sets each node's tooltip from the object's local status. InitTreeNode clears the tree and adds
 * each campaign through the base AddCampaignNode. It then attaches the matching ad groups, applies
 * the base ExpandNodes rule and selects the first ad group, which raises the base AfterSelect
 * notification. BuildSearchPath gives the base FindObjectTreeNode the campaign-then-ad-group path
 * it walks to locate a node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public partial class KRGAccountTree : KRGObjectTree
    {
        public KRGAccountTree()
        {
            InitializeComponent();

            // The base ExpandNodes reads expandLevel. Nodes of that type are neither expanded nor
            // descended into, so campaign roots stay collapsed after InitTreeNode.
            leafLevel = SEMObjectType.AdGroup;
            expandLevel = SEMObjectType.Campaign;

            InitTreeVeiwStyleName();
        }

        public void InitTreeNode(List<SEMObjectBase> campaigns, List<SEMObjectBase> adgroups)
        {
            SEMObjectTreeView objTree = GetTreeViewObject();
            if (null == objTree)
            {
                return;
            }

            // Clearing first means each call rebuilds the whole tree from the given lists instead
            // of merging into it.
            objTree.Nodes.Clear();

            TreeNode campaignNode;

            foreach (SEMObjectBase campaign in campaigns)

            {
                // The index lookup needs the object's detail type to be in dicObjTypeImages. A
                // missing key, for example when no runtime theme existed, throws
                // KeyNotFoundException.
                campaignNode = CreateObjectTreeNode(campaign, dicObjTypeImages[campaign.ObjectDetailType]);
                this.AddCampaignNode(campaignNode);
                LoadChildNode(campaignNode, adgroups);
            }

            ExpandNodes(objTree.Nodes);

            // Selects the first ad group of the first campaign, which is its alphabetically first
            // by Name. If the first campaign has no ad groups, nothing is selected here.
            if (0 < objTree.Nodes.Count && 0 < objTree.Nodes[0].Nodes.Count)
            {
                objTree.SelectedNode = objTree.Nodes[0].Nodes[0];
            }
        }

        private void LoadChildNode(TreeNode node, List<SEMObjectBase> adgroups)
        {
            Action act = () =>
                {
                    SEMObjectBase campaign = node.Tag as SEMObjectBase;

                    // Only ad groups whose ParentID equals this campaign's ID are attached,
                    // ordered by Name. An ad group matching no campaign in the list is never
                    // shown.
                    List<SEMObjectBase> sortAdgroups = adgroups.Where(t => t.ParentID == campaign.ID).OrderBy(t => t.Name).ToList();
                    TreeNode subNode;
                    foreach (SEMObjectBase adgroup in sortAdgroups)
                    {
                        subNode = CreateObjectTreeNode(adgroup, dicObjTypeImages[adgroup.ObjectDetailType]);
                        node.Nodes.Add(subNode);
                    }
                };
            // Marshals the node additions onto the control's UI thread when called from another
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(act);
            }
            else
            {
                act();
            }
        }

        protected override void TreeViewObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            base.TreeViewObject_AfterSelect(sender, e);
        }

        /// <summary>
        /// Creates a new campaign root on every call without looking for an existing one. To add
        /// under a campaign already in the tree, use the TreeNode overload.
        /// </summary>
        public void AddNodeToTree(SEMObjectBase campaign, SEMObjectBase adgroup)
        {
            TreeNode parentNode = CreateObjectTreeNode(campaign, dicObjTypeImages[campaign.ObjectDetailType]);
            this.AddCampaignNode(parentNode);
            TreeNode subNode = CreateObjectTreeNode(adgroup, dicObjTypeImages[adgroup.ObjectDetailType]);
            parentNode.Nodes.Add(subNode);
        }

        public void AddNodeToTree(TreeNode node, SEMObjectBase adgroup)
        {
            TreeNode subNode = CreateObjectTreeNode(adgroup, dicObjTypeImages[adgroup.ObjectDetailType]);
            node.Nodes.Add(subNode);
        }

        protected override void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            // A right click moves the selection to the clicked node, which raises AfterSelect and
            // its change notification. For any button, the clicked node's object becomes
            // selectedObjcet.
            if (e.Button == MouseButtons.Right)
            {
                treeViewObject.SelectedNode = e.Node;
            }

            //当前选中节点
            SEMObjectBase so = e.Node.Tag as SEMObjectBase;

            selectedObjcet = so;
        }

        protected override List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject)
        {
            List<SEMObjectBase> searchPath = null;

            // Campaign gives a one-step path and AdGroup a two-step path of parent then itself.
            // Any other type returns null.
            switch (adObject.ObjectType)
            {
                case SEMObjectType.Campaign:

                    searchPath = new List<SEMObjectBase>(1);
                    searchPath.Add(adObject);
                    break;

                case SEMObjectType.AdGroup:

                    searchPath = new List<SEMObjectBase>(1);
                    searchPath.Add(adObject.Parent);
                    searchPath.Add(adObject);

                    break;


            }

            return searchPath;
        }

        protected override void UpdateObjectTreeNodeToolTipText(TreeNode node)
        {
            if (null == node)
            {
                return;
            }

            SEMObjectBase semObj = node.Tag as SEMObjectBase;

            if (null == semObj)
            {
                return;
            }

            string tooltip = string.Empty;

            switch (semObj.LocalStatus)
            {
                case SEMObjectStatus.New:
                    {
                        tooltip = SR.KRG_PROPERTY_STATUS_NEW;
                        break;
                    }
                case SEMObjectStatus.Unknown:
                    {
                        tooltip = SR.KRG_PROPERTY_STATUS_UNKOWN;
                        break;
                    }
            }
            // Any status other than New or Unknown leaves tooltip empty, which clears text left by
            // an earlier call.
            node.ToolTipText = string.IsNullOrEmpty(tooltip) ? string.Empty : tooltip;
        }

        /// <summary>
        /// 更新TreeView所有节点的提示文本
        /// </summary>
        public void UpdateAllObjectTreeNodeToolTipText(TreeNodeCollection nodes)
        {
            if (null == nodes || 0 >= nodes.Count)
            {
                return;
            }

            foreach (TreeNode node in nodes)
            {
                UpdateObjectTreeNodeToolTipText(node);

                if (0 < node.Nodes.Count)
                {
                    UpdateAllObjectTreeNodeToolTipText(node.Nodes);
                }
            }
        }
    }
}
