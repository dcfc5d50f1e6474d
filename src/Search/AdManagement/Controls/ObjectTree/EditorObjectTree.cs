/*
 * Abstract Windows Forms user control that shows SEM objects (account groups, accounts, campaigns,
 * ad groups) in a SEMObjectTreeView and keeps the tree in step with the model. Derived trees
 * supply the search path, the node loading, the change-service handlers and the image status; this
 * base class turns those into finding, adding, updating, removing and styling tree nodes. A node
 * whose only child has a null Tag counts as not yet loaded, and the non-deep lookups refuse to
 * walk past such nodes. Selection changes, clicks and context-menu requests flow from the tree
 * view's events through the selectedObjcet field to the public events, and the ignoreEvent flag
 * can silence the node-changed event. The constructor must create the tree view before the image
 * lists and the event handlers are attached to it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    public abstract class EditorObjectTree : SageUserControl
    {
        #region Const

        /// <summary>
        /// Padding unit that TreeNodeRegulator both counts in the trimmed node text and appends to
        /// it.
        /// </summary>
        private const string SPACE = " ";

        #endregion Const

        public event MouseEventHandler NodeDoubleClicked;

        public event MouseEventHandler NodeClicked;

        public event ShowContextMenuHandler ShowContextMenu;

        public event CloseContextmenuHandler CloseContextMenu;

        public event Action<SEMObjectBase> SEMObjectTreeNodeChanged;

        public event Action AddSEMObject;

        /// <summary>
        /// Backing delegate of the public NodeMoved event, kept protected so that derived trees can
        /// raise it themselves.
        /// </summary>
        protected EventHandler<DragArgs> nodeMoved;

        /// <summary>
        /// Callbacks assigned by the owner rather than subscribed; UpdateNode(SEMObjectBase)
        /// invokes UpdateAccountButton for accounts instead of touching a tree node.
        /// </summary>
        public Action SetRootAccount;
        public Action<SEMObjectBase> UpdateAccountButton;

        /// <summary>
        /// Image indices into the theme's 16-pixel image list, filled by InitTreeViewNodeImageData;
        /// the type map gives the default icon and the status map gives the icon that
        /// GetImageStatus can pick instead.
        /// </summary>
        protected IDictionary<SEMObjectDetailType, int> dicObjTypeImages;
        protected IDictionary<SEMObjectImageStatus, int> dicObjStatusImages;

        /// <summary>
        /// leafLevel is the object type whose nodes ReloadTreeNodeOnDemand never reloads children
        /// for; expandLevel is the type at which ExpandNodes stops expanding.
        /// </summary>
        protected SEMObjectType leafLevel;
        protected SEMObjectType expandLevel;

        /// <summary>
        /// Object of the currently selected node, or null when the empty root or nothing is
        /// selected; the context menu is shown for this object.
        /// </summary>
        protected SEMObjectBase selectedObjcet;

        #region MyCode

        protected ISEMObjectChangeService _changeService;
        protected TreeNode sourceNode;
        public event Action NullAccount;

        /// <summary>
        /// While true, OnSEMObjectTreeNodeChanged does not raise SEMObjectTreeNodeChanged, and the
        /// view-mode switch in TreeViewObject_NodeMouseClick is skipped.
        /// </summary>
        protected bool ignoreEvent;

        public event Action<IEnumerable<SEMObjectBase>> NodeValueChanged;
        
        #region Public Function

        /// <summary>
        /// Runs only when the tree has nodes and none is selected; it then reports the manager's
        /// current account through SEMObjectTreeNodeChanged, resetting ignoreEvent before raising
        /// so that the event is not swallowed.
        /// </summary>
        public void SelectedTree()
        {
            SEMObjectTreeView _treeViewObject = GetTreeViewObject();

            if (_treeViewObject == null || _treeViewObject.SelectedNode != null)
            {
                return;
            }
            if (_treeViewObject.Nodes.Count <= 0)
            {
                return;
            }
            this.ignoreEvent = true;

            SEMObjectBase semObj = null;
            if (_treeViewObject.SelectedNode == null)
            {
                semObj = SEMObjectManagementManager.Manager.CurrentAccount;
            }
            else
            {
                semObj = _treeViewObject.SelectedNode.Tag as SEMObjectBase;
                _treeViewObject.Select();
                _treeViewObject.Focus();
            }

            this.ignoreEvent = false;
            OnSEMObjectTreeNodeChanged(semObj);
        }

        /// <summary>
        /// Selects and expands the node of semObj, found with deep search and with every ancestor
        /// on the path expanded; if no node is found, the selection is cleared instead.
        /// </summary>
        public virtual void SelectTreeNode(SEMObjectBase semObj)
        {
            SEMObjectTreeView _treeViewObject = GetTreeViewObject();

            if (_treeViewObject == null)
            {
                return;
            }
            if (_treeViewObject.Nodes.Count <= 0)
            {
                return;
            }
            if (IsEffectiveSEMObject(semObj))
            {
                TreeNode node = FindAdObjectTreeNode(semObj, true);
                if (node == null)
                {
                    _treeViewObject.SelectedNode = null;
                    _treeViewObject.Select();
                    return;
                }
                // Clearing first makes the next assignment a real change even if the node was
                // already selected, so the selection handling runs again.
                _treeViewObject.SelectedNode = null;
                _treeViewObject.SelectedNode = node;
                _treeViewObject.Select();
                _treeViewObject.SelectedNode.Expand();
            }
        }

        /// <summary>
        /// Clears both the visual selection and the tracked selected object.
        /// </summary>
        public void SetSelectedTreeNodeNull()
        {
            treeViewObject.SelectedNode = null;
            SelectedObj = null;
        }

        /// <summary>
        /// Single path through which node-change notifications leave the control.
        /// </summary>
        protected void OnSEMObjectTreeNodeChanged(SEMObjectBase semObj)
        {
            if (!this.ignoreEvent && SEMObjectTreeNodeChanged != null)
            {
                SEMObjectTreeNodeChanged(semObj);
            }
        }

        /// <summary>
        /// Parents are gathered before the removals and refreshed afterwards, so their status fonts
        /// and images reflect the loss of children; empty input leaves parents null, which
        /// UpdateNodes ignores.
        /// </summary>
        protected virtual void RemoveNodes(IEnumerable<SEMObjectBase> adObjects)
        {
            List<SEMObjectBase> parents = null;
            foreach (var adObject in adObjects)
            {
                if (parents == null)
                {
                    parents = new List<SEMObjectBase>();
                }
                if (adObject.Parent != null && !parents.Contains(adObject.Parent))
                {
                    parents.Add(adObject.Parent);
                }
            }
            // Distinct keeps an object listed twice from being removed twice.
            foreach (var adObject in adObjects.Distinct())
            {
                RemoveNode(adObject);
            }
            UpdateNodes(parents);
        }

        /// <summary>
        /// Campaign children are removed first, then the object's own node, found without deep
        /// search so only already loaded branches are touched.
        /// </summary>
        protected virtual void RemoveNode(SEMObjectBase adObject)
        {
            if (adObject.ObjectType == SEMObjectType.Campaign)
            {
                foreach (SEMObjectBase child in adObject.Children)
                {
                    RemoveNode(child);
                }
            }

            if (IsEffectiveSEMObject(adObject))
            {
                TreeNode node = FindObjectTreeNode(adObject, false);
                if (node != null)
                {
                    node.Remove();
                }
            }

            SEMObjectTreeView _treeViewObject = GetTreeViewObject();
            if (_treeViewObject != null)
            {
                // When the last node is gone, the empty placeholder root is shown, the selection
                // is dropped and NullAccount is raised.
                if (_treeViewObject.Nodes.Count == 0)
                {
                    this.AddRootNode(EmptyTreeViewRoot);
                    this.SelectedObj = null;
                    this.OnNullAccount();
                }
            }
        }

        #endregion Public Function

        public SEMObjectBase SelectedObj
        {
            get { return selectedObjcet; }
            set { selectedObjcet = value; }
        }

        /// <summary>
        /// Always true in this class.
        /// </summary>
        public bool AdObjectTreeInitialized
        {
            get { return true; }
        }

        protected void OnNullAccount()
        {
            if (NullAccount != null)
            {
                NullAccount();
            }
        }

        /// <summary>
        /// Refreshes the text (and tooltip only when the name changed), the state image, and throws
        /// away the loaded children; they are reloaded only when the object is above the leaf level
        /// and isRecursiveLoad is true, otherwise the node stays childless.
        /// </summary>
        protected virtual void ReloadTreeNodeOnDemand(SEMObjectBase semObj, bool isRecursiveLoad)
        {
            if (IsEffectiveSEMObject(semObj))
            {
                TreeNode node = FindObjectTreeNode(semObj, false);
                if (node != null)
                {
                    String name = semObj.Name;
                    if (node.Text != name)
                    {
                        node.Text = name;
                        UpdateObjectTreeNodeToolTipText(node);
                    }
                    UpdateObjectTreeNodeStateImage(node);
                    node.Nodes.Clear();
                    if (semObj.ObjectType != leafLevel)
                    {
                        if (isRecursiveLoad)
                        {
                            LoadChildNode(node, isRecursiveLoad);
                        }
                    }
                }
            }
        }

        public void Clear()
        {
            GetTreeViewObject().Nodes.Clear();
        }

        /// <summary>
        /// The service comes from the shared container; if it is absent, no change events are
        /// received and the tree is updated only through direct calls.
        /// </summary>
        private void InitTreeViewChangeService()
        {
            _changeService = (ISEMObjectChangeService)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService));
            if (_changeService != null)
            {
                _changeService.ComponentAdded += new ComponentEventHandler(_changeService_ComponentAdded);
                _changeService.ComponentChanged += new ComponentChangedEventHandler(_changeService_ComponentChanged);
                _changeService.ComponentRemoved += new ComponentEventHandler(_changeService_ComponentRemoved);
                _changeService.ComponentsAdded += new ComponentsEventHandler(_changeService_ComponentsAdded);
                _changeService.ComponentsChanged += new ComponentsChangeEventHandler(_changeService_ComponentsChanged);
                _changeService.ComponentsRemoved += new ComponentsEventHandler(_changeService_ComponentsRemoved);
                _changeService.ComponentsLoaded += new ComponentsEventHandler(_changeService_ComponentsLoaded);
            }
        }
        #endregion MyCode

        #region Nested Interface

        private delegate void ChangeHandler(SEMObjectBase semObj);

        #endregion Nested Interface

        #region My

        /// <summary>
        /// searchEngine and instanceSyncRoot are protected state for derived trees.
        /// </summary>
        protected Nullable<SearchEngineType> searchEngine = null;

        protected object instanceSyncRoot = new object();

        #endregion My
        /// <summary>
        /// Placeholder root added by RemoveNode when the tree becomes empty; selection handlers
        /// treat it as "nothing selected".
        /// </summary>
        protected TreeNode emptyTreeViewRoot;

        protected SEMObjectTreeView treeViewObject;

        #region Protected Properties

        protected TreeNode EmptyTreeViewRoot
        {
            get { return emptyTreeViewRoot; }
        }

        #endregion Protected Properties

        #region Public Properties

        /// <summary>
        /// Dragging is enabled or disabled through the tree view's AllowDrop.
        /// </summary>
        public bool AllowDrag
        {
            get { return treeViewObject.AllowDrop; }
            set { treeViewObject.AllowDrop = value; }
        }

        public event EventHandler<DragArgs> NodeMoved
        {
            add { nodeMoved += value; }
            remove { nodeMoved -= value; }
        }

        #endregion Public Properties

        #region Abstract Members

        /// <summary>
        /// Derived trees react to culture changes and to every change-service event; these handlers
        /// are attached in InitTreeViewChangeService and detached in DisposeEvents.
        /// </summary>
        protected abstract void CultureChangedHandler(object sender, CultureChangeEvent e);

        protected abstract void _changeService_ComponentAdded(object sender, ComponentEventArgs e);

        protected abstract void _changeService_ComponentChanged(object sender, ComponentChangedEventArgs e);

        protected abstract void _changeService_ComponentRemoved(object sender, ComponentEventArgs e);

        protected abstract void _changeService_ComponentsAdded(object sender, ComponentsEventArgs e);

        protected abstract void _changeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e);

        protected abstract void _changeService_ComponentsRemoved(object sender, ComponentsEventArgs e);

        protected abstract void _changeService_ComponentsLoaded(object sender, ComponentsEventArgs e);

        /// <summary>
        /// Filter used before every add, update, remove and select: objects this tree does not show
        /// are ignored.
        /// </summary>
        protected abstract bool IsEffectiveSEMObject(SEMObjectBase adObject);

        /// <summary>
        /// Ordered chain of objects from the top-level node down towards adObject, walked by both
        /// node-finding methods.
        /// </summary>
        protected abstract List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject);

        public abstract void LoadRootNode(bool isLoadChildNode);

        /// <summary>
        /// Fills the children of node; isRecursiveLoad is passed on from ReloadTreeNodeOnDemand.
        /// </summary>
        protected abstract void LoadChildNode(TreeNode node, bool isRecursiveLoad);

        protected abstract void UpdateObjectTreeNodeToolTipText(TreeNode node);

        /// <summary>
        /// A non-null value selects the status icon from dicObjStatusImages in place of the type
        /// icon.
        /// </summary>
        protected abstract Nullable<SEMObjectImageStatus> GetImageStatus(SEMObjectBase semObj);

        #endregion Abstract Members

        #region Construction

        /// <summary>
        /// Order matters: InitializeComponent creates the components container, InitializeControl
        /// creates the tree view and loads the images before InitializeTreeViewObject wires its
        /// events and adds it to the control.
        /// </summary>
        protected EditorObjectTree()
        {
            InitializeComponent();
            InitializeControl();
            InitializeTreeViewObject();            
            SubscribeCultureChangedEvent();
        }

        #endregion Construction

        #region Private Method

        /// <summary>
        /// All mouse and drag events go to virtual handlers, so derived trees change behaviour by
        /// overriding them; ShowNodeToolTips set here overrides the false set earlier by
        /// InitTreeViewObject.
        /// </summary>
        private void InitializeTreeViewObject()
        {
            treeViewObject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            treeViewObject.Name = "AccountsTreeView";
            treeViewObject.ShowNodeToolTips = true;
            treeViewObject.Dock = DockStyle.Fill;

            treeViewObject.MouseDoubleClick += new MouseEventHandler(TreeViewObject_MouseDoubleClick);
            treeViewObject.MouseUp += new MouseEventHandler(TreeViewObject_MouseUp);
            treeViewObject.DragDrop += new DragEventHandler(TreeViewObject_DragDrop);
            treeViewObject.AfterSelect += new TreeViewEventHandler(TreeViewObject_AfterSelect);
            treeViewObject.DragEnter += new DragEventHandler(TreeViewObject_DragEnter);
            treeViewObject.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewObject_NodeMouseClick);
            treeViewObject.ItemDrag += new ItemDragEventHandler(TreeViewObject_ItemDrag);
            treeViewObject.DragOver += new DragEventHandler(TreeViewObject_DragOver);

            this.Controls.Add(treeViewObject);
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // The CultureChanger singleton keeps a reference to this handler until Dispose removes
            // it here.
            CultureChanger.Instance.cultureChanged -= this.CultureChangedHandler;
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += this.CultureChangedHandler;
        }       

        
        protected void InitTreeVeiwStyleName()
        {
            this.treeViewObject.StyleName = "EditorTreeView";
        }       
		#endregion Private Method

		#region Protected Method

		#region Object Tree

        /// <summary>
        /// InitTreeViewNodeImageData is virtual and runs during construction, so an override
        /// executes before the derived constructor body has run.
        /// </summary>
        private void InitializeControl()
        {
            ignoreEvent = false;
            treeViewObject = new SEMObjectTreeView();
            InitTreeViewNodeImageData();
            InitTreeViewObject();
            InitTreeViewChangeService();
        }

        /// <summary>
        /// Change-service handlers are detached when the window handle goes away, except in
        /// designer mode.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                DisposeEvents();
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Removing a newly built delegate works because delegate equality compares target and
        /// method, so each line undoes the matching subscription in InitTreeViewChangeService.
        /// </summary>
        private void DisposeEvents()
        {
            if (_changeService != null)
            {
                _changeService.ComponentAdded -= new ComponentEventHandler(_changeService_ComponentAdded);
                _changeService.ComponentChanged -= new ComponentChangedEventHandler(_changeService_ComponentChanged);
                _changeService.ComponentRemoved -= new ComponentEventHandler(_changeService_ComponentRemoved);
                _changeService.ComponentsAdded -= new ComponentsEventHandler(_changeService_ComponentsAdded);
                _changeService.ComponentsChanged -= new ComponentsChangeEventHandler(_changeService_ComponentsChanged);
                _changeService.ComponentsRemoved -= new ComponentsEventHandler(_changeService_ComponentsRemoved);
                _changeService.ComponentsLoaded -= new ComponentsEventHandler(_changeService_ComponentsLoaded);
            }
        }

        public void ReloadTreeNode(IList<SEMObjectBase> semObj)
        {
        }

        #region Event Method
        #endregion Event Method

        /// <summary>
        /// Lets derived trees raise AddSEMObject without null checks.
        /// </summary>
        protected void OnAddSEMObject()
        {
            if (AddSEMObject != null)
            {
                AddSEMObject();
            }
        }

        protected void OnNodeClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (NodeClicked != null)
            {
                NodeClicked(sender, e);
            }
        }

        #region TreeNode Operation

        #region Add Node
        /// <summary>
        /// Only the first object is tested with IsEffectiveSEMObject; if it passes, every object is
        /// added, and afterwards the distinct parents are refreshed when the first object's parent
        /// is also shown by this tree.
        /// </summary>
        protected void AddNewNodes(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null || semObjs.Count() <= 0)
            {
                return;
            }
            //因为新建的节点都是最后一层，因此直接取第一个元素
            if (IsEffectiveSEMObject(semObjs.FirstOrDefault()))
            {
                int i = 0;
                foreach (SEMObjectBase semObj in semObjs)
                {
                    AddNewNode(semObj);
                    i++;
                }
            }
            // Count() above has already proven the sequence non-empty, so First() cannot fail
            // here.
            if (IsEffectiveSEMObject(semObjs.First().Parent))
            {
                List<SEMObjectBase> parents = null;
                foreach (var semObj in semObjs)
                {
                    if (parents == null)
                    {
                        parents = new List<SEMObjectBase>();
                    }
                    if (semObj.Parent != null && !parents.Contains(semObj.Parent))
                    {
                        parents.Add(semObj.Parent);
                    }
                }
                UpdateNodes(parents);
            }
        }

        /// <summary>
        /// The icon comes from the type map by detail type, so every detail type that reaches this
        /// method must have been registered in InitTreeViewNodeImageData or the dictionary lookup
        /// throws.
        /// </summary>
        protected void AddNewNode(SEMObjectBase adObject)
        {
            SEMObjectTreeView _treeViewObject = GetTreeViewObject();

            if (IsEffectiveSEMObject(adObject) && _treeViewObject != null)
            {
                TreeNode node = CreateObjectTreeNode(adObject, dicObjTypeImages[adObject.ObjectDetailType]);
                if (adObject.ObjectType == SEMObjectType.Account)
                {
                    // Accounts go under the derived tree's root node when it has one, otherwise to
                    // the top level.
                    if (TreeViewRoot == null)
                        _treeViewObject.Nodes.Add(node);
                    else
                        TreeViewRoot.Nodes.Add(node);

                    return;
                }
                if (adObject.ObjectType == SEMObjectType.AccountGroup)
                {
                    _treeViewObject.Nodes.Add(node);
                    return;
                }
                // Other objects join their parent only when the parent's children are already
                // loaded; under an unloaded parent the node is skipped, since loading the parent
                // later builds it.
                TreeNode nodeParent = FindObjectTreeNode(FindObjectParent(adObject), true);
                if (nodeParent != null && IsTreeNodeLoaded(nodeParent))
                {
                    nodeParent.Nodes.Add(node);
                }
                else if (nodeParent == null && adObject.ObjectType == SEMObjectType.Campaign)
                {
                    // The account trees show no account node: their campaigns are the root nodes.
                    _treeViewObject.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Null by default; a derived tree that has a single root node returns it so new accounts
        /// are placed under it.
        /// </summary>
        protected virtual TreeNode TreeViewRoot
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Overridable so a derived tree can attach a child under a different node than its model
        /// parent.
        /// </summary>
        protected virtual SEMObjectBase FindObjectParent(SEMObjectBase child)
        {
            return child.Parent;
        }
        #endregion Add Node

        #region FindNode

        /// <summary>
        /// Walks the search path one level at a time, each item looked up among the children of the
        /// previous match; for a path A, C, G with target G it finds A among the roots, then C
        /// under A, then G under C and stops. It returns null when an item is missing, or when
        /// deepFind is false and a node on the way still holds only its placeholder child.
        /// </summary>
        public TreeNode FindObjectTreeNode(SEMObjectBase adObject, bool deepFind)
        {
            TreeNode curNode = null;
            TreeNodeCollection nodes = GetAccountsNodes();
            List<SEMObjectBase> searchPath = BuildSearchPath(adObject);
            foreach (SEMObjectBase adObj in searchPath)
            {
                curNode = FindObjectNode(adObj, nodes);
                // A one-item path or a match on both ID and detail type ends the walk with the
                // current lookup as the result.
                if (curNode == null || searchPath.Count == 1 || (adObj.ID == adObject.ID && adObj.ObjectDetailType == adObject.ObjectDetailType))
                {
                    break;
                }
                if (!deepFind && !IsTreeNodeLoaded(curNode))
                {
                    curNode = null;
                    break;
                }
                nodes = curNode.Nodes;
            }
            return curNode;
        }

        /// <summary>
        /// Linear scan of one level; nodes without a SEMObjectBase tag, such as placeholders, are
        /// skipped, and the first node matching both detail type and ID wins.
        /// </summary>
        protected virtual TreeNode FindObjectNode(SEMObjectBase adObject, TreeNodeCollection nodes)
        {
            TreeNode curNode = null;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null || !(node.Tag is SEMObjectBase))
                {
                    continue;
                }
                SEMObjectBase semObj = node.Tag as SEMObjectBase;
                if (semObj != null && semObj.ObjectDetailType == adObject.ObjectDetailType && semObj.ID == adObject.ID)
                {
                    curNode = node;
                    break;
                }
            }
            return curNode;
        }

        /// <summary>
        /// Top-level nodes of the tree, or null when the tree view is null.
        /// </summary>
        protected virtual TreeNodeCollection GetAccountsNodes()
        {
            SEMObjectTreeView _treeViewObject = GetTreeViewObject();
            if (_treeViewObject != null)
            {
                return GetTreeViewObject().Nodes;
            }
            return null;
        }

        /// <summary>
        /// A single child with a null Tag is the placeholder left before loading; a node with no
        /// children counts as loaded.
        /// </summary>
        private bool IsTreeNodeLoaded(TreeNode node)
        {
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            {
                return false;
            }
            return true;
        }
        #endregion FindNode

        #region Update Node
        /// <summary>
        /// Objects are grouped by type because InternalUpdateNodes picks its strategy from the
        /// first element of each group.
        /// </summary>
        protected virtual void UpdateNodes(IEnumerable<SEMObjectBase> adObjects)
        {
            if (adObjects == null || adObjects.Count() == 0)
            {
                return;
            }
            var groups = adObjects.GroupBy(x => x.ObjectType);
            foreach (var g in groups)
            {
                InternalUpdateNodes(g);
            }
        }

        private void InternalUpdateNodes(IEnumerable<SEMObjectBase> adObjects)
        {
            {
                // Only the first element is tested for effectiveness; a group of ad groups goes
                // through the batch lookup, any other type updates each distinct object on its
                // own.
                if (adObjects.Count() > 0 && IsEffectiveSEMObject(adObjects.FirstOrDefault()))
                {
                    SEMObjectBase semObject = adObjects.FirstOrDefault();
                    if (semObject != null && semObject.ObjectType == SEMObjectType.AdGroup)
                    {
                        UpdateNodesForGroup(adObjects);
                    }
                    else
                    {
                        foreach (SEMObjectBase adObject in adObjects.Distinct())
                        {
                            UpdateNode(adObject);
                        }
                    }
                }
            }
        }

        protected virtual void UpdateNodesForGroup(IEnumerable<SEMObjectBase> adObjects)
        {
            List<TreeNode> nodes = FindNodesForGroup(adObjects);
            foreach (TreeNode n in nodes)
            {
                UpdateNode(n);
            }
        }

        private List<TreeNode> FindNodesForGroup(IEnumerable<SEMObjectBase> adObjects)
        {
            // ToDictionary throws on duplicate IDs, so the batch must hold each ad group once.
            Dictionary<long, SEMObjectBase> dicGrps = adObjects.ToDictionary(x => x.ID, x => x);
            // The parent ID comes from the loaded Parent when present, else from ParentID, so
            // groups whose parent object is not loaded still find their campaign.
            HashSet<long> parentNodes = new HashSet<long>(adObjects.Select(x => x.Parent == null ? x.ParentID : x.Parent.ID));
            int count = adObjects.Count();
            List<TreeNode> expectNodes = new List<TreeNode>(count);
            List<TreeNode> campNodes = new List<TreeNode>(count);
            // Parents are searched among the top-level nodes only, then their direct children are
            // matched by ID; for three ad groups under two campaigns, two top-level nodes are
            // collected and their children scanned until three nodes are found.
            foreach (TreeNode node in GetAccountsNodes())
            {
                SEMObjectBase semObj = node.Tag as SEMObjectBase;
                if (semObj != null && parentNodes.Contains(semObj.ID))
                {
                    campNodes.Add(node);
                }
            }
            foreach (TreeNode node in campNodes)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    SEMObjectBase semObj = childNode.Tag as SEMObjectBase;
                    if (semObj != null && dicGrps.ContainsKey(semObj.ID))
                    {
                        expectNodes.Add(childNode);
                    }

                    // Stops as soon as every requested ad group has a node.
                    if (expectNodes.Count == count)
                    {
                        return expectNodes;
                    }
                }
            }
            return expectNodes;
        }

        /// <summary>
        /// Text is compared trimmed because TreeNodeRegulator pads it with trailing spaces;
        /// BeginUpdate and EndUpdate hold drawing until the new text and its padding are both in
        /// place.
        /// </summary>
        private void UpdateNode(TreeNode node)
        {
            if (node != null && node.Tag is SEMObjectBase)
            {
                SEMObjectBase semObj = node.Tag as SEMObjectBase;
                string nodeText = semObj.Name;
                if (node.Text.Trim() != nodeText)
                {
                    treeViewObject.BeginUpdate();

                    node.Text = nodeText;
                    
                    TreeNodeRegulator(ref node);

                    treeViewObject.EndUpdate();
                }
                UpdateObjectTreeNodeStateImage(node);
                UpdateObjectTreeNodeToolTipText(node);

                // Objects deleted on the server leave the tree after their styling has been
                // refreshed.
                if (semObj.IsServerDeleted)
                {
                    node.Remove();
                }
            }
        }

        protected virtual void UpdateNode(SEMObjectBase adObject)
        {
            if (IsEffectiveSEMObject(adObject))
            {
                // Locally deleted objects are found with deep search, lose their children and are
                // restyled; they stay visible unless also deleted on the server.
                if ((adObject.LocalState & SEMObjectStates.DELETED) == SEMObjectStates.DELETED)
                {
                    TreeNode deletedNode = FindObjectTreeNode(adObject, true);
                    if (deletedNode != null)
                    {
                        deletedNode.Nodes.Clear();
                        UpdateObjectTreeNodeStateImage(deletedNode);
                        UpdateObjectTreeNodeToolTipText(deletedNode);
                        if (adObject.IsServerDeleted)
                        {
                            deletedNode.Remove();
                        }
                    }
                }
                else
                {
                    // Accounts are reported to the UpdateAccountButton callback rather than
                    // updated as tree nodes.
                    if (adObject.ObjectType == SEMObjectType.Account)
                    {
                        if (UpdateAccountButton != null)
                        {
                            UpdateAccountButton(adObject);
                        }
                    }
                    else
                    {
                        // Without deep search, objects whose ancestors are not loaded yet are
                        // silently skipped.
                        TreeNode node = FindObjectTreeNode(adObject, false);
                        if (node != null)
                        {
                            string nodeText = adObject.Name;
                            if (node.Text.Trim() != nodeText)
                            {
                                treeViewObject.BeginUpdate();

                                node.Text = nodeText;
                                TreeNodeRegulator(ref node);

                                treeViewObject.EndUpdate();
                            }
                            UpdateObjectTreeNodeStateImage(node);
                            UpdateObjectTreeNodeToolTipText(node);

                            if (adObject.IsServerDeleted)
                            {
                                node.Remove();
                            }
                        }
                    }
                }
            }
        }
        #endregion Update Node
        #endregion TreeNode Operation

        #endregion Object Tree

        #endregion Protected Method

        private void InitTreeViewObject()
        {
            // Turned back on by InitializeTreeViewObject, which runs later in the constructor.
            treeViewObject.ShowNodeToolTips = false;
        }

        #region Inner Method

        /// <summary>
        /// Maps detail types and image statuses to indices in the theme's 16-pixel image list and
        /// attaches that list to the tree; without a runtime theme both maps stay empty.
        /// </summary>
        protected virtual void InitTreeViewNodeImageData()
        {
            dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();
            dicObjStatusImages = new Dictionary<SEMObjectImageStatus, int>();

            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            if (theme != null)
            {
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAccount, theme.GetPixel16ImageIndex("Account_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixCampaign, theme.GetPixel16ImageIndex("Campaign_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAdGroup, theme.GetPixel16ImageIndex("AdGroup_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.AccountGroup, theme.GetPixel16ImageIndex("Folder_16.png"));

                dicObjStatusImages.Add(SEMObjectImageStatus.AdGroupError, theme.GetPixel16ImageIndex("AdGroup_Error_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.CampaignWarning, theme.GetPixel16ImageIndex("BeidouCampWarn.gif"));
                dicObjStatusImages.Add(SEMObjectImageStatus.AdGroupWarning, theme.GetPixel16ImageIndex("BeidouGroupWarn.gif"));
                dicObjStatusImages.Add(SEMObjectImageStatus.AccountError, theme.GetPixel16ImageIndex("Account_Error_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.CampaignError, theme.GetPixel16ImageIndex("Campaign_Error_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.Locked, theme.GetPixel16ImageIndex("Lock_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.Download, theme.GetPixel16ImageIndex("Download_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.DownloadError, theme.GetPixel16ImageIndex("Download_Error_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.Upload, theme.GetPixel16ImageIndex("Upload_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.UploadError, theme.GetPixel16ImageIndex("Upload_Error_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.FolderError, theme.GetPixel16ImageIndex("Folder_Error_16"));
                dicObjStatusImages.Add(SEMObjectImageStatus.FolderWarning, theme.GetPixel16ImageIndex("Folder_Warning_16.png"));
                dicObjStatusImages.Add(SEMObjectImageStatus.AccountNew, theme.GetPixel16ImageIndex("AddNewAccount_16.png"));

                dicObjTypeImages.Add(SEMObjectDetailType.KTAccount, theme.GetPixel16ImageIndex("Account_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.KTCampaign, theme.GetPixel16ImageIndex("Campaign_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.KTAdGroup, theme.GetPixel16ImageIndex("AdGroup_16.png"));

                GetTreeViewObject().ImageList = theme.Pixel16ImageList;
            }
        }

        protected virtual void InitEmptyTreeViewRootNode()
        {
        }

        public virtual SEMObjectTreeView GetTreeViewObject()
        {
            return treeViewObject;
        }

        /// <summary>
        /// Runs LoadRootNode(true) on the UI thread, using Invoke when called from another thread.
        /// </summary>
        public virtual void LoadAdObjects(SEMObjectType leafLevel, Nullable<SearchEngineType> searchType, bool isReload)
        {
            Action action = () => { LoadRootNode(true); };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Marshals to the UI thread like LoadAdObjects; a null root node is ignored.
        /// </summary>
        protected virtual void AddRootNode(TreeNode rootNode)
        {
            Action action = () =>
                {
                    SEMObjectTreeView _treeViewObject = GetTreeViewObject();

                    if (_treeViewObject != null && rootNode != null)
                    {
                        _treeViewObject.Nodes.Add(rootNode);
                    }
                };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Null parent or child is ignored rather than thrown on.
        /// </summary>
        protected virtual void AddNode(TreeNode parentNode, TreeNode node)
        {
            if (parentNode == null || node == null)
            {
                return;
            }
            if (parentNode.Nodes != null)
            {
                parentNode.Nodes.Add(node);
            }
        }

        protected virtual void AddNodes(TreeNode parentNode, IEnumerable<TreeNode> nodes)
        {
            if (parentNode == null || nodes == null)
            {
                return;
            }
            if (parentNode.Nodes != null)
            {
                // AddRange inserts all nodes in one call.
                parentNode.Nodes.AddRange(nodes.ToArray());
            }
        }

        /// <summary>
        /// Recursively expands nodes until a node of expandLevel type is reached; that node is left
        /// collapsed and its subtree is not visited, and nodes without an object tag are skipped
        /// too.
        /// </summary>
        protected void ExpandNodes(TreeNodeCollection nodes)
        {
            if (nodes == null || nodes.Count <= 0)
            {
                return;
            }
            foreach (TreeNode aNode in nodes)
            {
                SEMObjectBase semObj = aNode.Tag as SEMObjectBase;

                if (semObj != null && semObj.ObjectType != expandLevel)
                {
                    aNode.Expand();
                    ExpandNodes(aNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Image and selected image use the same index; the tooltip, status styling and padding are
        /// applied before the node is returned to be inserted.
        /// </summary>
        protected virtual TreeNode CreateObjectTreeNode(SEMObjectBase semObj, int imageIndex)
        {
            TreeNode curNode = new TreeNode(semObj.Name, imageIndex, imageIndex);
            curNode.Tag = semObj;
            UpdateObjectTreeNodeToolTipText(curNode);
            UpdateObjectTreeNodeStateImage(curNode);
            TreeNodeRegulator(ref curNode);
            return curNode;
        }

        protected virtual void UpdateAllObjectTreeNodeToolTipText(TreeNodeCollection nodes)
        {

        }

        /// <summary>
        /// Font follows LocalStatus in priority order: deleted italic, error gray strikeout,
        /// changed (or with a changed child) bold, otherwise regular.
        /// </summary>
        protected virtual void UpdateObjectTreeNodeStateImage(TreeNode node)
        {
            int index;
            SEMObjectBase semObj = node.Tag as SEMObjectBase;
            SEMObjectTreeView _treeViewObject = GetTreeViewObject();
            if (semObj != null && _treeViewObject != null)
            {
                if (semObj.LocalStatus == SEMObjectStatus.Delete)
                {
                    Font italicFont = new Font(_treeViewObject.Font, FontStyle.Italic);
                    node.NodeFont = italicFont;
                    node.ForeColor = _treeViewObject.ForeColor;
                }
                else if (semObj.LocalStatus == SEMObjectStatus.Error)
                {
                    Font strikeoutFont = new Font(_treeViewObject.Font, FontStyle.Strikeout);
                    node.ForeColor = Color.Gray;
                    node.NodeFont = strikeoutFont;
                }
                else if (semObj.LocalStatus == SEMObjectStatus.Changed || semObj.HasChangedChild)
                {
                    Font boldFont = new Font(_treeViewObject.Font, FontStyle.Bold);
                    node.NodeFont = boldFont;
                    node.ForeColor = _treeViewObject.ForeColor;
                }
                else
                {
                    Font regularFont = new Font(_treeViewObject.Font, FontStyle.Regular);
                    node.ForeColor = _treeViewObject.ForeColor;
                    node.NodeFont = regularFont;
                }
                // A status icon wins over the type icon; both are dictionary lookups, so the key
                // must have been registered.
                Nullable<SEMObjectImageStatus> imageStatus = GetImageStatus(semObj);
                if (imageStatus != null)
                {
                    index = dicObjStatusImages[imageStatus.Value];
                }
                else
                {
                    index = dicObjTypeImages[semObj.ObjectDetailType];
                }
            }
            else
            {
                // A node without an object tag, or a missing tree view, gets index -1.
                index = -1;
            }
            // ImageIndex and SelectedImageIndex are always set together so the icon does not
            // change when the node is selected.
            if (node.ImageIndex != index)
            {
                node.ImageIndex = node.SelectedImageIndex = index;
            }
        }

        /// <summary>
        /// Appends trailing spaces to the text of nodes whose LocalStatus is not None; with no
        /// object tag or status None the text is left untouched.
        /// </summary>
        protected virtual void TreeNodeRegulator(ref TreeNode regulatorNode)
        {
            SEMObjectBase semObj = regulatorNode.Tag as SEMObjectBase;
            if (semObj == null || semObj.LocalStatus == SEMObjectStatus.None)
            {
                return;
            }
            string pureText = regulatorNode.Text.TrimEnd(' ');   //去掉原本Node存在的空格
            // Splitting on single spaces yields one more part than there are spaces, so a name
            // with one space gives offset 2.
            int offset = pureText.Split(new string[] { EditorObjectTree.SPACE }, StringSplitOptions.None).Length;
            // For "Spring Sale" (11 characters, offset 2) step is 11/6 + 2/4 = 1 + 0 = 1, giving
            // "Spring Sale "; since step uses the untrimmed length, the same call on "Spring Sale
            // " (12 characters) gives step 2.
            int step = regulatorNode.Text.Length / 6 + offset / 4;
            System.Text.StringBuilder builder = new System.Text.StringBuilder(step);
            for (int i = 0; i < step; i++)
            {
                builder.Append(SPACE);
            }
            regulatorNode.Text = pureText + builder.ToString();
        }

        #endregion Inner Method

        #region Event Handler

        protected virtual void TreeViewObject_ItemDrag(object sender, ItemDragEventArgs e)
        {

        }

        protected virtual void TreeViewObject_DragDrop(object sender, DragEventArgs e)
        {

        }

		protected virtual void OnNodeMoved(SEMObjectBase fromSemObj, SEMObjectBase toSemObj)
		{
        }

        protected virtual void TreeViewObject_DragEnter(object sender, DragEventArgs e)
        {

        }

        protected virtual void TreeViewObject_DragOver(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// A sender that is itself a SEMObjectBase is stored as the quick editor's current parent
        /// before NodeDoubleClicked subscribers are told.
        /// </summary>
        protected virtual void TreeViewObject_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender is SEMObjectBase)
            {
                QuickEditorSourceObject.Instance.CurrentParent = sender as SEMObjectBase;
            }
            if (NodeDoubleClicked != null)
            {
                NodeDoubleClicked(sender, e);
            }
        }

        protected virtual void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-clicking selects the node under the mouse, so the context menu opened in
            // MouseUp acts on the clicked object.
            if (e.Button == MouseButtons.Right)
            {
                treeViewObject.SelectedNode = e.Node;
            }
            if (!ignoreEvent)
            {
                // A PhoenixMonitorAdObjectTree works in Phoenix view, every other tree in Sage
                // view; the rest of this block runs only when the shared view mode has to switch.
                SEMViewMode viewMode = this is PhoenixMonitorAdObjectTree ? SEMViewMode.PhoenixView : SEMViewMode.SageView;
                if (viewMode != QuickEditorSourceObject.Instance.CurrentViewMode)
                {
                    QuickEditorSourceObject.Instance.CurrentViewMode = viewMode;
                    if (e.Node != emptyTreeViewRoot)
                    {
                        // Clearing then setting forces selection handling to run again, so the
                        // newly active view is told about the node.
                        treeViewObject.SelectedNode = null;
                        treeViewObject.SelectedNode = e.Node;
                    }
                    else
                    {
                        // The placeholder root cannot be selected as an object, so listeners get
                        // NodeClicked and a null node change instead.
                        if (NodeClicked != null)
                        {
                            NodeClicked(sender, e);
                        }

                        selectedObjcet = null;
                        OnSEMObjectTreeNodeChanged(null);
                    }
                }
            }
        }

        /// <summary>
        /// A single right click shows the context menu at the screen point for the selected object;
        /// a single left click asks listeners to close it.
        /// </summary>
        protected virtual void TreeViewObject_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                Point point = treeViewObject.PointToScreen(e.Location);
                if (selectedObjcet != null && ShowContextMenu != null)
                {
                    ShowContextMenu(selectedObjcet, point);
                }
            }
            else if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (CloseContextMenu != null)
                {
                    CloseContextMenu();
                }
            }
        }

        /// <summary>
        /// Keeps selectedObjcet and the node-changed event in step with the tree; the placeholder
        /// root maps to null.
        /// </summary>
        protected virtual void TreeViewObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != emptyTreeViewRoot)
            {
                SEMObjectBase semObj = e.Node.Tag as SEMObjectBase;                
                selectedObjcet = semObj;                
                OnSEMObjectTreeNodeChanged(semObj);
                
            }
            else
            {
                selectedObjcet = null;
                OnSEMObjectTreeNodeChanged(null);
            }
        }

        /// <summary>
        /// Lets derived trees raise NodeValueChanged without null checks.
        /// </summary>
        protected void OnNodeValueChanged(IEnumerable<SEMObjectBase> semObjs)
        {
            if (NodeValueChanged != null)
            {
                NodeValueChanged(semObjs);
            }
        }

        #endregion Event Handler

        /// <summary>
        /// Find AdObjectTreeNode by searching all tree nodes under root.
        /// </summary>
        public TreeNode FindAdObjectTreeNode(SEMObjectBase adObject, bool deepFind)
        {
            // Unlike FindObjectTreeNode, this walk expands each node it passes before reading its
            // children, and a missing item leaves nodes unchanged, so the next path item is looked
            // for at the same level. A one-item path returns that single lookup, and with deepFind
            // false an unloaded node on the way gives null.
            TreeNode curNode = null; ;
            TreeNodeCollection nodes = this.GetAccountsNodes();

            List<SEMObjectBase> searchPath = BuildSearchPath(adObject);
            foreach (SEMObjectBase adObj in searchPath)
            {
                curNode = FindObjectNode(adObj, nodes);
                if (curNode != null && searchPath.Count != 1)
                {
                    if (adObj.ID == adObject.ID && adObj.ObjectDetailType == adObject.ObjectDetailType)
                    {
                        break;
                    }
                    if (!deepFind)
                    {
                        if (!this.IsTreeNodeLoaded(curNode))
                        {
                            curNode = null;
                            break;
                        }
                    }

                    curNode.Expand();
                    nodes = curNode.Nodes;
                }
            }
            return curNode;
        }
        #region IDisposable 成员
        /// <summary>
        /// The culture subscription is removed on every Dispose call, whether or not disposing is
        /// true, so the singleton does not keep this control alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            UnsubscribeCultureChangedEvent();

            base.Dispose(disposing);

        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-style setup: creates the components container that Dispose releases and scales
        /// by font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion Component Designer generated code
    }
}
