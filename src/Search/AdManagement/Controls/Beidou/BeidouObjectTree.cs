/*
 * Shows the current Beidou account's campaigns, ad groups and keywords as a tree, keeps it in step
 * with the designer change service, and lets a keyword be dragged onto an ad group. The
 * change-service handlers cast each component to SEMObjectBase and pass add, update and remove
 * work to the inherited node methods. When called off the UI thread they marshal that work with
 * BeginInvoke. LoadRootNode rebuilds the whole tree from SEMObjectManagementManager's current user
 * and account, building child nodes through LoadChildNode and the IsEffectiveSEMObject filter.
 * Tooltip and state-image rules are exposed as static methods so other panels can reuse them, and
 * UpdateObjectTreeNodeStateImage combines them with fonts and colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using System.Drawing;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    /// <summary>
    /// Fields such as leafLevel, dicObjTypeImages, selectedObjcet, sourceNode and treeViewObject
    /// are not declared here. They are inherited from EditorObjectTree and shared with its node
    /// methods.
    /// </summary>
    public class BeidouObjectTree : EditorObjectTree
    {
        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public BeidouObjectTree()
        {
            InitializeComponent();

            // In this class the override adds nothing, so a new tree starts with no nodes at all.
            InitEmptyTreeViewRootNode();

            // LoadChildNode stops recursing at this level, so keyword nodes never get children.
            leafLevel = SEMObjectType.BeidouKeyword;
            expandLevel = SEMObjectType.AdGroup;
            HasBorder = false;

            searchEngine = SearchEngineType.Beidou;
            ((SageTreeView)treeViewObject).StyleName = "BeidouEditorTreeView";

            treeViewObject.ForeColor = ColorTranslator.FromHtml("#333333");
        }

        /// <summary>
        /// Adds no placeholder node, so an empty tree stays empty; the base version is not called.
        /// </summary>
        protected override void InitEmptyTreeViewRootNode()
        {
        }

        /// <summary>
        /// The base handler is not called, so a culture change leaves the tree's nodes as they are.
        /// </summary>
        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
        }

        protected override void _changeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            var adObj = e.Component as SEMObjectBase;
            // Accounts are rejected by IsEffectiveSEMObject and never get nodes, so their adds are
            // ignored, as are non-SEMObjectBase components.
            if (adObj == null || adObj is BeidouAccount)
                return;

            var action = new Action(() =>
            {
                AddNewNodes(new[] { adObj });

                // Campaigns and keywords expand their parent's node so the new node is visible.
                // When no parent node is found, nothing expands.
                if (adObj.ObjectType != SEMObjectType.AdGroup)
                {
                    var parentNode = this.FindObjectTreeNode(this.FindObjectParent(adObj), true);
                    if (parentNode != null)
                        parentNode.Expand();
                }
                OnAddSEMObject();
            });

            // Node work must run on the UI thread. BeginInvoke queues it without waiting, so this
            // handler may return before the node exists.
            if (this.InvokeRequired)
                this.BeginInvoke(action);
            else
                action();

            // Runs on the calling thread straight away, so it can run before the queued node work.
            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        protected override void _changeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            var adObj = e.Component as SEMObjectBase;
            if (adObj == null)
                return;

            var action = new Action(() =>
            {
                var objs = new[] { adObj };
                UpdateNodes(objs);
                OnNodeValueChanged(objs);
            });

            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        protected override void _changeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            var adObj = e.Component as SEMObjectBase;
            if (adObj == null)
                return;

            var action = new Action(() =>
            {
                RemoveNodes(new[] { adObj });
            });

            if (this.InvokeRequired)
                this.BeginInvoke(action);
            else
                action();

            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        protected override void _changeService_ComponentsAdded(object sender, ComponentsEventArgs e)
        {
            // A batch containing any account is dropped whole; none of its campaigns or keywords
            // are added here.
            if ((e.Components != null) && (e.Components.OfType<SEMAccountBase>().Count() > 0))
                return;

            // Grouping by ParentID gives each AddNewNodes call only siblings. For example, five
            // keywords under two ad groups make two calls of three and two objects.
            var groupObjects = e.Components.Cast<SEMObjectBase>().GroupBy(semObj => semObj.ParentID, semObj => semObj);

            foreach (var ao in groupObjects)
            {
                // ToList takes a snapshot of each group before it is queued, so the queued call
                // does not depend on the grouping enumerator.
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action<IEnumerable<SEMObjectBase>>(AddNewNodes), ao.ToList());
                else
                    AddNewNodes(ao.ToList());

            }

            MethodInvoker action = null;
            // Only off the UI thread is a selection check queued. It sits behind the group adds
            // already posted, so it sees the new nodes and calls SelectedTree only if nothing is
            // selected. On the UI thread no selection check is made.
            if (this.InvokeRequired)
            {
                if (action == null)
                {
                    action = new MethodInvoker(() =>
                    {
                        var tempSelectedNode = GetTreeViewObject().SelectedNode;
                        if (tempSelectedNode == null)
                        {
                            SelectedTree();
                        }
                    });
                }
                this.BeginInvoke(action);
            }

            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        protected override void _changeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e)
        {
            if (e.Components == null)
                return;

            IEnumerable<SEMObjectBase> semObjs;

            // Count walks the lazy Cast sequence, so an empty batch returns here. UpdateNodes and
            // OnNodeValueChanged walk the same sequence again inside the action.
            if (((semObjs = e.Components.Cast<SEMObjectBase>()) == null) || (semObjs.Count() <= 0))
                return;

            var action = new Action(() =>
            {
                UpdateNodes(semObjs);

                OnNodeValueChanged(semObjs);
            });

            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        protected override void _changeService_ComponentsRemoved(object sender, ComponentsEventArgs e)
        {
            IEnumerable<SEMObjectBase> semObjs;

            // Same guard as in ComponentsChanged: a null or empty batch does nothing, and the lazy
            // cast sequence is walked again by RemoveNodes.
            if ((e.Components == null) || ((semObjs = e.Components.Cast<SEMObjectBase>()) == null) || (semObjs.Count() <= 0))
                return;

            var action = new Action(() =>
            {
                RemoveNodes(semObjs);
            });

            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        protected override void _changeService_ComponentsLoaded(object sender, ComponentsEventArgs e)
        {
            // Invoke waits, unlike the BeginInvoke used by the other handlers, so the tree is
            // fully rebuilt before this handler returns.
            var action = new Action(() => LoadRootNode(true));

            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Clears and rebuilds every node from the current user and account, then resets the
        /// selection and notifies the SetRootAccount and UpdateAccountButton callbacks. It runs
        /// synchronously on the UI thread, so callers see the finished tree.
        /// </summary>
        public override void LoadRootNode(bool isLoadChildNode)
        {
            var action = new Action(() =>
            {
                var treeViewObject = GetTreeViewObject();
                if (treeViewObject == null)
                    return;
                treeViewObject.Nodes.Clear();

                var user = SEMObjectManagementManager.Manager.CurrentUser;
                var account = SEMObjectManagementManager.Manager.CurrentAccount;
                // With no user, no accounts or no current account, the tree is left empty.
                // Selection is cleared and a null node-changed notification is raised.
                if (user == null || user.Children == null || user.Children.Count == 0 || account == null)
                {
                    InitEmptyTreeViewRootNode();
                    treeViewObject.SelectedNode = null;
                    selectedObjcet = null;
                    OnSEMObjectTreeNodeChanged(null);
                    if (UpdateAccountButton != null)
                    {
                        // account may be null here; the callback is given whatever the manager
                        // returned.
                        UpdateAccountButton(account);
                    }
                    return;
                }

                // The account's children are shown only when the current account is one of the
                // user's accounts (matched by ID) and has children. Otherwise the tree stays
                // empty, with no null notification.
                var accounts = user.Children.Where(o => o.ID == account.ID);
                if ((accounts != null) && (accounts.Count() > 0) && (account.Children != null) && (account.Children.Count > 0))
                {
                    // OrderBy is stable, so this sorts by status group with name order kept inside
                    // each group. For example, B (Unchanged), A (New) and C (Changed) become B, C,
                    // A.
                    var chidrenTemp = account.Children.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus != SEMObjectStatus.New ? 0 : 1);
                    foreach (var sem in chidrenTemp)
                    {
                        TreeNode node = null;

                        node = CreateObjectTreeNode(sem, dicObjTypeImages[sem.ObjectDetailType]);

                        AddRootNode(node);

                        // Under a locked account only the campaigns are shown; their ad groups and
                        // keywords are not loaded.
                        if (isLoadChildNode && (account.LocalState & SEMObjectStates.Locked) != SEMObjectStates.Locked)
                        {
                            LoadChildNode(node, true);
                        }

                    }
                }

                ExpandNodes(treeViewObject.Nodes);

                // The override adds nothing, so an account with no campaigns still ends with zero
                // nodes.
                if (0 >= treeViewObject.Nodes.Count)
                {
                    InitEmptyTreeViewRootNode();
                }
                // After a rebuild no node is selected, even if one was selected before the clear.
                if (treeViewObject.Nodes.Count > 0)
                {
                    treeViewObject.SelectedNode = null;
                    SelectedObj = null;
                }

                // This callback is the only difference from LoadRootNodeInExclude, which leaves it
                // out.
                if (SetRootAccount != null)
                {
                    SetRootAccount();
                }
                if (UpdateAccountButton != null)
                {
                    UpdateAccountButton(account);
                }

                // These run last because they act on the finished node set and its scroll
                // position.
                TreeViewBugResolver.ResolveBug(treeViewObject);
                TreeViewHorScrollBarAlignLeft.ScrollBarAlgnLeft(treeViewObject);
            });

            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Rebuilds the tree exactly as LoadRootNode does, but never raises SetRootAccount. Only
        /// the tree and the account button are refreshed.
        /// </summary>
        public void LoadRootNodeInExclude(bool isLoadChildNode)
        {
            var action = new Action(() =>
            {
                var treeObject = GetTreeViewObject();
                if (treeObject == null) return;
                treeObject.Nodes.Clear();

                var user = SEMObjectManagementManager.Manager.CurrentUser;
                var account = SEMObjectManagementManager.Manager.CurrentAccount;
                if (user == null || user.Children == null || user.Children.Count == 0 || account == null)
                {
                    InitEmptyTreeViewRootNode();
                    treeObject.SelectedNode = null;
                    selectedObjcet = null;
                    OnSEMObjectTreeNodeChanged(null);
                    if (UpdateAccountButton != null)
                    {
                        UpdateAccountButton(account);
                    }
                    return;
                }

                var accounts = user.Children.Where(o => o.ID == account.ID);
                if ((accounts != null) && (accounts.Count() > 0) && (account.Children != null) && (account.Children.Count > 0))
                {
                    var chidrenTemp = account.Children.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus != SEMObjectStatus.New ? 0 : 1);
                    foreach (var sem in chidrenTemp)
                    {
                        TreeNode node = null;

                        node = CreateObjectTreeNode(sem, dicObjTypeImages[sem.ObjectDetailType]);

                        AddRootNode(node);

                        if (isLoadChildNode && (account.LocalState & SEMObjectStates.Locked) != SEMObjectStates.Locked)
                        {
                            LoadChildNode(node, true);
                        }

                    }
                }

                ExpandNodes(treeObject.Nodes);

                if (0 >= treeObject.Nodes.Count)
                {
                    InitEmptyTreeViewRootNode();
                }
                if (treeObject.Nodes.Count > 0)
                {
                    treeObject.SelectedNode = null;
                    SelectedObj = null;
                }

                if (UpdateAccountButton != null)
                {
                    UpdateAccountButton(account);
                }

                TreeViewBugResolver.ResolveBug(treeObject);
                TreeViewHorScrollBarAlignLeft.ScrollBarAlgnLeft(treeObject);
            });

            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Builds the subtree below node from its tagged object's Children. A node without a
        /// SEMObjectBase tag, or with no children, is left as it is.
        /// </summary>
        protected override void LoadChildNode(TreeNode node, bool isRecursiveLoad)
        {
            var semObj = node.Tag as SEMObjectBase;
            if (semObj == null)
                return;
            if (semObj.Children == null || semObj.Children.Count <= 0)
                return;

            // Children use the same order as root nodes: not-New before New, then by name within
            // each group, because the second OrderBy is stable. Only the kinds the tree shows get
            // nodes (an ad group's children are its creatives).
            var childrenObjs = semObj.Children.Where(IsEffectiveSEMObject).OrderBy(c => c.Name).OrderBy(c => c.LocalStatus != SEMObjectStatus.New ? 0 : 1);
            if (childrenObjs.Count() > 0)
            {
                foreach (var childObj in childrenObjs)
                {
                    var childNode = CreateObjectTreeNode(childObj,
                        dicObjTypeImages[childObj.ObjectDetailType]);

                    // Keywords are leaves, and locked objects get a node but no subtree; a locked
                    // ad group shows with no keywords under it.
                    if (childObj.ObjectType != this.leafLevel)
                    {
                        if (isRecursiveLoad && (childObj.LocalState & SEMObjectStates.Locked) != SEMObjectStates.Locked)
                        {
                            LoadChildNode(childNode, true);
                        }
                    }

                    // Each child's own subtree is built before it is attached to node.
                    node.Nodes.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Only campaigns, ad groups and keywords get nodes. A null object or an account is not
        /// shown.
        /// </summary>
        protected override bool IsEffectiveSEMObject(SEMObjectBase adObject)
        {
            return adObject != null &&
            (
                adObject.ObjectType == SEMObjectType.Campaign ||
                adObject.ObjectType == SEMObjectType.AdGroup ||
                adObject.ObjectType == SEMObjectType.BeidouKeyword);
        }



        /// <summary>
        /// Account gives [account] (it has no node, so a new campaign goes to the top), campaign
        /// gives [campaign], ad group gives [its campaign, ad group] (campaigns are the tree's top
        /// nodes), and keyword gives [its parent ad group, keyword]. Any other type returns null.
        /// </summary>
        protected override List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject)
        {
            List<SEMObjectBase> searchFlag = null;

            switch (adObject.ObjectType)
            {
                case SEMObjectType.Account:
                case SEMObjectType.Campaign:
                    searchFlag = new List<SEMObjectBase>(1);
                    searchFlag.Add(adObject);
                    break;
                case SEMObjectType.AdGroup:
                    searchFlag = new List<SEMObjectBase>(2);
                    searchFlag.Add(adObject.Parent);
                    searchFlag.Add(adObject);
                    break;
                case SEMObjectType.BeidouKeyword:
                    searchFlag = new List<SEMObjectBase>(3);
                    searchFlag.Add(adObject.Parent);
                    searchFlag.Add(adObject);
                    break;
            }
            return searchFlag;
        }

        protected override void UpdateObjectTreeNodeToolTipText(TreeNode node)
        {
            // A node without a SEMObjectBase tag keeps its current tooltip.
            if (node == null || !(node.Tag is SEMObjectBase))
                return;

            node.ToolTipText = ToolTipTextOf(node.Tag as SEMObjectBase);
        }

        /// <summary>
        /// The tooltip of an object's node (also used for the account button of the middle panels).
        /// </summary>
        public static string ToolTipTextOf(SEMObjectBase objSemBase)
        {
            var tempStatusText = string.Empty;

            var status = objSemBase.LocalStatus;
            switch (status)
            {
                case SEMObjectStatus.Unchanged:
                    // An unchanged object with a changed descendant is shown as Changed, so the
                    // edits below it are visible from the parent.
                    if (objSemBase.HasChangedChild)
                    {
                        tempStatusText = SR.AdObjectNodeToolTip_Status_Changed;
                    }
                    else
                    {
                        tempStatusText = string.Empty;
                    }
                    break;
                case SEMObjectStatus.New:
                    tempStatusText = SR.AdObjectNodeToolTip_Status_New;
                    break;
                case SEMObjectStatus.Changed:
                    tempStatusText = SR.AdObjectNodeToolTip_Status_Changed;
                    break;
                case SEMObjectStatus.Deleted:
                    tempStatusText = SR.AdObjectNodeToolTip_Status_Deleted;
                    break;
                // Any other status adds no status text.
                default:
                    break;
            }

            var tempStateText = string.Empty;
            var state = objSemBase.LocalState;

            // Only the first matching flag is used, with account flags checked before campaign
            // flags. An object with both AccountWarning and CampaignDownloadError shows only the
            // warning text.
            if ((state & SEMObjectStates.AccountDownloadError) == SEMObjectStates.AccountDownloadError)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_DownloadError;
            }
            else if ((state & SEMObjectStates.AccountUploadError) == SEMObjectStates.AccountUploadError)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_UploadError;
            }
            else if ((state & SEMObjectStates.AccountError) == SEMObjectStates.AccountError)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_Error;
            }
            else if ((state & SEMObjectStates.AccountWarning) == SEMObjectStates.AccountWarning)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_WARNING;
            }
            else if ((state & SEMObjectStates.CampaignDownloadError) == SEMObjectStates.CampaignDownloadError)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_DownloadError;
            }
            else if ((state & SEMObjectStates.CampaignUploadError) == SEMObjectStates.CampaignUploadError)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_UploadError;
            }
            else if ((state & SEMObjectStates.CampaignError) == SEMObjectStates.CampaignError)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_Error;
            }
            else if ((state & SEMObjectStates.CampaignWarning) == SEMObjectStates.CampaignWarning)
            {
                tempStateText = SR.AdObjectNodeToolTip_State_WARNING;
            }

            var toolTipText = string.Empty;
            if (!string.IsNullOrEmpty(tempStatusText)
                && !string.IsNullOrEmpty(tempStateText))
            {
                // Both parts are joined with the join text and spaces. For example, a New object
                // with CampaignError gives the New text, a space, the join text, a space and the
                // Error text.
                toolTipText = tempStatusText + " " + SR.AdObjectNodeToolTip_Status_And_State_JoinChar + " " + tempStateText;
            }
            else if (!string.IsNullOrEmpty(tempStatusText))
            {
                toolTipText = tempStatusText;
            }
            else if (!string.IsNullOrEmpty(tempStateText))
            {
                toolTipText = tempStateText;
            }

            // Returns an empty string, not null, when neither part applies, such as for an
            // unchanged object with no flags.
            return string.IsNullOrEmpty(toolTipText) ? string.Empty : toolTipText;
        }

        protected override void UpdateAllObjectTreeNodeToolTipText(TreeNodeCollection nodes)
        {
            if (nodes == null || nodes.Count <= 0)
                return;

            // Depth-first: each node is updated before its descendants.
            foreach (TreeNode node in nodes)
            {
                UpdateObjectTreeNodeToolTipText(node);

                if (node.Nodes.Count > 0)
                { UpdateAllObjectTreeNodeToolTipText(node.Nodes); }
            }
        }

        protected override SEMObjectImageStatus? GetImageStatus(SEMObjectBase semObj)
        {
            // Delegates to the static method so the tree and the account button use the same image
            // rules.
            return ImageStatusOf(semObj);
        }

        /// <summary>
        /// The state image of an object's node, or null for its plain type image (also used for
        /// the account button of the middle panels).
        /// </summary>
        public static SEMObjectImageStatus? ImageStatusOf(SEMObjectBase semObj)
        {
            SEMObjectImageStatus? tempStatus = null;

            // Locked takes priority over every error or warning flag.
            if ((semObj.LocalState & SEMObjectStates.Locked) == SEMObjectStates.Locked)
            {
                tempStatus = SEMObjectImageStatus.Locked;
            }
            else if ((semObj.LocalState & SEMObjectStates.AccountDownloadError) == SEMObjectStates.AccountDownloadError)
            {
                tempStatus = SEMObjectImageStatus.DownloadError;
            }
            else if ((semObj.LocalState & SEMObjectStates.AccountUploadError) == SEMObjectStates.AccountUploadError)
            {
                tempStatus = SEMObjectImageStatus.UploadError;
            }

            #region for error

            else if ((semObj.LocalState & SEMObjectStates.AccountError) == SEMObjectStates.AccountError)
            {
                // Only accounts, campaigns and ad groups have error images. For any other type the
                // result stays null and the type image is used. Because this is an else-if chain,
                // the campaign flags below are then not checked either.
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        tempStatus = SEMObjectImageStatus.AccountError;
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        tempStatus = SEMObjectImageStatus.CampaignError;
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        tempStatus = SEMObjectImageStatus.AdGroupError;
                        break;
                    default:
                        break;
                }
            }

            #endregion

            #region for warning

            else if ((semObj.LocalState & SEMObjectStates.AccountWarning) == SEMObjectStates.AccountWarning)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        tempStatus = SEMObjectImageStatus.AccountWarning;
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        tempStatus = SEMObjectImageStatus.CampaignWarning;
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        tempStatus = SEMObjectImageStatus.AdGroupWarning;
                        break;
                    default:
                        break;
                }
            }

            #endregion

            #region for beidou campaign has download-error -error -warning status

            else if ((semObj.LocalState & SEMObjectStates.CampaignDownloadError) == SEMObjectStates.CampaignDownloadError)
            {
                tempStatus = SEMObjectImageStatus.DownloadError;
            }
            else if ((semObj.LocalState & SEMObjectStates.CampaignUploadError) == SEMObjectStates.CampaignUploadError)
            {
                tempStatus = SEMObjectImageStatus.UploadError;
            }
            else if ((semObj.LocalState & SEMObjectStates.CampaignError) == SEMObjectStates.CampaignError)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        tempStatus = SEMObjectImageStatus.AccountError;
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        tempStatus = SEMObjectImageStatus.CampaignError;
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        tempStatus = SEMObjectImageStatus.AdGroupError;
                        break;
                    default:
                        break;
                }
            }
            else if ((semObj.LocalState & SEMObjectStates.CampaignWarning) == SEMObjectStates.CampaignWarning)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        tempStatus = SEMObjectImageStatus.AccountWarning;
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        tempStatus = SEMObjectImageStatus.CampaignWarning;
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        tempStatus = SEMObjectImageStatus.AdGroupWarning;
                        break;
                    default:
                        break;
                }
            }

            #endregion

            return tempStatus;
        }

        protected override void UpdateObjectTreeNodeStateImage(TreeNode node)
        {
            // Picks the node's font, colour and image from the tagged object's status and state.
            // Only the image index is written conditionally.
            var imageIndex = 0;

            var semObj = node.Tag as SEMObjectBase;
            var treeViewObject = GetTreeViewObject();

            if (semObj != null && treeViewObject != null)
            {

                // New is italic, Deleted is grey strikeout, and Changed or having a changed child
                // is bold. Anything else is regular. Each call creates a new Font from the tree's
                // font.
                if (semObj.LocalStatus == SEMObjectStatus.New)
                {
                    var newFont = new Font(treeViewObject.Font, FontStyle.Italic);
                    node.NodeFont = newFont;
                    node.ForeColor = treeViewObject.ForeColor;
                }
                else if (semObj.LocalStatus == SEMObjectStatus.Deleted)
                {
                    var newFont = new Font(treeViewObject.Font, FontStyle.Strikeout);
                    node.ForeColor = Color.Gray;
                    node.NodeFont = newFont;
                }
                else if (semObj.LocalStatus == SEMObjectStatus.Changed || semObj.HasChangedChild)
                {
                    var newFont = new Font(treeViewObject.Font, FontStyle.Bold);
                    node.NodeFont = newFont;
                    node.ForeColor = treeViewObject.ForeColor;
                }
                else
                {
                    var newFont = new Font(treeViewObject.Font, FontStyle.Regular);
                    node.ForeColor = treeViewObject.ForeColor;
                    node.NodeFont = newFont;
                }

                // A Beidou campaign with more than 100 children turns red. With 101 it is red;
                // with exactly 100 it keeps the colour chosen above.
                if (semObj.ObjectType == SEMObjectType.Campaign
                    && semObj.SearchEngineID == SearchEngineType.Beidou
                    && semObj.Children != null
                    && semObj.Children.Count > 100)
                {
                    node.ForeColor = Color.Red;
                }

                SEMObjectImageStatus? tempStatus = GetImageStatus(semObj);
                if (tempStatus.HasValue)
                {
                    imageIndex = dicObjStatusImages[tempStatus.Value];

                    // A campaign with an upload error is also drawn in red, on top of its
                    // upload-error image.
                    if (semObj.ObjectType == SEMObjectType.Campaign && tempStatus == SEMObjectImageStatus.UploadError && tempStatus.HasValue)
                    {
                        node.ForeColor = Color.Red;
                    }
                }
                else
                {
                    imageIndex = dicObjTypeImages[semObj.ObjectDetailType];
                }
            }
            else
            {
                // A node with no SEMObjectBase tag, or a missing tree, gets index -1.
                imageIndex = -1;
            }

            // Setting SelectedImageIndex as well keeps the icon unchanged when the node is
            // selected. The check skips the assignment when nothing changed.
            if (node.ImageIndex != imageIndex)
            {
                node.ImageIndex = node.SelectedImageIndex = imageIndex;
            }
        }

        #region drag node event

        protected override void TreeViewObject_ItemDrag(object sender, ItemDragEventArgs e)
        {//更换AD组',拖拽代码实现的
            // The dragged node is kept in sourceNode so DragDrop can read its object later.
            this.sourceNode = (TreeNode)e.Item;

            var sourceObj = this.sourceNode.Tag as SEMObjectBase;
            // Only keyword nodes start a drag. Dragging any other node records it but does nothing
            // more.
            if (sourceObj != null && sourceObj.ObjectType == SEMObjectType.BeidouKeyword)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        protected override void TreeViewObject_DragDrop(object sender, DragEventArgs e)
        {//更换AD组',拖拽代码实现的
            // The drop event gives screen coordinates, which must be converted to tree client
            // coordinates before GetNodeAt can find the target.
            var toPoint = treeViewObject.PointToClient(new Point(e.X, e.Y));
            var toNode = treeViewObject.GetNodeAt(toPoint);
            if (toNode == null)
                return;

            // The target type is not checked here. DragOver sets the effect to None for every node
            // except ad groups, and WinForms raises DragDrop only when the effect allows a drop.
            var fromObj = (SEMObjectBase)this.sourceNode.Tag;
            var toObj = (SEMObjectBase)toNode.Tag;
            OnNodeMoved(fromObj, toObj);
        }

        protected override void OnNodeMoved(SEMObjectBase fromSemObj, SEMObjectBase toSemObj)
        {
            // The moved event is raised only when a handler is subscribed. The handler receives
            // the source and target objects, not the nodes.
            if (nodeMoved != null)
            {
                nodeMoved(this, new DragArgs(fromSemObj, toSemObj));
            }
        }


        /// <summary>
        /// Does nothing here; DragOver decides the effect for each node under the pointer.
        /// </summary>
        protected override void TreeViewObject_DragEnter(object sender, DragEventArgs e)
        {
        }

        protected override void TreeViewObject_DragOver(object sender, DragEventArgs e)
        {
            Point toPoint = treeViewObject.PointToClient(new Point(e.X, e.Y));
            TreeNode toNode = treeViewObject.GetNodeAt(toPoint);
            // Over empty space the effect keeps its previous value.
            if (toNode != null)
            {
                SEMObjectBase sem = toNode.Tag as SEMObjectBase;

                // Only an ad group node accepts the dragged keyword as a move.
                if (sem.ObjectType == SEMObjectType.AdGroup)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        #endregion

        protected override void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicks on a real node record its object. Clicks on the placeholder root clear the
            // recorded object after raising the node-clicked event.
            if (e.Node != this.emptyTreeViewRoot)
            {
                // A WinForms tree does not select a node on right-click by itself, so it is
                // selected here before any context menu uses it.
                if (e.Button == MouseButtons.Right)
                {
                    treeViewObject.SelectedNode = e.Node;
                }
                var node = e.Node;
                var sem = node.Tag as SEMObjectBase;
                // selectedObjcet becomes null when the node's tag is not a SEMObjectBase.
                selectedObjcet = sem;
            }
            else
            {
                OnNodeClicked(sender, e);
                selectedObjcet = null;
            }
        }

        protected override void TreeViewObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            base.TreeViewObject_AfterSelect(sender, e);
        }

        protected override void InitTreeViewNodeImageData()
        {
            base.InitTreeViewNodeImageData();
            // The base gives the account, campaign and ad group images to the Phoenix types; this
            // tree's nodes are the Beidou ones.
            int index;
            // The campaign and ad-group entries are copied only when the Phoenix account image
            // exists. They read the Phoenix campaign and ad-group entries directly.
            if (dicObjTypeImages.TryGetValue(SEMObjectDetailType.PhoenixAccount, out index))
            {
                dicObjTypeImages[SEMObjectDetailType.BeidouAccount] = index;
                dicObjTypeImages[SEMObjectDetailType.BeidouCampaign] = dicObjTypeImages[SEMObjectDetailType.PhoenixCampaign];
                dicObjTypeImages[SEMObjectDetailType.BeidouAdGroup] = dicObjTypeImages[SEMObjectDetailType.PhoenixAdGroup];
            }
        }

        public override void SelectTreeNode(SEMObjectBase semObj)
        {
            // Campaign nodes are never selected through this method; other objects go to the base
            // selection.
            if (semObj.ObjectType == SEMObjectType.Campaign)
            {
                return;
            }
            base.SelectTreeNode(semObj);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during an explicit Dispose, not from a
            // finalizer, then lets the base release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
