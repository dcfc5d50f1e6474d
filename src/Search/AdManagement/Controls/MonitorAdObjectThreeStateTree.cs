/*
 * Shows the current user's current account as a three-state tree, with that account's folders
 * loaded lazily beneath it. A load starts through LoadAdObjects or BackGroundWorkLoadAdObjects.
 * The user list is fetched on a BackgroundWorker, and node building is marshalled back to the UI
 * thread. On completion the tree is re-enabled and ObjectLoaded is raised. A node whose children
 * are not yet loaded carries one untagged placeholder child, which ExpendNode swaps for real
 * children on user expansion or during a node search. Notifications from the shared
 * ReloadTreeManager either rebuild the whole tree or refresh single nodes in place, after any
 * running load has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Controls.ObjectTree;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.CultureChanger;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// Each node's Tag holds its SEMObjectBase, and lookups compare the tag's ObjectDetailType and
    /// ID rather than the node text, which may be relabelled or padded with spaces.
    /// </summary>
    public class MonitorAdObjectThreeStateTree : SageUserControl
    {
        /// <summary>
        /// Separator for splitting node text and the padding unit appended by TreeNodeRegulator.
        /// </summary>
        private const string SPACE = " ";
        /// <summary>
        /// Shared instance from ReloadTreeManager.Instance(). It is subscribed in InitializeControl
        /// and unsubscribed in OnHandleDestroyed, so a control whose handle is gone stops receiving
        /// reloads.
        /// </summary>
        private ReloadTreeManager reloadChanger;

        /// <summary>
        /// Maps detail types to indices in the tree's ImageList. Only PhoenixAccount (0) and
        /// PhoenixUser (1) are registered, so every lookup here requires one of those two types.
        /// </summary>
        protected IDictionary<SEMObjectDetailType, int> dicObjTypeImages;
        /// <summary>
        /// Maps image statuses to ImageList indices 2 to 10, matching the order in which
        /// InitializeControl adds the images.
        /// </summary>
        private IDictionary<SEMObjectImageStatus, int> dicObjStatusImages;
        /// <summary>
        /// When false, AllowableAppendedObject rejects objects whose LocalStatus has the Deleted
        /// flag set.
        /// </summary>
        private bool loadDeletedObject = true;

        /// <summary>
        /// Non-null only while a load is in flight. BackGroundWorkLoadAdObjects uses this to ignore
        /// overlapping requests, and OnloadCompleted disposes the worker and clears the field.
        /// </summary>
        private BackgroundWorker loadWorkder;
        private IContainer components;
        public ThreeStateTreeView AccountsTreeView;

        public bool LoadDeletedObject
        {
            get { return loadDeletedObject; }
            set { loadDeletedObject = value; }
        }

        /// <summary>
        /// Backing delegate for ObjectLoaded, raised from OnloadCompleted with the tree view as
        /// sender.
        /// </summary>
        private EventHandler objectLoaded;

        public event EventHandler ObjectLoaded
        {
            // Synchronized locks on the instance, so concurrent add and remove calls on the
            // delegate field do not overwrite each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                objectLoaded += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                objectLoaded -= value;
            }
        }
        /// <summary>
        /// Object type at which nodes stop receiving placeholder children. The public LoadAdObjects
        /// overwrites it on each load.
        /// </summary>
        protected SEMObjectType _leafLevel = SEMObjectType.OrderItem;
        /// <summary>
        /// Shown while the control is visible with an empty tree, and removed again by
        /// OnloadCompleted.
        /// </summary>
        private TreeNode loadingNode = new TreeNode(SR.AccountView_Loading);

        /// <summary>
        /// Search engine passed to the last public LoadAdObjects call. It is protected and so
        /// visible to derived classes.
        /// </summary>
        protected SearchEngineType? searchEngine = null;
        /// <summary>
        /// Fallback root tagged with a fresh PhoenixAccount. It is shown when no current user and
        /// account match, and the same node instance is reused across loads.
        /// </summary>
        private TreeNode emptyAccountNode = new TreeNode() { Text = SR.MonitorObjectTree_AllFolder, Tag = new PhoenixAccount() };

        /// <summary>
        /// InitializeControl is skipped in design mode, because it reaches the theme service and
        /// the ReloadTreeManager singleton.
        /// </summary>
        public MonitorAdObjectThreeStateTree()
        {
            this.InitializeComponent();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.InitializeControl();
            }
        }

        private void InitializeControl()
        {

            this.dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();
            this.dicObjStatusImages = new Dictionary<SEMObjectImageStatus, int>();

            GarveRel.Search.Presentation.Theme currentTheme = GarveRel.Search.Presentation.PresentationServiceContainer.GetService<GarveRel.Search.Presentation.ThemeService>().RuntimeTheme;
            // The order of Add calls defines the indices used below, 0 through 10. Inserting or
            // moving an image shifts every mapping after it.
            ImageList imageList = new ImageList();
            imageList.Images.Add(currentTheme.GetPixel16Image("Folder_All_16.png"));
            imageList.Images.Add(currentTheme.GetPixel16Image("Folder_16.png"));
            imageList.Images.Add(currentTheme.GetPixel16Image("Lock_16.png"));
              imageList.Images.Add(currentTheme.GetPixel16Image("Download_16.png"));           
            imageList.Images.Add(currentTheme.GetPixel16Image("Download_Error_16.png"));
        
            imageList.Images.Add(currentTheme.GetPixel16Image("Upload_16.png"));
            imageList.Images.Add(currentTheme.GetPixel16Image("Upload_Error_16.png"));
               imageList.Images.Add(currentTheme.GetPixel16Image("Folder_Error_16.png"));
                imageList.Images.Add(currentTheme.GetPixel16Image("Folder_Warning_16.png"));

                imageList.Images.Add(currentTheme.GetPixel16Image("Folder_All_16.png"));
        
            imageList.Images.Add(currentTheme.GetPixel16Image("Account_Error_16.png"));

            // Indices 0 and 1 are the first two images. Index 9, the second Folder_All image, is
            // registered under AccountNew.
            dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAccount, 0);
            dicObjTypeImages.Add(SEMObjectDetailType.PhoenixUser, 1);

            dicObjStatusImages.Add(SEMObjectImageStatus.Locked, 2);
            dicObjStatusImages.Add(SEMObjectImageStatus.Download, 3);
            dicObjStatusImages.Add(SEMObjectImageStatus.DownloadError, 4);
            dicObjStatusImages.Add(SEMObjectImageStatus.Upload, 5);
            dicObjStatusImages.Add(SEMObjectImageStatus.UploadError, 6);
            dicObjStatusImages.Add(SEMObjectImageStatus.FolderError, 7);
            dicObjStatusImages.Add(SEMObjectImageStatus.FolderWarning, 8);
            dicObjStatusImages.Add(SEMObjectImageStatus.AccountNew, 9);
        
            dicObjStatusImages.Add(SEMObjectImageStatus.AccountError, 10);

            this.AccountsTreeView.ImageList = imageList;
            this.AccountsTreeView.ShowNodeToolTips = false;
            this.reloadChanger = ReloadTreeManager.Instance();
            // Attaches this control to reload notifications; DisposeEvents detaches the same
            // handler.
            reloadChanger.ReloadTreeChanged += new EventHandler<TreeNodeEventArgs>(reloadChanger_ReloadTreeChanged);

        }

        /// <summary>
        /// ReloadTreeManager notifications can arrive on any thread, so every tree change here is
        /// marshalled to the UI thread with Invoke.
        /// </summary>
        private void reloadChanger_ReloadTreeChanged(object sender, TreeNodeEventArgs e)
        {
            // A full reload clears the tree and rebuilds the root from e.ReloadObjects, passing no
            // parent node.
            if (e.IsReloadAll)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.AccountsTreeView.Nodes.Clear();
                        this.LoadAdObjects(null, e.ReloadObjects);
                    }));
                }
                else
                {
                    this.AccountsTreeView.Nodes.Clear();
                    this.LoadAdObjects(null, e.ReloadObjects);
                }

                return;
            }

            // Otherwise each object is refreshed separately. Invoke is synchronous, so the objects
            // are processed one after another in list order.
            foreach (SEMObjectBase updateObj in e.ReloadObjects)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateNodeHandler(this.ReloadTreeNodeOnDemand), new object[] { updateObj });
                }
                else
                {
                    this.ReloadTreeNodeOnDemand(updateObj);
                }
            }
        }

        /// <summary>
        /// Non-normal objects are drawn bold by UpdateAdObjectTreeNodeStateImage, and TreeView
        /// sizes node labels with the control font, so trailing spaces add width to the label. The
        /// text is trimmed first, so padding is recomputed rather than stacked.
        /// </summary>
        private void TreeNodeRegulator(ref TreeNode regulatorNode)
        {
            SEMObjectBase objBase = regulatorNode.Tag as SEMObjectBase;
            if (objBase != null && objBase.LocalStatus != SEMObjectStatus.Normal)
            {
                string sourceText = regulatorNode.Text.TrimEnd(' ');
                string[] sourceTexts = sourceText.Split(new string[] { SPACE }, StringSplitOptions.None);
                int count = sourceTexts.Length;
                // Example: the text "New Campaign" has 12 characters and splits into 2 words, so
                // len = 12/6 + 2/4 = 2 + 0 = 2. The text becomes "New Campaign" followed by two
                // spaces.
                int len = regulatorNode.Text.Length / 6 + count / 4;
                StringBuilder sb = new StringBuilder(len);
                for (int i = 0; i < len; i++)
                {
                    sb.Append(SPACE);
                }

                regulatorNode.Text = sourceText + sb.ToString();

            }
        }

        /// <summary>
        /// Builds a node tagged with semObj, sets its tooltip and style, and then pads it. For
        /// non-account objects the state image chosen there replaces imageIndex.
        /// </summary>
        private TreeNode CreateAdObjectTreeNode(SEMObjectBase semObj, int imageIndex)
        {
            TreeNode node = new TreeNode(semObj.Name, imageIndex, imageIndex);
            node.Tag = semObj;

            this.UpdateAdObjectTreeNodeToolTipText(node);
            this.UpdateAdObjectTreeNodeStateImage(node);

            TreeNodeRegulator(ref node);
            return node;
        }

        /// <summary>
        /// Placeholder child with no tag and no text. It gives the parent an expand glyph, and
        /// IsTreeNodeLoaded reads a lone untagged child as meaning not yet loaded.
        /// </summary>
        private TreeNode CreateDelayLoadTreeNode()
        {
            TreeNode node = new TreeNode();
            return node;
        }

        /// <summary>
        /// Every root is relabelled with the all-folder text, whatever object it holds. When called
        /// off the UI thread, the node is added through the tree's Invoke, using the Nodes.Add
        /// overload that returns an index.
        /// </summary>
        private void AddAccountTreeViewNode(TreeNode node)
        {
            node.Text = SR.MonitorObjectTree_AllFolder;
            if (this.AccountsTreeView.InvokeRequired)
            {
                this.AccountsTreeView.Invoke(new Func<TreeNode, int>(this.AccountsTreeView.Nodes.Add), node);
            }
            else
            {
                this.AccountsTreeView.Nodes.Add(node);
            }

        }

        /// <summary>
        /// Default load: every level down to OrderItem with no search engine, run through the
        /// background worker.
        /// </summary>
        public void LoadAdObjects()
        {
            this.BackGroundWorkLoadAdObjects(new LoadArgs(null, SEMObjectType.OrderItem));
        }

        /// <summary>
        /// Runs on the worker thread. It copies the application culture so that resource strings
        /// built during the load use the chosen language, then calls the public LoadAdObjects
        /// without reload; that call marshals the tree work back to the UI thread.
        /// </summary>
        private void loadWorkder_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
            Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            LoadArgs loadArg = e.Argument as LoadArgs;
            SEMObjectType leafLevel = loadArg.LoadLeafType;
            SearchEngineType? searchType = loadArg.SearchType;
            this.LoadAdObjects(leafLevel, searchType, false);
        }

        /// <summary>
        /// OnloadCompleted runs before the error is reported, so the tree is re-enabled and
        /// ObjectLoaded is raised even when the load failed.
        /// </summary>
        private void loadWorkder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.OnloadCompleted();

            if (e.Error != null)
            {
                ExceptionHandler.HandleError(e.Error);
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread, because everything
        /// below touches controls.
        /// </summary>
        private void OnloadCompleted()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.OnloadCompleted));
                return;
            }

            this.AccountsTreeView.VisibleChanged -= new EventHandler(AccountsTreeView_VisibleChanged);
            this.AccountsTreeView.Enabled = true;

            // Clearing the field lets the next BackGroundWorkLoadAdObjects call create a new
            // worker, and it ends the wait loop in WaitLoadWork.
            if (this.loadWorkder != null)
            {
                this.loadWorkder.Dispose();
                this.loadWorkder = null;
            }

            this.AccountsTreeView.Nodes.Remove(loadingNode);
            this.Cursor = Cursors.Default;
            if (this.objectLoaded != null)
            {
                this.objectLoaded(this.AccountsTreeView, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Adds the loading placeholder and a wait cursor when the control becomes visible while
        /// its tree has no nodes.
        /// </summary>
        private void AccountsTreeView_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.AccountsTreeView.Nodes.Count == 0)
            {
                this.AccountsTreeView.Nodes.Add(loadingNode);

                this.Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Starts a load only when no worker exists, so calls made during a running load are
        /// dropped rather than queued. The tree stays cleared and disabled until OnloadCompleted.
        /// </summary>
        public void BackGroundWorkLoadAdObjects(LoadArgs loadArg)
        {

            if (this.loadWorkder == null)
            {
                this.loadWorkder = new BackgroundWorker();
                this.loadWorkder.DoWork += new DoWorkEventHandler(this.loadWorkder_DoWork);
                this.loadWorkder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.loadWorkder_RunWorkerCompleted);

                this.AccountsTreeView.Nodes.Clear();
                this.AccountsTreeView.Enabled = false;
                this.loadWorkder.RunWorkerAsync(loadArg);
            }
        }

        /// <summary>
        /// Builds the root. For each user equal to the current user by hash code whose children
        /// include the current account's ID, a node is created from Manager.CurrentAccount itself.
        /// That node goes under prentNode when one is given, otherwise it becomes a root.
        /// </summary>
        protected virtual void LoadAdObjects(TreeNode prentNode, IEnumerable<SEMObjectBase> users)
        {
            TreeNode gNode = null;
            if (SEMObjectManagementManager.Manager.CurrentUser != null && SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                // Requires both a current user and a current account. Without them, no account
                // node is built and the fallback root below is used.
                foreach (SEMObjectBase sObj in users.Where(u => u.GetHashCode() == SEMObjectManagementManager.Manager.CurrentUser.GetHashCode()))
                {
                    var accs = sObj.Children.Where(acc => acc.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID);

                    if (accs.Count() > 0)
                    {
                        gNode = this.CreateAdObjectTreeNode(SEMObjectManagementManager.Manager.CurrentAccount, dicObjTypeImages[SEMObjectManagementManager.Manager.CurrentAccount.ObjectDetailType]);
                        // The account gets a placeholder only when the leaf level lies below
                        // Account and the account's LevelLoaded flag is clear. Expand is called on
                        // the node before it is added to any tree.
                        if (_leafLevel != SEMObjectType.Account && (SEMObjectStates.LevelLoaded & SEMObjectManagementManager.Manager.CurrentAccount.LocalState) != SEMObjectStates.LevelLoaded)
                        {
                            gNode.Nodes.Add(this.CreateDelayLoadTreeNode());
                            gNode.Expand();
                        }

                        if (prentNode != null)
                        {
                            prentNode.Nodes.Add(gNode);
                        }
                        else
                        {
                            this.AddAccountTreeViewNode(gNode);
                        }
                    }
                }
            }

            // With a parent node, the parent itself becomes a root. With neither a parent nor a
            // matching account, the shared emptyAccountNode is shown, so this method always adds
            // at least one root.
            if (prentNode != null)
            {
                this.AddAccountTreeViewNode(prentNode);
            }
            else if (gNode == null)
            {
                this.AddAccountTreeViewNode(emptyAccountNode);
            }

            // Selects the first root, marshalling to the UI thread when needed.
            if (this.AccountsTreeView.Nodes.Count > 0)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => { this.AccountsTreeView.SelectedNode = this.AccountsTreeView.Nodes[0]; }));
                }
                else
                {
                    this.AccountsTreeView.SelectedNode = this.AccountsTreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Pumps the message loop until the background load ends, so the worker's Invoke calls into
        /// the UI thread can run. Blocking here without DoEvents would leave a UI-thread caller and
        /// the worker waiting on each other. Returns at once if no worker exists.
        /// </summary>
        private void WaitLoadWork()
        {
            while (this.loadWorkder != null && this.loadWorkder.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Accepts only object types from Account through OrderItem, inclusive by enum order.
        /// </summary>
        private bool IsEffectiveSEMObject(SEMObjectBase adObject)
        {
            return adObject != null &&
                adObject.ObjectType >= SEMObjectType.Account &&
                adObject.ObjectType <= SEMObjectType.OrderItem;
        }

        /// <summary>
        /// Root collection searched by FindAdObjectTreeNode. Derived classes can override it to
        /// search a different collection.
        /// </summary>
        protected virtual TreeNodeCollection GetAccountsNodes()
        {
            return this.AccountsTreeView.Nodes;
        }

        /// <summary>
        /// OrderItem yields [parent, item] and Account yields [account]. Any other type yields
        /// null.
        /// </summary>
        private List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject)
        {
            List<SEMObjectBase> paths = null;
            switch (adObject.ObjectType)
            {
                case SEMObjectType.OrderItem:
                    paths = new List<SEMObjectBase>(2);
                    paths.Add(adObject.Parent);
                    paths.Add(adObject);
                    break;
                case SEMObjectType.Account:
                    paths = new List<SEMObjectBase>(1);
                    paths.Add(adObject);
                    break;
            }

            return paths;
        }

        /// <summary>
        /// Linear scan of one level that returns the first node whose tag matches both detail type
        /// and ID, or null.
        /// </summary>
        private TreeNode FindAdObjectNode(SEMObjectBase adObject, TreeNodeCollection nodes)
        {
            TreeNode foundNode = null;
            SEMObjectBase currObj;

            foreach (TreeNode node in nodes)
            {
                currObj = node.Tag as SEMObjectBase;

                if (currObj != null && currObj.ObjectDetailType == adObject.ObjectDetailType
                    && currObj.ID == adObject.ID)
                {
                    foundNode = node;
                    break;
                }
            }

            return foundNode;
        }

        /// <summary>
        /// Walks the search path one level at a time. Example: for an order item, the account root
        /// is found first. If that root still holds only its placeholder and deepFind is false, the
        /// method returns null without loading. Otherwise ExpendNode loads the account's children
        /// and the item is searched among them.
        /// </summary>
        public TreeNode FindAdObjectTreeNode(SEMObjectBase adObject, bool deepFind)
        {
            TreeNode foundNode = null;
            TreeNodeCollection nodes = this.GetAccountsNodes();

            List<SEMObjectBase> searchPath = this.BuildSearchPath(adObject);
            foreach (SEMObjectBase sObj in searchPath)
            {
                foundNode = this.FindAdObjectNode(sObj, nodes);

                // Stops when a level has no match, when the path has a single step, or when the
                // match is the requested object itself.
                if (foundNode == null || searchPath.Count == 1 || (sObj.ID == adObject.ID && sObj.ObjectDetailType == adObject.ObjectDetailType))
                {
                    break;
                }

                if (!deepFind && !this.IsTreeNodeLoaded(foundNode))
                {
                    foundNode = null;
                    break;
                }
                else
                {
                    this.ExpendNode(foundNode);
                    nodes = foundNode.Nodes;
                }

            }

            return foundNode;
        }

        private void UpdateAdObjectTreeNodeToolTipText(TreeNode node)
        {
            SEMObjectBase adObject = node.Tag as SEMObjectBase;

            if (adObject != null)
            {
                node.ToolTipText = adObject.Name;
            }
        }

        /// <summary>
        /// Untagged nodes and accounts keep their style and image. For other objects: non-normal,
        /// non-deleted objects are bold; deleted ones are bold, struck out and grey; server-deleted
        /// ones are struck out and grey; normal ones are bold only when a child has changed.
        /// </summary>
        private void UpdateAdObjectTreeNodeStateImage(TreeNode node)
        {
            int imageIndex = 0;

            var adObj = node.Tag as SEMObjectBase;

            if (adObj == null || adObj is SEMAccountBase)
                return;

            if (adObj != null)
            {
                if (adObj.LocalStatus != SEMObjectStatus.Normal && adObj.LocalStatus != SEMObjectStatus.Deleted)
                {
                    // A new Font is created on every refresh and assigned as the node's own font.
                    Font newFont = new Font(AccountsTreeView.Font, FontStyle.Bold);
                    node.NodeFont = newFont;
                }
                else if (adObj.LocalStatus == SEMObjectStatus.Deleted)
                {
                    Font newFont = new Font(AccountsTreeView.Font, FontStyle.Bold | FontStyle.Strikeout);
                    node.ForeColor = Color.Gray;
                    node.NodeFont = newFont;
                }
                else if (adObj.IsServerDeleted)
                {
                    Font newFont = new Font(AccountsTreeView.Font, FontStyle.Strikeout);
                    node.ForeColor = Color.Gray;
                    node.NodeFont = newFont;
                }
                else if (adObj.LocalStatus == SEMObjectStatus.Normal)
                {
                    Font newFont;
                    if (adObj.HasChangedChild)
                    {
                        newFont = new Font(AccountsTreeView.Font, FontStyle.Bold);
                    }
                    else
                    {
                        newFont = new Font(AccountsTreeView.Font, FontStyle.Regular);
                    }
                    node.ForeColor = AccountsTreeView.ForeColor;
                    node.NodeFont = newFont;
                }
                else
                {
                    Font newFont = new Font(AccountsTreeView.Font, node.NodeFont == null ? FontStyle.Regular : node.NodeFont.Style);
                    node.ForeColor = AccountsTreeView.ForeColor;
                    node.NodeFont = newFont;
                }

                // A status image takes precedence. Otherwise the type image is used, which
                // requires the detail type to be one of those registered in dicObjTypeImages.
                SEMObjectImageStatus? semIS = GetImageStatus(adObj);
                if (semIS != null)
                {
                    imageIndex = this.dicObjStatusImages[semIS.Value];
                }
                else
                {
                    imageIndex = this.dicObjTypeImages[adObj.ObjectDetailType];
                }
            }
            else
            {
                imageIndex = -1;
            }

            if (node.ImageIndex != imageIndex)
            {
                // Normal and selected images are set together, so selecting the node does not
                // change its icon.
                node.ImageIndex = node.SelectedImageIndex = imageIndex;
            }

        }
        /// <summary>
        /// Flags are checked in priority order: Locked, then own or descendant download error, then
        /// upload error, then error, then warning. For example, Locked combined with UploadError
        /// yields Locked. Error and warning map only for PhoenixAccount and PhoenixUser; every
        /// other case returns null.
        /// </summary>
        private SEMObjectImageStatus? GetImageStatus(SEMObjectBase semObj)
        {
            SEMObjectImageStatus? imgStus = null;
            if ((SEMObjectStates.Locked & semObj.LocalState) == SEMObjectStates.Locked)
            {
                return SEMObjectImageStatus.Locked;
            }

            if ((SEMObjectStates.DownloadError & semObj.LocalState) == SEMObjectStates.DownloadError || 
                (SEMObjectStates.DescendentDownloadError & semObj.LocalState) == SEMObjectStates.DescendentDownloadError)
            {
                return SEMObjectImageStatus.DownloadError;
            }

            if ((SEMObjectStates.UploadError & semObj.LocalState) == SEMObjectStates.UploadError || 
                (SEMObjectStates.DescendentUploadError & semObj.LocalState) == SEMObjectStates.DescendentUploadError)
            {
                return SEMObjectImageStatus.UploadError;
            }

            if ((SEMObjectStates.Error & semObj.LocalState) == SEMObjectStates.Error ||
                (SEMObjectStates.DescendentError & semObj.LocalState) == SEMObjectStates.DescendentError)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        imgStus = SEMObjectImageStatus.AccountError;
                        break;
                    case SEMObjectDetailType.PhoenixUser:
                        imgStus = SEMObjectImageStatus.FolderError;
                        break;

                }
            }
            else if ((SEMObjectStates.ValidationWarning & semObj.LocalState) == SEMObjectStates.ValidationWarning ||
               (SEMObjectStates.DescendentWarning & semObj.LocalState) == SEMObjectStates.DescendentWarning)
            {
                switch (semObj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        imgStus = SEMObjectImageStatus.AccountWarning;
                        break;
                    case SEMObjectDetailType.PhoenixUser:
                        imgStus = SEMObjectImageStatus.FolderWarning;
                        break;
                }
            }

            return imgStus;
        }

        /// <summary>
        /// Waits for any running load, then finds the node without loading unexpanded levels, so
        /// nodes that were never opened stay untouched. It updates the text, tooltip and style,
        /// then drops the children and, above leaf level, reloads them at once through a
        /// placeholder and ExpendNode.
        /// </summary>
        protected virtual void ReloadTreeNodeOnDemand(SEMObjectBase semObj)
        {
            WaitLoadWork();
            if (this.IsEffectiveSEMObject(semObj))
            {
                TreeNode semNode = this.FindAdObjectTreeNode(semObj, false);

                if (semNode != null)
                {
                    string name = semObj.Name;
                    if (semNode.Text != name)
                    {
                        semNode.Text = name;
                        this.UpdateAdObjectTreeNodeToolTipText(semNode);
                    }

                    this.UpdateAdObjectTreeNodeStateImage(semNode);

                    semNode.Nodes.Clear();

                    if (semObj.ObjectType != _leafLevel)
                    {
                        semNode.Nodes.Add(this.CreateDelayLoadTreeNode());
                        this.ExpendNode(semNode);
                    }
                }
            }
        }

        /// <summary>
        /// A node counts as unloaded only when it has exactly one child and that child has a null
        /// Tag. A node with no children counts as loaded.
        /// </summary>
        private bool IsTreeNodeLoaded(TreeNode node)
        {
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The parent's tag must be a SEMAccountBase. Folders whose LocalStatus equals Deleted are
        /// skipped whatever LoadDeletedObject says, and the rest are added in name order.
        /// </summary>
        private void LoadChildren(TreeNode parentNode)
        {
            SEMObjectBase semObj = parentNode.Tag as SEMObjectBase;

            var children = (semObj as SEMAccountBase).Folders.Where(chd => chd.LocalStatus != SEMObjectStatus.Deleted).OrderBy(chd => chd.Name);

            if (children.Count() > 0)
            {
                TreeNode childNode;
                foreach (SEMObjectBase child in children)
                {
                    if (AllowableAppendedObject(child))
                    {
                        childNode = this.CreateAdObjectTreeNode(child, dicObjTypeImages[child.ObjectDetailType]);

                        // A folder gets a placeholder only above leaf level and while its
                        // LevelLoaded flag is clear, so already-loaded levels show no expand glyph
                        // until children exist.
                        if (child.ObjectType != _leafLevel && !((SEMObjectStates.LevelLoaded & child.LocalState) == SEMObjectStates.LevelLoaded))
                        {
                            childNode.Nodes.Add(this.CreateDelayLoadTreeNode());
                        }

                        parentNode.Nodes.Add(childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a node that still holds its placeholder. The placeholder is removed first,
        /// so a rejected object ends with no children and counts as loaded from then on.
        /// </summary>
        protected virtual void ExpendNode(TreeNode expandNode)
        {
            if (!this.IsTreeNodeLoaded(expandNode))
            {
                expandNode.Nodes.Clear();

                SEMObjectBase currentObj = expandNode.Tag as SEMObjectBase;
                if (this.AllowableAppendedObject(currentObj))
                {
                    this.LoadChildren(expandNode);
                }
            }
        }

        protected bool AllowableAppendedObject(SEMObjectBase semObj)
        {
            bool allowableObj = false;

            if (semObj != null)
            {
                // Deleted is tested as a flag with a bitwise AND. The type check relies on enum
                // order, admitting every type up to OrderItem.
                if (this.loadDeletedObject || ((SEMObjectStatus.Deleted & semObj.LocalStatus) != SEMObjectStatus.Deleted))
                {
                    allowableObj = semObj.ObjectType <= SEMObjectType.OrderItem;
                }
            }

            return allowableObj;
        }

        /// <summary>
        /// Records the leaf level and search engine, and fetches all users ordered by
        /// SearchEngineID. On reload it refreshes each user's children and restores the current
        /// user and account from config before any node is built. Invoke is synchronous, so a
        /// worker-thread caller waits until the tree is built.
        /// </summary>
        public virtual void LoadAdObjects(SEMObjectType leafLevel, SearchEngineType? searchType, bool isReload)
        {
            this._leafLevel = leafLevel;
            this.searchEngine = searchType;

            List<SEMObjectBase> users = SEMObjectManagementManager.Manager.GetAllUsers().OrderBy(obj => obj.SearchEngineID).ToList();

            foreach (SEMObjectBase user in users)
            {
                if (isReload)
                {
                    user.Children.Reload();
                }
            }

            if (isReload)
            {
                this.InitCurrentConfig(users);
            }
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool, IEnumerable<SEMObjectBase>>(LoadUsers), isReload, users);
            }
            else
            {
                LoadUsers(isReload, users);
            }
        }

        /// <summary>
        /// Clears the tree. On reload, the users go to the shared ReloadTreeManager instead of
        /// being built into nodes here.
        /// </summary>
        private void LoadUsers(bool isReload, IEnumerable<SEMObjectBase> users)
        {
            this.AccountsTreeView.Nodes.Clear();
            if (isReload)
            {             
                this.reloadChanger.OnReloadTreeNodes(users, true);
            }
            else
            {
                this.LoadAdObjects(null, users);
            }
        }

        /// <summary>
        /// Reads the first mapping of the stored current-account section. The first user whose ID
        /// equals its UserID becomes the current user, and that user's child with the mapped
        /// AccountID becomes the current account, or null if none matches. With no matching user,
        /// nothing changes.
        /// </summary>
        private void InitCurrentConfig(IEnumerable<SEMObjectBase> users)
        {
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            OptionConfig.CurrentAccountSection sandBoxSection = config.GetUserConfig<OptionConfig.CurrentAccountSection>();
            foreach (SEMObjectBase u in users)
            {
                if (u.ID == sandBoxSection.AllMappings[0].UserID && sandBoxSection.AllMappings[0].UserID.HasValue)
                {
                    SEMObjectManagementManager.Manager.CurrentUser = u as SEMUserBase;
                    SEMObjectManagementManager.Manager.CurrentAccount = u.Children.FirstOrDefault(account => account.ID == sandBoxSection.AllMappings[0].AccountID && sandBoxSection.AllMappings[0].AccountID.HasValue) as SEMAccountBase;
                    break;
                }
            }
        }

        /// <summary>
        /// Detaches from ReloadTreeManager when the handle goes away, skipped in design mode just
        /// as the constructor skips the subscription.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.DisposeEvents();
            }
            base.OnHandleDestroyed(e);
        }

        private void DisposeEvents()
        {
            if (this.reloadChanger != null)
            {
                // A new delegate with the same target and method compares equal, so it removes the
                // handler added in InitializeControl.
                this.reloadChanger.ReloadTreeChanged -= new EventHandler<TreeNodeEventArgs>(this.reloadChanger_ReloadTreeChanged);
            }
        }

        /// <summary>
        /// Loads a node's children just before it opens, under a wait cursor. Errors are passed to
        /// ExceptionHandler instead of escaping from the event handler.
        /// </summary>
        private void AccountsTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            if (node != null)
            {
                try
                {
                    using (new Presentation.WaitCursor(this))
                    {
                        this.ExpendNode(node);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleError(ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree fills the control, and BeforeExpand is wired here, which is
        /// how user expansion reaches ExpendNode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AccountsTreeView = new ThreeStateTreeView();
            this.SuspendLayout();
            // 
            // AccountsTreeView
            // 
            this.AccountsTreeView.BorderStyle = BorderStyle.None;
            this.AccountsTreeView.Dock = DockStyle.Fill;
            this.AccountsTreeView.Location = new Point(0, 0);
            this.AccountsTreeView.Name = "AccountsTreeView";
            this.AccountsTreeView.Size = new Size(237, 371);
            this.AccountsTreeView.TabIndex = 0;
            this.AccountsTreeView.BeforeExpand += new TreeViewCancelEventHandler(this.AccountsTreeView_BeforeExpand);
            // 
            // MonitorAdObjectThreeStateTree
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.AccountsTreeView);
            this.Name = "MonitorAdObjectThreeStateTree";
            this.Size = new Size(237, 371);
            this.ResumeLayout(false);
        }
    }
}
