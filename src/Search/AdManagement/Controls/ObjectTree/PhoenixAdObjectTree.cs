/*
 * Shows one search engine's ad objects in a Windows Forms tree: the current account's children are
 * the root nodes, and their descendants hang beneath them down to the ad group level. The tree is
 * kept in step through change-service notifications, which are moved onto the UI thread with
 * BeginInvoke or Invoke and then passed to the base class's AddNewNodes, UpdateNodes, RemoveNodes
 * or LoadRootNode. Each node carries its SEMObjectBase in Tag, and the tooltip text and status
 * image are both worked out from that object's LocalStatus and LocalState. Ad group nodes can be
 * dragged onto campaign nodes, which raises nodeMoved with both objects. A node click switches the
 * shared quick editor into grid view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.CultureChanger;

using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    /// <summary>
    /// Tree control for the Phoenix search engine. Its depth and expansion behaviour come from the
    /// leafLevel and expandLevel fields it sets on the base class.
    /// </summary>
    public class PhoenixAdObjectTree : EditorObjectTree
    {
        /// <summary>
        /// Designer container. It is created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public PhoenixAdObjectTree()
        {
            InitializeComponent();

            InitEmptyTreeViewRootNode();

            // AdGroup is the deepest level that gets nodes, because LoadChildNode does not recurse
            // below this type. Campaign is handed to the base class as the expansion level.
            leafLevel = SEMObjectType.AdGroup;
            expandLevel = SEMObjectType.Campaign;
            searchEngine = SearchEngineType.Phoenix;

            // The DownloadFinished subscription waits for Load rather than running here. Dispose
            // removes it again.
            this.Load += new EventHandler(PhoenixAdObjectTree_Load);

            InitTreeVeiwStyleName(); 
        }

        private void PhoenixAdObjectTree_Load(object sender, EventArgs e)
        {
            DownloadManager.Manager.DownloadFinished += new EventHandler<SEMManagementProgressEventArgs>(Manager_DownloadFinished);
        }

        protected override void InitEmptyTreeViewRootNode()
        {
        }

        /// <summary>
        /// Selects and expands the node for semObj, and focuses the tree. Objects that
        /// IsEffectiveSEMObject rejects are ignored, as are calls made while the tree is missing or
        /// empty. If the object has no node, the selection is cleared instead.
        /// </summary>
        public override void SelectTreeNode(SEMObjects.SEMObjectBase semObj)
        {
            SEMObjectTreeView semObjTreeView = GetTreeViewObject();
            if (semObjTreeView == null)
            {
                return;
            }

            if (0 >= semObjTreeView.Nodes.Count)
            {
                return;
            }

            if (IsEffectiveSEMObject(semObj))
            {
                TreeNode node = FindAdObjectTreeNode(semObj, true);
                if (node == null)
                {
                    semObjTreeView.SelectedNode = null;
                    semObjTreeView.Select();
                    return;
                }
                // The selection is reset to null first, so that assigning the node afterwards
                // counts as a change even when it was already selected.
                semObjTreeView.SelectedNode = null;
                semObjTreeView.SelectedNode = node;
                semObjTreeView.Select();
                semObjTreeView.SelectedNode.Expand();
            }
        }

        /// <summary>
        /// Status and state texts come from SR, so a culture change needs every tooltip in the tree
        /// rebuilt.
        /// </summary>
        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            UpdateAllObjectTreeNodeToolTipText(treeViewObject.Nodes);
        }

        /// <summary>
        /// Adds a node for a single new object. Accounts are skipped because accounts never become
        /// nodes here; the account's children are the roots.
        /// </summary>
        protected override void _changeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            SEMObjectBase adObj = e.Component as SEMObjectBase;
            if (adObj == null || adObj is SEMAccountBase)
            {
                return;
            }

            Action action = delegate
            {
                AddNewNodes(new SEMObjectBase[] { adObj });
                OnAddSEMObject();
            };
            // Change-service events may arrive on a worker thread. In that case the tree work is
            // queued to the UI thread, and this method returns before that work runs.
            if (InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }

            // This runs on the calling thread right away, so it may run before the queued node
            // insert has happened.
            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        /// <summary>
        /// Refreshes the node for one changed object and then raises the value-changed notification
        /// with that same one-element array.
        /// </summary>
        protected override void _changeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            SEMObjectBase adObj = e.Component as SEMObjectBase;
            if (adObj == null)
            {
                return;
            }

            Action action = delegate
            {
                SEMObjectBase[] objs = new SEMObjectBase[] { adObj };

                UpdateNodes(objs);
                OnNodeValueChanged(objs);
            };
            if (InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Removes the node of one deleted object. As in the add handler, UpdateLeastParentType is
        /// called at once on the calling thread.
        /// </summary>
        protected override void _changeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            SEMObjectBase adObj = e.Component as SEMObjectBase;
            if (adObj == null)
            {
                return;
            }

            Action action = delegate
                {
                    RemoveNodes(new SEMObjectBase[] { adObj });
                };

            if (InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }

            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        /// <summary>
        /// Batch add. If any component in the batch is an account, the whole batch is dropped.
        /// </summary>
        protected override void _changeService_ComponentsAdded(object sender, ComponentsEventArgs e)
        {
            if (e.Components != null 
                && e.Components.Cast<object>().OfType<SEMAccountBase>().Count() > 0)
            {
                return;
            }

            // Components are grouped by ParentID, and each group goes to AddNewNodes on its own
            // call. For example, three ad groups under campaign A and one under campaign B make
            // two calls, with lists of 3 and 1.
            var groupsByParent = e.Components.Cast<SEMObjectBase>()
                .GroupBy(semObj => semObj.ParentID,
                         semObj => semObj);

            foreach (var item in groupsByParent)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new Action<IEnumerable<SEMObjectBase>>(AddNewNodes), item.ToList<SEMObjectBase>());
                }
                else
                {
                    AddNewNodes(item.ToList());
                }
            }

            // The fallback selection of the tree only happens when the event came from another
            // thread. It is queued after the group inserts, so it runs once they have finished.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                    {
                        if (GetTreeViewObject().SelectedNode == null)
                        {
                            SelectedTree();
                        }
                    }));
            }

            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        /// <summary>
        /// Batch update. A null or empty batch returns early; otherwise every component is cast to
        /// SEMObjectBase and the whole sequence is refreshed and reported in one call.
        /// </summary>
        protected override void _changeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e)
        {
            if (e.Components == null || 0 >= e.Components.Cast<SEMObjectBase>().Count())
            {
                return;
            }

            IEnumerable<SEMObjectBase> semObjs = e.Components.Cast<SEMObjectBase>();
            Action action = delegate
            {
                UpdateNodes(semObjs);
                OnNodeValueChanged(semObjs);
            };

            if (InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Batch removal. It follows the same empty check and thread handoff as the batch update.
        /// </summary>
        protected override void _changeService_ComponentsRemoved(object sender, ComponentsEventArgs e)
        {
            if (e.Components == null || 0 >= e.Components.Cast<SEMObjectBase>().Count())
            {
                return;
            }

            IEnumerable<SEMObjectBase> semObjs = e.Components.Cast<SEMObjectBase>();
             Action action = delegate
             {
                 RemoveNodes(semObjs);
             };

             if (InvokeRequired)
             {
                 this.BeginInvoke(action);
             }
             else
             {
                 action();
             }
        }

        /// <summary>
        /// A full load rebuilds the tree. It uses the blocking Invoke, so the caller waits until
        /// the rebuild has finished.
        /// </summary>
        protected override void _changeService_ComponentsLoaded(object sender, ComponentsEventArgs e)
        {
            Action action = delegate
            {
                LoadRootNode(true);
            };

             if (InvokeRequired)
             {
                 this.Invoke(action);
             }
             else
             {
                 action();
             }
        }

        /// <summary>
        /// Rebuilds the tree from scratch for the current user and account. Afterwards no node is
        /// selected, and SetRootAccount has been raised if anyone subscribed.
        /// </summary>
        public override void LoadRootNode(bool isLoadChildNode)
        {
            Action action = delegate
            {
                SEMObjectTreeView semObjTreeView = GetTreeViewObject();
                if (semObjTreeView == null)
                {
                    return;
                }

                // The tree is cleared before any checks, so an empty result leaves an empty tree
                // and does not keep stale nodes.
                semObjTreeView.Nodes.Clear();

                SEMObjectBase user = SEMObjectManagementManager.Manager.CurrentUser;
                SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;

                // With no user, no user children or no current account, the selection and
                // selectedObjcet are cleared. The change notification is then raised with null so
                // that listeners clear their views as well.
                if (user == null || user.Children == null || 0 == user.Children.Count || currentAccount == null)
                {
                    InitEmptyTreeViewRootNode();
                    semObjTreeView.SelectedNode = null;
                    selectedObjcet = null;

                    OnSEMObjectTreeNodeChanged(null);
                    return;
                }

                // The current account only gets root nodes if it is one of the user's children,
                // matched by ID.
                IEnumerable<SEMObjectBase> enumerable = user.Children.Where(account => { return account.ID == currentAccount.ID; });
                if (enumerable != null &&
                    0 < enumerable.Count() &&
                    currentAccount.Children != null &&
                    0 < currentAccount.Children.Count)
                {
                    // Root nodes are added in name order, and LoadChildNode sorts each level the
                    // same way.
                    IEnumerable<SEMObjectBase> enumerableSorted = currentAccount.Children.OrderBy(c => c.Name);
                    foreach (SEMObjectBase child in enumerableSorted)
                    {
                        TreeNode node = null;
                        // dicObjTypeImages is indexed directly by ObjectDetailType, so each detail
                        // type that reaches here needs an entry.
                        node = CreateObjectTreeNode(child, dicObjTypeImages[child.ObjectDetailType]);

                        AddRootNode(node);

                        // Children are only loaded when isLoadChildNode is true and the account's
                        // LocalState does not have the Locked flag. A locked account therefore
                        // shows its top-level nodes with nothing beneath them.
                        if (isLoadChildNode && (SEMObjectStates.Locked != (currentAccount.LocalState & SEMObjectStates.Locked)))
                        {
                            LoadChildNode(node, true);
                        }
                    }
                }

                ExpandNodes(semObjTreeView.Nodes);

                if (0 >= semObjTreeView.Nodes.Count)
                {
                    InitEmptyTreeViewRootNode();
                }

                // After loading, the selection is always cleared. Callers that want a node
                // selected must call SelectTreeNode afterwards.
                if (semObjTreeView.Nodes.Count > 0)
                {
                    semObjTreeView.SelectedNode = null;
                    SelectedObj = null;
                }

                if (SetRootAccount != null)
                {
                    SetRootAccount.Invoke();
                }

                // These two helpers work on the finished tree, so they run last, after all nodes
                // are added and expanded.
                TreeViewBugResolver.ResolveBug(semObjTreeView);
                TreeViewHorScrollBarAlignLeft.ScrollBarAlgnLeft(semObjTreeView);
            };
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Adds node's children as new tree nodes, sorted by Name. With isRecursiveLoad it also
        /// descends into each child, stopping at nodes of the leafLevel type and at children whose
        /// LocalState is Locked. A locked child still gets its own node but no descendants.
        /// </summary>
        protected override void LoadChildNode(TreeNode node, bool isRecursiveLoad)
        {
            SEMObjectBase semObj = node.Tag as SEMObjectBase;

            if (semObj == null
                || semObj.Children == null
                || 0 >= semObj.Children.Count)
            {
                return;
            }

            IEnumerable<SEMObjectBase> children = semObj.Children.OrderBy(c => c.Name);

            if (children.Count() > 0)
            {
                TreeNode child;
                foreach (SEMObjectBase c in children)
                {
                    child = CreateObjectTreeNode(c, dicObjTypeImages[c.ObjectDetailType]);

                    // A child of the leafLevel type (AdGroup) is added without being descended
                    // into, so the tree ends at ad groups.
                    if (!(c.ObjectType == leafLevel))
                    {
                        if (isRecursiveLoad && (SEMObjectStates.Locked != (c.LocalState & SEMObjectStates.Locked)))
                        {
                            LoadChildNode(child, true);
                        }
                    }

                    // The child is attached only after its own subtree has been built, so each
                    // node is filled in before it joins the tree.
                    node.Nodes.Add(child);
                }
            }
        }

        /// <summary>
        /// Only account, campaign and ad group objects can be selected or located in this tree. Any
        /// other type, or null, is rejected.
        /// </summary>
        protected override bool IsEffectiveSEMObject(SEMObjectBase adObject)
        {
            return (adObject != null &&
                (adObject.ObjectType == SEMObjectType.Account ||
                adObject.ObjectType == SEMObjectType.Campaign ||
                adObject.ObjectType == SEMObjectType.AdGroup));
        }

        /// <summary>
        /// Builds the list of objects that the base class uses to find a node. An account or
        /// campaign path holds just that object, and an ad group path holds its parent and then the
        /// ad group. For any other type the result is null.
        /// </summary>
        protected override List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject)
        {
            List<SEMObjectBase> path = null;
            switch (adObject.ObjectType)
            {
                case SEMObjectType.Account:
                    path = new List<SEMObjectBase>(1);
                    path.Add(adObject);
                    break;
                case SEMObjectType.Campaign:
                    path = new List<SEMObjectBase>(2);
                    path.Add(adObject);
                    break;
                case SEMObjectType.AdGroup:
                    path = new List<SEMObjectBase>(3);
                    path.Add(adObject.Parent);
                    path.Add(adObject);
                    break;
            }

            return path;
        }

        /// <summary>
        /// Sets a node's tooltip from its object. The status part comes from LocalStatus, the state
        /// part from the error bits in LocalState, and both are joined when both are present.
        /// </summary>
        protected override void UpdateObjectTreeNodeToolTipText(TreeNode node)
        {
            if (node == null)
            {
                return;
            }

            SEMObjectBase semObj = node.Tag as SEMObjectBase;

            if (semObj == null)
            {
                return;
            }

            string semStatusText = string.Empty;
            switch (semObj.LocalStatus)
            {
                case SEMObjectStatus.None:
                    // An unchanged object whose descendants have changes is still shown with the
                    // Changed text.
                    if (semObj.HasChangedChild)
                    {
                        semStatusText = SR.AdObjectNodeToolTip_Status_Changed;
                    }
                    else
                    {
                        semStatusText = string.Empty;
                    }

                    break;
                case SEMObjectStatus.New:
                    semStatusText = SR.AdObjectNodeToolTip_Status_New;
                    break;
                case SEMObjectStatus.Changed:
                    semStatusText = SR.AdObjectNodeToolTip_Status_Changed;
                    break;
                case SEMObjectStatus.Deleted:
                    semStatusText = SR.AdObjectNodeToolTip_Status_Deleted;
                    break;
            }

            string semStateText = string.Empty;
            SEMObjectStates states = semObj.LocalState;
            // The three values are bit masks tested against LocalState, one mask per error group,
            // and each one has its own tooltip text.
            int statesError = 73;
            int statesUploadError = 544;
            int statesDownloadError = 272;
            int[] stateGroups = new int[3]{statesError,
                                          statesUploadError,
                                          statesDownloadError};
            // i counts the groups that match. When states_c of them (two) have matched, one
            // combined Errors text replaces the single-group text and the loop ends.
            int i = 0, states_c = 2;
            int setBits = 0;

            foreach (int item in stateGroups)
            {
                setBits = 0;
                // setBits holds only the bits of the current group that are set. The checks below go
                // in a fixed order: error, then upload error, then download error.
                if (0 < (setBits = (item & (int)states)))
                {
                    i++;

                    if (states_c <= i)
                    {
                        semStateText = SR.AdObjectNodeToolTip_State_Errors;
                        break;
                    }

                    // These checks test setBits against each mask in turn, so the first mask that
                    // shares a set bit decides the text. For example, if only the second group
                    // matches, i becomes 1 and the upload error text is chosen.
                    if (0 < (setBits & statesError))
                    {
                        semStateText = SR.AdObjectNodeToolTip_State_Error;
                    }
                    else if (0 < (setBits & statesUploadError))
                    {
                        semStateText = SR.AdObjectNodeToolTip_State_UploadError;
                    }
                    else if (0 < (setBits & statesDownloadError))
                    {
                        semStateText = SR.AdObjectNodeToolTip_State_DownloadError;
                    }
                }
            }

            string toolTipText = string.Empty;
            // Both parts present gives "status join state", with the localized join text between
            // them. If only one part is present, it is used alone, and if neither is, the tooltip
            // is empty.
            if (!string.IsNullOrEmpty(semStatusText) && !string.IsNullOrEmpty(semStateText))
            {
                toolTipText = semStatusText + " " + SR.AdObjectNodeToolTip_Status_And_State_JoinChar + " " + semStateText;
            }
            else if (!string.IsNullOrEmpty(semStatusText))
            {
                toolTipText = semStatusText;
            }
            else if (!string.IsNullOrEmpty(semStateText))
            {
                toolTipText = semStateText;
            }

            node.ToolTipText = string.IsNullOrEmpty(toolTipText) ? string.Empty : toolTipText;
        }

        /// <summary>
        /// Refreshes tooltips depth-first, doing each node before its children, across the whole
        /// collection passed in.
        /// </summary>
        protected override void UpdateAllObjectTreeNodeToolTipText(TreeNodeCollection nodes)
        {
            if (nodes == null || 0 >= nodes.Count)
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

        /// <summary>
        /// Picks the overlay image for an object by priority: Locked, then download error, then
        /// upload error, then error, then warning. Each error or warning check also counts the
        /// matching Descendent flag, and the first match wins. The result stays null when nothing
        /// matches. For example, an object that is both locked and has a download error shows only
        /// Locked.
        /// </summary>
        protected override Nullable<SEMObjectImageStatus> GetImageStatus(SEMObjectBase semObj)
        {
            Nullable<SEMObjectImageStatus> status = new Nullable<SEMObjectImageStatus>();
            if ((semObj.LocalState & SEMObjectStates.Locked) == SEMObjectStates.Locked)
            {
                status = SEMObjectImageStatus.Locked;
                return status;
            }
            if ((semObj.LocalState & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError ||
                        (semObj.LocalState & SEMObjectStates.DescendentDownloadError) == SEMObjectStates.DescendentDownloadError)
            {
                status = SEMObjectImageStatus.DownloadError;
                return status;
            }
            if ((semObj.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError ||
                       (semObj.LocalState & SEMObjectStates.DescendentUploadError) == SEMObjectStates.DescendentUploadError)
            {
                status = SEMObjectImageStatus.UploadError;
                return status;
            }
            if ((semObj.LocalState & SEMObjectStates.Error) == SEMObjectStates.Error ||
                        (semObj.LocalState & SEMObjectStates.DescendentError) == SEMObjectStates.DescendentError)
            {
                // Error and warning images differ by object level. A detail type other than the
                // three Phoenix ones leaves status null even though the flag is set.
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        status = SEMObjectImageStatus.AccountError;
                        break;
                    case SEMObjectDetailType.PhoenixCampaign:
                        status = SEMObjectImageStatus.CampaignError;
                        break;
                    case SEMObjectDetailType.PhoenixAdGroup:
                        status = SEMObjectImageStatus.AdGroupError;
                        break;
                }
                return status;
            }
            if ((semObj.LocalState & SEMObjectStates.ValidationWarning) == SEMObjectStates.ValidationWarning ||
                        (semObj.LocalState & SEMObjectStates.DescendentWarning) == SEMObjectStates.DescendentWarning)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        status = SEMObjectImageStatus.AccountWarning;
                        break;
                    case SEMObjectDetailType.PhoenixCampaign:
                        status = SEMObjectImageStatus.CampaignWarning;
                        break;
                    case SEMObjectDetailType.PhoenixAdGroup:
                        status = SEMObjectImageStatus.AdGroupWarning;
                        break;
                }
            }
            return status;
        }

        void Manager_DownloadFinished(object sender, SEMManagementProgressEventArgs e)
        {
        }

        /// <summary>
        /// The dragged node is stored in sourceNode for use by the later DragDrop handler. Only ad
        /// group nodes actually start a drag.
        /// </summary>
        protected override void TreeViewObject_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.sourceNode = (TreeNode)e.Item;

            SEMObjectBase semObj = this.sourceNode.Tag as SEMObjectBase;
            if (semObj != null && semObj.ObjectType == SEMObjectType.AdGroup)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// On drop, the screen point is turned into a tree point to find the target node. Dropping
        /// on empty space does nothing. Otherwise the dragged and target objects go to OnNodeMoved.
        /// </summary>
        protected override void TreeViewObject_DragDrop(object sender, DragEventArgs e)
        {
            Point ptTree = treeViewObject.PointToClient(new Point(e.X, e.Y));
            TreeNode node = treeViewObject.GetNodeAt(ptTree);
            if (node == null)
            {
                return;
            }

            SEMObjectBase fromSemObj = (SEMObjectBase)this.sourceNode.Tag;
            SEMObjectBase toSemObj = (SEMObjectBase)node.Tag;

            OnNodeMoved(fromSemObj, toSemObj);
        }

        /// <summary>
        /// nodeMoved is raised with the dragged object as the source and the drop target as the
        /// destination. Nothing happens when there are no subscribers.
        /// </summary>
        protected override void OnNodeMoved(SEMObjectBase fromSemObj, SEMObjectBase toSemObj)
        {
            if (nodeMoved != null)
            {
                nodeMoved(this, new DragArgs(fromSemObj,toSemObj));
            }
        }

        protected override void TreeViewObject_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Only campaign nodes accept the drop and show the Move effect. Over any other node the
        /// effect is None, and over empty space it is left unchanged.
        /// </summary>
        protected override void TreeViewObject_DragOver(object sender, DragEventArgs e)
        {
            Point ptTree = treeViewObject.PointToClient(new Point(e.X, e.Y));
            TreeNode node = treeViewObject.GetNodeAt(ptTree);
            if (node != null)
            {
                SEMObjectBase semObj = node.Tag as SEMObjectBase;
                if (semObj.ObjectType == SEMObjectType.Campaign)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Clicking any node puts the shared quick editor into grid view if it is not already
        /// there, with the clicked node's object as CurrentParent. A click on the empty placeholder
        /// root is passed on to OnNodeClicked and clears selectedObjcet.
        /// </summary>
        protected override void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            SEMViewMode viewMode = SEMViewMode.Grid;
            bool bActiveViewModel = false;
            if (viewMode != QuickEditorSourceObject.Instance.CurrentViewMode)
            {
                QuickEditorSourceObject.Instance.CurrentParent = e.Node.Tag as SEMObjectBase;
                QuickEditorSourceObject.Instance.CurrentViewMode = viewMode;
                bActiveViewModel = true;
            }

            if (e.Node != emptyTreeViewRoot)
            {
                // A right click selects the node explicitly, because the TreeView does not move
                // the selection on right click by itself.
                if (e.Button == MouseButtons.Right)
                {
                    treeViewObject.SelectedNode = e.Node;
                }

                SEMObjectBase semObj = e.Node.Tag as SEMObjectBase;
                selectedObjcet = semObj;

                // If the view mode was just switched and the node is already selected, AfterSelect
                // will not fire again. The change notification is therefore raised here directly.
                if (bActiveViewModel && e.Node.IsSelected)
                {
                    OnSEMObjectTreeNodeChanged(semObj);
                    return;
                }

                // If the view mode was just switched and the node is not selected, selecting it
                // here fires AfterSelect.
                if (bActiveViewModel)
                {
                    treeViewObject.SelectedNode = e.Node;
                }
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

        /// <summary>
        /// The DownloadFinished handler is removed whether or not disposing is true, so the
        /// download manager keeps no reference to a disposed tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            DownloadManager.Manager.DownloadFinished -= new EventHandler<SEMManagementProgressEventArgs>(Manager_DownloadFinished);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the designer container and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
