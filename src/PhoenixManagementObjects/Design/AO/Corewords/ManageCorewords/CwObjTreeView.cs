/*
 * Builds a three-level tree of the account, its campaigns and each campaign's ad groups, with each
 * level sorted by name. Whenever the selection changes, it raises ChangeKeywordsParent with the
 * chosen node's object so that listeners can react.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    /// <summary>
    /// Tree node that carries the account, campaign or ad group it stands for; the object is read
    /// back when the node is selected.
    /// </summary>
    internal class CwTreeNode : TreeNode
    {
        public SEMObjectBase SemObj { get; set; }
    }

    internal class CwObjTreeView : SageTreeView
    {
        #region constructor
        public CwObjTreeView()
        {
            this.StyleName = "EditorTreeView";
        }

        private CwTreeNode _nodeAccount;

        public void Init()
        {
            this.BuildAllTreeNode();
            this.InitEvent();
        }
        #endregion

        #region event
        public event Action<SEMObjectBase> ChangeKeywordsParent;
        #endregion

        #region initialize tree structure event methods
        private void BuildAllTreeNode()
        {
            PhoenixAccount account = CorewordsManagerModel.GetAccount();

            CwTreeNode nodeAccount = new CwTreeNode { Text = account.Name, SemObj = account };

            List<PhoenixCampaign> campaigns = CorewordsManagerModel.GetCampaigns(account);
            campaigns = campaigns.OrderBy(x => x.Name).ToList(); //campaign按照名字排序
            foreach (PhoenixCampaign campaign in campaigns)
            {
                CwTreeNode nodeCampaign = new CwTreeNode { Text = campaign.Name, SemObj = campaign };

                List<PhoenixAdGroup> adgroups = CorewordsManagerModel.GetAdGroups(campaign);
                adgroups = adgroups.OrderBy(x => x.Name).ToList(); //adgroup按照名字排序
                foreach (PhoenixAdGroup adgroup in adgroups)
                {
                    CwTreeNode nodeAdgroup = new CwTreeNode { Text = adgroup.Name, SemObj = adgroup };
                    nodeCampaign.Nodes.Add(nodeAdgroup);
                }

                nodeAccount.Nodes.Add(nodeCampaign);
            }

            // The account node is expanded before it is added, so its campaigns show at once while
            // their ad groups stay collapsed.
            nodeAccount.Expand();
            this.Nodes.Add(nodeAccount);
            this._nodeAccount = nodeAccount;
        }

        private void InitEvent()
        {
            this.AfterSelect += CwObjTreeView_AfterSelect;
        }

        private void CwObjTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A cleared selection, or a node that is not a CwTreeNode, raises nothing.
            CwTreeNode currNode = this.SelectedNode as CwTreeNode;
            if (currNode != null && this.ChangeKeywordsParent != null)
            {
                this.ChangeKeywordsParent(currNode.SemObj);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// 选择树的最上层node。即账户
        /// </summary>
        public void SelectAccountNode()
        {
            // Clearing first makes the next assignment a change, so AfterSelect fires and
            // listeners reload even when the account node was already selected.
            this.SelectedNode = null;
            this.SelectedNode = this._nodeAccount;
        }
        #endregion
    }
}
