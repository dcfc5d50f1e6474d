/*
 * A WinForms tree control that shows one Phoenix account and its folders. It builds the node
 * images from the runtime theme. It loads the tree with the current account as the root, labelled
 * as the all-folders node, and folders as the leaf level. It then keeps the tree in step with
 * change-service events. Add, change and remove handlers pass the affected objects to the base
 * node helpers, on the UI thread, through Invoke or BeginInvoke. Node font, icon and tooltip come
 * from each object's LocalStatus and LocalState flags. The two image dictionaries are shared by
 * every method here, so they must be filled before any node is created.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation;
using GarveRel.Shared.CultureChanger;
using System.Drawing;

namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    /// <summary>
    /// Phoenix监控报表广告树
    /// </summary>
    public class PhoenixMonitorAdObjectTree : EditorObjectTree
    {
        /// <summary>
        /// Designer container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// The order matters here. InitEmptyTreeViewRootNode reads dicObjTypeImages[PhoenixAccount]
        /// for the placeholder root, so that entry must already exist when it runs. leafLevel is
        /// set to Folder so that LoadChildNode does not recurse below folders.
        /// </summary>
        public PhoenixMonitorAdObjectTree()
        {
            InitializeComponent();
            InitEmptyTreeViewRootNode();
            leafLevel = SEMObjectType.Folder;
            searchEngine = SearchEngineType.All;
            InitTreeVeiwStyleName();
        }

        /// <summary>
        /// Each dictionary value is the position of an image in the list, so the Add calls and the
        /// dictionary entries must stay in the same order. For example, Folder_16.png is added
        /// second, so PhoenixFolder maps to 1. When there is no runtime theme, the list and both
        /// dictionaries stay empty.
        /// </summary>
        protected override void InitTreeViewNodeImageData()
        {
            dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();
            dicObjStatusImages = new Dictionary<SEMObjectImageStatus, int>();

            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            ImageList imageList = new ImageList();
            if (theme != null)
            {
                // Index 0. The same Folder_All image is added again at index 9 for AccountNew.
                imageList.Images.Add(theme.GetPixel16Image("Folder_All_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Folder_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Lock_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Download_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Download_Error_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Upload_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Upload_Error_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Folder_Error_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Folder_Warning_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Folder_All_16.png"));
                imageList.Images.Add(theme.GetPixel16Image("Account_Error_16.png"));

                // 百青藤对象层级
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAccount, 0);
                // Every other detail type has no entry, so looking it up with the indexer throws.
                // The ContainsKey filter in _changeService_ComponentsAdded guards against that.
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixFolder, 1);
                // 树节点状态
                dicObjStatusImages.Add(SEMObjectImageStatus.Locked, 2);
                dicObjStatusImages.Add(SEMObjectImageStatus.Download, 3);
                dicObjStatusImages.Add(SEMObjectImageStatus.DownloadError, 4);
                dicObjStatusImages.Add(SEMObjectImageStatus.Upload, 5);
                dicObjStatusImages.Add(SEMObjectImageStatus.UploadError, 6);
                dicObjStatusImages.Add(SEMObjectImageStatus.FolderError, 7);
                dicObjStatusImages.Add(SEMObjectImageStatus.FolderWarning, 8);
                // AccountNew shares the all-folders picture with the account type image.
                dicObjStatusImages.Add(SEMObjectImageStatus.AccountNew, 9);
                dicObjStatusImages.Add(SEMObjectImageStatus.AccountError, 10);

            }
            // The list is assigned even when it is empty, so the tree never keeps an image list
            // from before.
            GetTreeViewObject().ImageList = imageList;
        }

        /// <summary>
        /// Account nodes show the localized all-folders label instead of the account name. After a
        /// culture change, both the placeholder root and the current account's node are relabelled,
        /// and every tooltip is rebuilt, because tooltips are also built from localized strings.
        /// Nodes are only touched when there is a current account.
        /// </summary>
        protected override void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.emptyTreeViewRoot.Text = SR.MonitorObjectTree_AllFolder;

            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                TreeNode nodeCurrentAccount = FindAdObjectTreeNode(SEMObjectManagementManager.Manager.CurrentAccount, false);
                if (nodeCurrentAccount != null)
                    nodeCurrentAccount.Text = SR.MonitorObjectTree_AllFolder;
                // Walks the whole tree recursively from the top-level nodes.
                UpdateAllObjectTreeNodeToolTipText(this.treeViewObject.Nodes);
            }
        }

        /// <summary>
        /// 当有新对象时的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">Session对象的事件参数</param>
        protected override void _changeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            SEMObjectBase adObj = e.Component as SEMObjectBase;
            // Accounts are skipped because the account node is only built by LoadRootNode.
            if (adObj == null || adObj is SEMAccountBase)
            {
                return;
            }

            //更新树中节点
            Action act = () =>
            {
                AddNewNodes(new SEMObjectBase[] { adObj });
                OnAddSEMObject();
                SelectedTree();
            };
            if (this.InvokeRequired)
            {
                // BeginInvoke only posts the work, so the node is added after this handler has
                // returned.
                this.BeginInvoke(act);
            }
            else
            {
                act();
            }

            // When called off the UI thread, this runs right after posting, possibly before the
            // new node exists.
            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        /// <summary>
        /// 当有对象修改时的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">Session对象的事件参数</param>
        protected override void _changeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            SEMObjectBase adObj = e.Component as SEMObjectBase;
            // Accounts pass this check. UpdateNode later ignores everything except folders.
            if (adObj == null)
            {
                return;
            }

            //更新树中节点
            Action act = () =>
            {
                UpdateNodes(new SEMObjectBase[] { adObj });
            };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(act);
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// 当有对象删除时的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">Session对象的事件参数</param>
        protected override void _changeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            SEMObjectBase adObj = e.Component as SEMObjectBase;
            if (adObj == null)
            {
                return;
            }

            //更新树中节点
            Action act = () =>
            {
                RemoveNodes(new SEMObjectBase[] { adObj });
            };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(act);
            }
            else
            {
                act();
            }

            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        /// <summary>
        /// 当对象集合添加后的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">对象集合操作的事件参数</param>
        protected override void _changeService_ComponentsAdded(object sender, ComponentsEventArgs e)
        {
            // A batch that holds even one account is ignored as a whole.
            if (e.Components == null || e.Components.OfType<SEMAccountBase>().Count() > 0)
            {
                return;
            }

            // Grouping by ParentID makes each AddNewNodes call receive only siblings of one
            // parent. ToList materializes the group before it is posted. Only objects the tree has
            // a node image for are added: new ad groups and keywords (the keyword tools save
            // them) have no node here, and looking up their image threw.
            var objEnumable = e.Components.Cast<SEMObjectBase>().Where(semObj => dicObjTypeImages.ContainsKey(semObj.ObjectDetailType))
                .GroupBy(semObj => semObj.ParentID, semObj => semObj);
            foreach (var ojbGroup in objEnumable)
            {
                //更新树中节点
                if (this.InvokeRequired)
                {
                    // Each parent's group is posted as a separate message.
                    this.BeginInvoke(new Action<IEnumerable<SEMObjectBase>>(AddNewNodes), new object[] { ojbGroup.ToList() });
                }
                else
                {
                    AddNewNodes(ojbGroup.ToList());
                }
            }

            //加载的时候，选择根节点
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (this.GetTreeViewObject().SelectedNode == null)
                    {
                        SelectedTree();
                    }
                }));
            }

            QuickEditorSourceObject.Instance.UpdateLeastParentType();
        }

        /// <summary>
        /// 当对象集合发生改变后的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">对象集合操作的事件参数</param>
        protected override void _changeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e)
        {
            if (e.Components == null)
                return;
            // Cast is lazy, so the lambda reads e.Components again when it runs on the UI thread.
            IEnumerable<SEMObjectBase> semObjs = e.Components.Cast<SEMObjectBase>();
            if (semObjs == null || semObjs.Count() <= 0)
                return;

            Action act = () =>
            {
                UpdateNodes(semObjs);
            };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(act);
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// 当对象集合删除后的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">对象集合操作的事件参数</param>
        protected override void _changeService_ComponentsRemoved(object sender, ComponentsEventArgs e)
        {
            if (e.Components == null)
                return;
            // Like _changeService_ComponentsChanged, the lazy sequence is enumerated again inside
            // RemoveNodes.
            IEnumerable<SEMObjectBase> semObjs = e.Components.Cast<SEMObjectBase>();
            if (semObjs == null || semObjs.Count() <= 0)
                return;

            //在树中移除节点
            Action act = () =>
            {
                RemoveNodes(semObjs);
            };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(act);
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// 当对象集装载后的处理函数
        /// </summary>
        /// <param name="sender">事件激发者</param>
        /// <param name="e">对象集合操作的事件参数</param>
        protected override void _changeService_ComponentsLoaded(object sender, ComponentsEventArgs e)
        {
            // A missing or empty loaded batch clears the tree.
            if (e.Components == null || e.Components.OfType<SEMObjectBase>().Count() <= 0)
            {
                Clear();
                return;
            }

            IEnumerable<SEMObjectBase> semObjs = e.Components.Cast<SEMObjectBase>();

            // Only the first object decides the path. A user at the front rebuilds the whole tree
            // from the current user and account. Otherwise, each loaded object reloads its own
            // subtree.
            if (semObjs.First().ObjectDetailType == SEMObjectDetailType.PhoenixUser)
            {
                // Clear runs on the calling thread before the synchronous Invoke rebuilds the
                // root.
                Clear();
                Action act = () =>
                {
                    this.LoadRootNode(true);
                };
                if (this.InvokeRequired)
                {
                    // Invoke blocks until the rebuild finishes, unlike the BeginInvoke used by the
                    // add, change and remove handlers.
                    this.Invoke(act);
                }
                else
                {
                    act();
                }
            }
            else
            {
                foreach (SEMObjectBase semObj in semObjs)
                {
                    Action act = () =>
                    {
                        // semObj is a fresh variable in each iteration, so every posted action
                        // reloads its own object. Because Invoke waits, the reloads run in order.
                        this.ReloadTreeNodeOnDemand(semObj, true);
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(act);
                    }
                    else
                    {
                        act();
                    }

                }
            }
        }

        /// <summary>
        /// Only folders are updated. While data is loading, the node's children are dropped and
        /// only its image and tooltip are refreshed. Otherwise, the node text follows the object
        /// name. In both paths, a node whose object is server-deleted or locally deleted is removed
        /// after it has been refreshed.
        /// </summary>
        protected override void UpdateNode(SEMObjectBase adObject)
        {

            if (IsEffectiveSEMObject(adObject))
            {
                if ((adObject.LocalState & SEMObjectStates.DataLoadingState) == SEMObjectStates.DataLoadingState)
                {
                    TreeNode node = FindObjectTreeNode(adObject, true);
                    if (node != null)
                    {
                        node.Nodes.Clear();
                        UpdateObjectTreeNodeStateImage(node);
                        UpdateObjectTreeNodeToolTipText(node);
                        if (adObject.IsServerDeleted || adObject.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            node.Remove();
                        }
                    }
                }
                else
                {
                    TreeNode node = FindObjectTreeNode(adObject, false);
                    if (node != null)
                    {
                        string newNodeText = adObject.Name;
                        if (adObject is SEMAccountBase)
                        {
                            newNodeText = SR.MonitorObjectTree_AllFolder;
                        }
                        // Compares against the trimmed text, so TreeNodeRegulator runs only when
                        // the name really changed.
                        if (node.Text.Trim() != newNodeText)
                        {
                            node.Text = newNodeText;
                            this.TreeNodeRegulator(ref node);
                        }
                        UpdateObjectTreeNodeStateImage(node);
                        UpdateObjectTreeNodeToolTipText(node);
                        if (adObject.IsServerDeleted || adObject.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            node.Remove();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Placeholder root used when there is no user or account data. It holds a new empty
        /// PhoenixAccount in its Tag and takes the account type image.
        /// </summary>
        protected override void InitEmptyTreeViewRootNode()
        {
            this.emptyTreeViewRoot = new TreeNode()
            {
                Text = SR.MonitorObjectTree_AllFolder,
                Tag = new PhoenixAccount(),
                ImageIndex = this.dicObjTypeImages[SEMObjectDetailType.PhoenixAccount]
            };
            this.treeViewObject.Nodes.Add(this.emptyTreeViewRoot);
        }

        /// <summary>
        /// Rebuilds the tree from scratch. With no user, no user children or no current account,
        /// only the placeholder is shown. If the current account is not among the user's children
        /// by ID, the tree stays empty. Otherwise a single account root labelled all-folders is
        /// added. Its folders are loaded when requested, unless the account is still loading.
        /// Finally the first root is selected.
        /// </summary>
        public override void LoadRootNode(bool isLoadChildNode)
        {
            SEMObjectTreeView theTree = GetTreeViewObject();
            if (theTree == null)
            {
                return;
            }
            theTree.Nodes.Clear();

            SEMObjectBase objCurrentUser = SEMObjectManagementManager.Manager.CurrentUser;
            SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            if (objCurrentUser == null || objCurrentUser.Children == null || objCurrentUser.Children.Count == 0 || currentAccount == null)
            {
                InitEmptyTreeViewRootNode();
                return;
            }
            // Matches by ID rather than by reference. Count() enumerates the user's children.
            IEnumerable<SEMObjectBase> instAccounts = objCurrentUser.Children.Where(account => account.ID == currentAccount.ID);
            if (instAccounts != null && instAccounts.Count() > 0)
            {
                TreeNode accNode = null;

                accNode = this.CreateObjectTreeNode(currentAccount, dicObjTypeImages[currentAccount.ObjectDetailType]);
                accNode.Text = SR.MonitorObjectTree_AllFolder;
                this.AddRootNode(accNode);
                // An account that is still loading gets a bare root node. A later ComponentsLoaded
                // or UpdateNode call fills in its children.
                if (isLoadChildNode && (currentAccount.LocalState & SEMObjectStates.DataLoadingState) != SEMObjectStates.DataLoadingState)
                    this.LoadChildNode(accNode, true);
            }
            ExpandNodes(theTree.Nodes);
            if (theTree.Nodes.Count > 0)
            {
                // Selects the account node, or the placeholder added by InitEmptyTreeViewRootNode.
                theTree.SelectedNode = theTree.Nodes[0];
            }
        }

        /// <summary>
        /// Builds child nodes synchronously on the UI thread. Recursive calls are already on that
        /// thread, so they run the action directly. An account's children are its non-deleted
        /// Folders. Any other object's children are not filtered. Both lists are sorted by Name.
        /// Each child node gets its own subtree before it is attached to its parent.
        /// </summary>
        protected override void LoadChildNode(TreeNode node, bool isRecursiveLoad)
        {

            Action act = () =>
            {
                SEMObjectBase semObj = node.Tag as SEMObjectBase;
                if (semObj == null)
                {
                    return;
                }
                IEnumerable<SEMObjectBase> semChildObjs;
                if (semObj.ObjectDetailType == SEMObjectDetailType.PhoenixAccount)
                {
                    PhoenixAccount account = semObj as PhoenixAccount;
                    if (account.Folders == null)
                    {
                        // A null Folders collection is replaced on the account itself with an
                        // empty one, so later reads find a collection.
                        account.Folders = SEMObjectCollection<SEMObjectBase>.GetEmptyCollection(account);
                    }

                    // Folders is read through the SEMAccountBase type.
                    semChildObjs = ((SEMAccountBase)account).Folders.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).OrderBy(c => c.Name);
                }
                else
                {
                    semChildObjs = semObj.Children.OrderBy(c => c.Name);
                }

                if (semChildObjs != null && semChildObjs.Count() > 0)
                {
                    foreach (SEMObjectBase semChildObj in semChildObjs)
                    {
                        // The type-image indexer throws for children whose detail type has no
                        // image entry.
                        TreeNode childNode = this.CreateObjectTreeNode(semChildObj, dicObjTypeImages[semChildObj.ObjectDetailType]);
                        // Recursion stops at leafLevel (folders) and at children that are still
                        // loading; those get a node without children.
                        if (semChildObj.ObjectType != leafLevel)
                        {
                            if (isRecursiveLoad)
                            {
                                if ((semChildObj.LocalState & SEMObjectStates.DataLoadingState) != SEMObjectStates.DataLoadingState)
                                    this.LoadChildNode(childNode, true);
                            }
                        }

                        node.Nodes.Add(childNode);
                    }
                }
            };

            if (this.InvokeRequired)
            {
                this.Invoke(act);
            }
            else
            {
                act();
            }

        }

        /// <summary>
        /// UpdateNode uses this test, so accounts and all non-folder objects are never updated
        /// there.
        /// </summary>
        protected override bool IsEffectiveSEMObject(SEMObjectBase adObject)
        {
            return adObject != null && adObject.ObjectType == SEMObjectType.Folder;
        }

        /// <summary>
        /// Returns the chain from the root down to the object. An account A gives [A]. A folder F
        /// under account A gives [A, F], with A taken from adObject.Parent.
        /// </summary>
        protected override List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject)
        {
            List<SEMObjectBase> searchPath = null;
            // Types other than the account (the root) and its folders give a null path.
            switch (adObject.ObjectType)
            {
                case SEMObjectType.Account:
                    searchPath = new List<SEMObjectBase>(1);
                    searchPath.Add(adObject);
                    break;
                case SEMObjectType.Folder:
                    searchPath = new List<SEMObjectBase>(2);
                    searchPath.Add(adObject.Parent);
                    searchPath.Add(adObject);
                    break;
            }
            return searchPath;
        }

        /// <summary>
        /// Depth-first pass that refreshes each node, then recurses into its children.
        /// </summary>
        protected override void UpdateAllObjectTreeNodeToolTipText(TreeNodeCollection nodes)
        {
            if (nodes == null || 0>=nodes.Count)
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
        /// The tooltip joins a status part and a state part. The status comes from LocalStatus. An
        /// Original object with a changed child reads as changed, and other statuses give nothing.
        /// The state part names the error flag when exactly one is set, or a generic errors text
        /// when two or more are set.
        /// </summary>
        protected override void UpdateObjectTreeNodeToolTipText(TreeNode node)
        {
           
            SEMObjectBase semObj;
            if (node == null || (semObj = node.Tag as SEMObjectBase) == null)
            {
                return;
            }
            string statusText = string.Empty, stateText = string.Empty;
            switch (semObj.LocalStatus)
            {
                case SEMObjectStatus.Original:
                    if (semObj.HasChangedChild)
                    {
                        statusText = SR.AdObjectNodeToolTip_Status_Changed;
                    }
                    else
                    {
                        statusText = string.Empty;
                    }
                    break;
                case SEMObjectStatus.New:
                    statusText = SR.AdObjectNodeToolTip_Status_New;
                    break;
                case SEMObjectStatus.Changed:
                    statusText = SR.AdObjectNodeToolTip_Status_Changed;
                    break;
                case SEMObjectStatus.Deleted:
                    statusText = SR.AdObjectNodeToolTip_Status_Deleted;
                    break;
            }
            stateText = string.Empty;
            #region 考虑多个标志给出提示信息
            SEMObjectStates subStates = semObj.LocalState;
            int[] masks = new int[] { 
                (int)SEMObjectStates.WebError, (int)SEMObjectStates.UploadError , (int)SEMObjectStates.DownloadError
            };
            // The check runs before the per-flag text is set. For example, with UploadError and
            // DownloadError both set, the first match gives UploadError text. The second match
            // raises stateCount to 2 and swaps in the generic errors text, then stops the loop.
            int stateCount = 0, maxShowCount = 2;
            foreach (int m in masks)
            {
                int maskValue = 0;
                // maskValue keeps only the bits of the current mask, so each flag is tested on its
                // own.
                if ((maskValue = m & (int)subStates) > 0)
                {
                    stateCount++;
                    if (stateCount >= maxShowCount)
                    {
                        stateText = SR.AdObjectNodeToolTip_State_Errors;
                        break;
                    } if ((maskValue & (int)SEMObjectStates.WebError) > 0)
                    {
                        stateText = SR.AdObjectNodeToolTip_State_Error;
                    }
                    else if ((maskValue & (int)SEMObjectStates.UploadError) > 0)
                    {
                        stateText = SR.AdObjectNodeToolTip_State_UploadError;
                    }

                    else if ((maskValue & (int)SEMObjectStates.DownloadError) > 0)
                    {
                        stateText = SR.AdObjectNodeToolTip_State_DownloadError;
                    }
                }
            }
            #endregion
            //树节点提示信息
            string tooltip = string.Empty;
            // Format is "status join state", with single spaces around the localized join text.
            // Either part alone is used as it is.
            if (!string.IsNullOrEmpty(statusText) && !string.IsNullOrEmpty(stateText))
            {
                tooltip = statusText + " "
                    + SR.AdObjectNodeToolTip_Status_And_State_JoinChar
                    + " " + stateText;
            }
            else if (!string.IsNullOrEmpty(statusText))
            {
                tooltip = statusText;
            }
            else if (!string.IsNullOrEmpty(stateText))
            {
                tooltip = stateText;
            }

            node.ToolTipText = string.IsNullOrEmpty(tooltip) ? string.Empty : tooltip;
        }

        /// <summary>
        /// Priority runs from loading lock to download error, upload error, general error, then
        /// validation warning. The Error and ValidationWarning branches give an image only for
        /// Phoenix accounts and folders. A null result means the type image is used instead.
        /// </summary>
        protected override SEMObjectImageStatus? GetImageStatus(SEMObjectBase semObj)
        {
            SEMObjectImageStatus? status = null;
            // Unlike the later any-bit tests, this requires every bit of DataLoadingState to be
            // set.
            if ((semObj.LocalState & SEMObjectStates.DataLoadingState) == SEMObjectStates.DataLoadingState )
            {
                status = SEMObjectImageStatus.Locked;
            }
            else if ((semObj.LocalState & SEMObjectStates.DownloadError) != 0)//服务器启用对象有错就算都不正常
            {
                status = SEMObjectImageStatus.DownloadError;
            }
            else if ((semObj.LocalState & SEMObjectStates.UploadError) != 0)//本地启用对象有错就算都不正常
            {
                status = SEMObjectImageStatus.UploadError;
            }
            else if ((semObj.LocalState & SEMObjectStates.Error) != 0)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        status = SEMObjectImageStatus.AccountError;
                        break;
                    case SEMObjectDetailType.PhoenixFolder:
                        status = SEMObjectImageStatus.FolderError;
                        break;
                }
            }
            else if ((semObj.LocalState & SEMObjectStates.ValidationWarning) != 0)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        status = SEMObjectImageStatus.AccountWarning;
                        break;
                    case SEMObjectDetailType.PhoenixFolder:
                        status = SEMObjectImageStatus.FolderWarning;
                        break;
                }
            }
            return status;
        }

        /// <summary>
        /// Decorates folder nodes only, because accounts return early. New objects are italic,
        /// deleted ones are struck out and grey, and changed objects or objects with changed
        /// children are bold. The icon is the status image when GetImageStatus returns one,
        /// otherwise the type image. Without a tree view the index falls back to -1.
        /// </summary>
        protected override void UpdateObjectTreeNodeStateImage(TreeNode node)
        {
            int imageIndex;
            SEMObjectBase semObj = node.Tag as SEMObjectBase;
            if (semObj == null || semObj is SEMAccountBase)
            {
                return;
            }
            var tree = GetTreeViewObject();
            if (semObj != null && tree != null)
            {
                if (semObj.LocalStatus == SEMObjectStatus.New)
                {
                    // A new Font is created on every call and assigned to the node.
                    Font f = new Font(tree.Font, FontStyle.Italic);
                    node.NodeFont = f;
                    node.ForeColor = tree.ForeColor;
                }
                else if (semObj.LocalStatus == SEMObjectStatus.Deleted)
                {
                    Font f = new Font(tree.Font, FontStyle.Strikeout);
                    node.ForeColor = Color.Gray;
                    node.NodeFont = f;
                }
                else
                {
                    if (semObj.LocalStatus == SEMObjectStatus.Changed || semObj.HasChangedChild)
                    {
                        node.NodeFont = new Font(tree.Font, FontStyle.Bold);
                        node.ForeColor = tree.ForeColor;
                    }
                    else
                    {
                        Font f = new Font(tree.Font, FontStyle.Regular);
                        node.ForeColor = tree.ForeColor;
                        node.NodeFont = f;
                    }
                }

                SEMObjectImageStatus? imgStatus = GetImageStatus(semObj);
                if (imgStatus != null)
                {
                    imageIndex = this.dicObjStatusImages[imgStatus.Value];
                }
                else
                {
                    imageIndex = this.dicObjTypeImages[semObj.ObjectDetailType];
                }
            }
            else
            {
                imageIndex = -1;
            }

            // Sets the normal and selected image together so that the icon does not change when
            // the node is selected. It is only assigned when the index differs.
            if (node.ImageIndex != imageIndex)
            {
               node.ImageIndex = node.SelectedImageIndex = imageIndex;
            }
        }
        /// <summary>
        /// Rebuilds the whole tree synchronously on the UI thread, reloading child nodes.
        /// </summary>
        private void Manager_DownloadFinished(object sender, SEMManagementProgressEventArgs e)
        {
            Action act = () =>
            {
                this.LoadRootNode(true);
            };
            if (this.InvokeRequired)
            {
                this.Invoke(act);
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// Releases the designer container before the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
