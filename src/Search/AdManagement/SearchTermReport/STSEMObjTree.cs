/*
 * A Windows Forms control that shows the current account as a root node, optionally with its
 * campaigns and their ad groups beneath, and reports the SEM object behind whichever node the user
 * selects. LoadObjTree rebuilds the nodes, and each node keeps its object in Tag. The AfterSelect
 * handler wired at construction reads that Tag and raises SelectedNodeChange, and SelectedObject
 * reads the same Tag on demand.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public class STSEMObjTree : UserControl
    {
        private IContainer components;
        private SageTreeView objTreeView;

        /// <summary>
        /// 树节点变化时触发
        /// </summary>
        public event Action<SEMObjectBase> SelectedNodeChange;
        
        public STSEMObjTree()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because objTreeView only exists once that has run.
            InitControl();
        }

        /// <summary>
        /// 选中的SEM对象
        /// </summary>
        public SEMObjectBase SelectedObject
        {
            get
            {
                // Yields null both when nothing is selected and when the node's Tag is not an
                // SEMObjectBase.
                if (objTreeView.SelectedNode != null)
                {
                    return objTreeView.SelectedNode.Tag as SEMObjectBase;
                }
                return null;
            }
        }

        private void InitControl()
        {
            objTreeView.AfterSelect += new TreeViewEventHandler(ObjTreeView_AfterSelect);
        }

        /// <summary>
        /// 把全局级节点和选中的节点加载到树上
        /// </summary>
        /// <param name="objDetailType"></param>
        public void LoadObjTree(SEMObjectDetailType objDetailType)
        {
            // Clearing first keeps repeated loads from stacking duplicate trees.
            objTreeView.Nodes.Clear();

            //全局
            TreeNode accountNode = CreateTreeNode(SEMObjectManagementManager.Manager.CurrentAccount);
            objTreeView.Nodes.Add(accountNode);

            // Depth is chosen by comparing enum values as integers. A type equal to
            // PhoenixCampaign gives the account node alone, and ad groups appear only for types
            // ordered after PhoenixAdGroup.
            if ((int)objDetailType > (int)SEMObjectDetailType.PhoenixCampaign)
            {
                List<PhoenixCampaign> campaigns = CorewordsManagerModel.GetCampaigns(SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount);
                foreach (PhoenixCampaign campaign in campaigns)
                {
                    TreeNode campaignNode = CreateTreeNode(campaign);
                    if ((int)objDetailType > (int)SEMObjectDetailType.PhoenixAdGroup)
                    {
                        List<PhoenixAdGroup> adGroups = CorewordsManagerModel.GetAdGroups(campaign);
                        foreach (PhoenixAdGroup adGroup in adGroups)
                        {
                            campaignNode.Nodes.Add(CreateTreeNode(adGroup));
                        }
                    }
                    // The campaign node is attached whether or not any ad groups were added under
                    // it.
                    accountNode.Nodes.Add(campaignNode);
                }
            }
            // Only the account level is expanded, so ad groups stay collapsed under their
            // campaigns.
            accountNode.Expand();

            // Selecting the root makes SelectedObject return the account right after a load.
            objTreeView.SelectedNode = accountNode;
        }

        private TreeNode CreateTreeNode(SEMObjectBase obj)
        {
            TreeNode node = new TreeNode()
            {
                Text = obj.Name,
                Tag = obj
            };
            return node;
        }

        /// <summary>
        /// 树节点选中事件，触发SelectedNodeChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ObjTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Listeners receive null if the node's Tag is not an SEMObjectBase.
            SEMObjectBase reportObj = e.Node.Tag as SEMObjectBase;

            // The event is null when nobody has subscribed, so it is checked before being raised.
            if (SelectedNodeChange != null) 
            {
                SelectedNodeChange(reportObj);
            }
        }
        
        /// <summary>
        /// 清空树
        /// </summary>
        public void Clear() 
        {
            // Unlike LoadObjTree, nothing is reselected afterwards.
            objTreeView.Nodes.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree fills the control borderless and takes its look from the "EditorTreeView" style
        /// name, with layout suspended while it is set up.
        /// </summary>
        private void InitializeComponent()
        {
            this.objTreeView = new SageTreeView();
            this.SuspendLayout();
            // 
            // objTreeView
            // 
            this.objTreeView.BorderStyle = BorderStyle.None;
            this.objTreeView.Dock = DockStyle.Fill;
            this.objTreeView.Location = new System.Drawing.Point(0, 0);
            this.objTreeView.Name = "objTreeView";
            this.objTreeView.Size = new System.Drawing.Size(150, 150);
            this.objTreeView.TabIndex = 0;
            this.objTreeView.StyleName = "EditorTreeView";
            // 
            // STSEMObjTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.objTreeView);
            this.Name = "STSEMObjTree";
            this.ResumeLayout(false);
        }
    }

}
