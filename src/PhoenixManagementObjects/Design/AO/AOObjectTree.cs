/*
 * A Windows Forms user control that shows the current account's SEM objects in a tree view and
 * keeps the nodes in step with changes to those objects. LoadAdObjects switches to the UI thread
 * and calls LoadRootNode, which rebuilds the tree from the current account's children.
 * LoadChildNode then fills each subtree, sorted by name and cut off at leafLevel.
 * CreateObjectTreeNode tags each node with its object and styles it through
 * UpdateObjectTreeNodeStateImage and TreeNodeRegulator. The protected UpdateNodes, RemoveNodes and
 * ReloadTreeNodeOnDemand paths rename, restyle, clear or remove the nodes of campaigns and ad
 * groups. Selection flows through TreeViewObject_AfterSelect into SelectedObj, and the shared
 * ignoreEvent flag lets programmatic selection run without that handler reacting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using System.Drawing;
using System.Collections;
using System.Collections.Concurrent;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOObjectTree : SageUserControl
    {
        /// <summary>
        /// Used by TreeNodeRegulator both as the separator whose parts it counts and as the padding
        /// character it appends.
        /// </summary>
        private const string SPACE = " ";

        /// <summary>
        /// Raised only through OnNodeClicked, which passes the sender and click arguments on
        /// unchanged and does nothing when no handler is attached.
        /// </summary>
        public event MouseEventHandler NodeClicked;

        public event Action<SEMObjectBase> SEMObjectTreeNodeChanged;

        public event Action<IEnumerable<SEMObjectBase>> NodeValueChanged;


        /// <summary>
        /// Object type at which child loading stops: LoadChildNode and ReloadTreeNodeOnDemand build
        /// no child nodes under an object of this type.
        /// </summary>
        protected SEMObjectType leafLevel = SEMObjectType.Campaign;
        /// <summary>
        /// Object type at which ExpandNodes stops: nodes of this type stay collapsed and their
        /// subtrees are not visited.
        /// </summary>
        protected SEMObjectType expandLevel = SEMObjectType.Campaign;

        /// <summary>
        /// Maps each detail type to a 16-pixel image index. InitTreeViewNodeImageData fills it with
        /// entries for account, campaign and ad group only. It is read with the indexer, so node
        /// creation and restyling require the object to have one of those three detail types.
        /// </summary>
        protected IDictionary<SEMObjectDetailType, int> dicObjTypeImages;

        protected SearchEngineType? searchEngine = null;

        //the selected object;
        protected SEMObjectBase selectedObjcet;

        protected ISEMObjectChangeService _changeService;

        protected TreeNode sourceNode;

        /// <summary>
        /// When true, TreeViewObject_AfterSelect ignores selection changes. SelectedTree and
        /// SelectTreeNode raise it around their own SelectedNode assignments, and the handler
        /// raises it while it runs.
        /// </summary>
        protected bool ignoreEvent;

        protected object instanceSyncRoot = new object();

        /// <summary>
        /// Set to true by treeViewObject_BeforeExpand before every expansion, including the Expand
        /// call in SelectTreeNode; nothing in this class resets it.
        /// </summary>
        public bool ignoreOnce;

        protected SEMObjectTreeView treeViewObject;

        /// <summary>
        /// The order matters: InitializeControl creates treeViewObject and its image data, and
        /// InitializeTreeViewObject then configures, wires and adds that same instance to Controls.
        /// Swapping the two calls would dereference a null field.
        /// </summary>
        public AOObjectTree()
        {
            InitializeComponent();
            InitializeControl();
            InitializeTreeViewObject();

            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Lets a caller suppress AfterSelect handling while it changes the selection itself. It
        /// must reset the flag to false afterwards, or user clicks are ignored as well.
        /// </summary>
        public void setIgnoreEvent(bool IgnoreEvent)
        {
            this.ignoreEvent = IgnoreEvent;
        }

        private void InitializeTreeViewObject()
        {
            treeViewObject.BorderStyle = BorderStyle.None;
            treeViewObject.Name = "AccountsTreeView";
            // InitTreeViewObject sets this to false earlier in construction, so the true value set
            // here is the one that takes effect.
            treeViewObject.ShowNodeToolTips = true;
            treeViewObject.Dock = DockStyle.Fill;

            // AfterSelect keeps SelectedObj current; BeforeExpand only raises ignoreOnce.
            treeViewObject.AfterSelect += new TreeViewEventHandler(this.TreeViewObject_AfterSelect);
            treeViewObject.BeforeExpand += new TreeViewCancelEventHandler(this.treeViewObject_BeforeExpand);
            Controls.Add(this.treeViewObject);
        }

        private void treeViewObject_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            this.ignoreOnce = true;
        }

        private void treeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }


        protected void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
        }

        private void InitializeControl()
        {
            ignoreEvent = false;
            // Created before InitTreeViewNodeImageData, which assigns the image list through
            // GetTreeViewObject and needs this instance to exist.
            this.treeViewObject = new SEMObjectTreeView();

            InitTreeViewNodeImageData();
            InitTreeViewObject();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // DisposeEvents runs only at run time; when the control is hosted in the Windows Forms
            // designer the usage mode is Designtime and the call is skipped.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                DisposeEvents();
            }

            base.OnHandleDestroyed(e);
        }

        private void DisposeEvents()
        {
            if (_changeService != null)
            {
            }
        }

        /// <summary>
        /// Clears both the view's selection and SelectedObj so the two stay in agreement.
        /// </summary>
        public void SetSelectedTreeNodeNull()
        {
            this.treeViewObject.SelectedNode = null;
            SelectedObj = null;
        }

        /// <summary>
        /// Forwards a click to NodeClicked subscribers; the null check avoids a
        /// NullReferenceException when none are attached.
        /// </summary>
        protected void OnNodeClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (NodeClicked != null)
            {
                NodeClicked(sender, e);
            }
        }

        /// <summary>
        /// the root node of TreeView object
        /// the real TreeView root may be Tag=Account
        /// </summary>
        protected virtual TreeNode TreeViewRoot
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// True only for Phoenix campaigns and ad groups, so accounts, folders and every other
        /// detail type are left out of the update, remove, reload and select paths. adObject must
        /// not be null.
        /// </summary>
        protected bool IsEffectiveSEMObject(SEMObjectBase adObject)
        {

            return (adObject.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup
                    || adObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign);
        }

        protected virtual SEMObjectBase FindObjectParent(SEMObjectBase child)
        {
            return child.Parent;
        }

        /// <summary>
        /// Find the treenode of sem object.
        /// </summary>
        public TreeNode FindObjectTreeNode(SEMObjectBase adObject, bool deepFind)
        {
            TreeNode result = null;
            return result;
        }

        /// <summary>
        /// Searches only the given collection, not its descendants. It returns the first node whose
        /// tagged object has the same detail type and ID, or null if there is none. Untagged nodes
        /// and nodes tagged with another type are skipped, so they never match.
        /// </summary>
        protected virtual TreeNode FindObjectNode(SEMObjectBase adObject, TreeNodeCollection nodes)
        {
            TreeNode foundNode = null;
            SEMObjectBase currentNodeData;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null)
                    continue;

                if(!(node.Tag is SEMObjectBase))
                    continue;

                currentNodeData = node.Tag as SEMObjectBase;
                if (currentNodeData != null && currentNodeData.ObjectDetailType == adObject.ObjectDetailType
                    && currentNodeData.ID == adObject.ID)
                {
                    foundNode = node;
                    break;
                }
            }

            return foundNode;
        }

        protected List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject)
        {
            return null;
        }

        private bool IsTreeNodeLoaded(TreeNode node)
        {
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Update sem objects. This function is calling by change event external.
        /// </summary>
        /// <param name="adObjects"></param>
        protected virtual void UpdateNodes(IEnumerable<SEMObjectBase> adObjects)
        {
            // Only the first element decides whether the batch is handled. If it is not a campaign
            // or ad group, the whole batch is skipped, even when later elements would qualify. A
            // null or empty batch returns at once.
            if (adObjects == null || adObjects.Count() == 0 || !IsEffectiveSEMObject(adObjects.FirstOrDefault()))
                return;

            // Distinct, by SEMObjectBase equality, keeps an object listed twice from being updated
            // twice.
            foreach (SEMObjectBase adObject in adObjects.Distinct())
            {
                UpdateNode(adObject);
            }
        }

        /// <summary>
        /// Update or insert node as sem object changed.
        /// </summary>
        /// <param name="adObject"></param>
        protected virtual void UpdateNode(SEMObjectBase adObject)
        {
            // Repeats the check per object, because UpdateNodes only tests the first element of a
            // batch and this method is also called directly.
            if (!IsEffectiveSEMObject(adObject))
                return;

            //if sem object is deleted, remove its treenode
            if ((adObject.LocalState & SEMObjectStates.DELETED) == SEMObjectStates.DELETED)
            {
                //Find tree node of sem object
                TreeNode deletedNode = this.FindObjectTreeNode(adObject, true);
                // A locally deleted object keeps its node, emptied of children and restyled. The
                // node itself is removed only once the server confirms the deletion through
                // IsServerDeleted.
                if (deletedNode != null)
                {
                    deletedNode.Nodes.Clear();//remove the child nodes
                    UpdateObjectTreeNodeStateImage(deletedNode);//update node image.
                    if (adObject.IsServerDeleted)
                    {

                        deletedNode.Remove();
                    }

                }
            }
            else
            {
                //Find tree node of sem object
                TreeNode treeNode = this.FindObjectTreeNode(adObject, false);

                if (treeNode != null)
                {
                    string adObjectLable = adObject.Name;
                    // Trim is needed because TreeNodeRegulator pads labels with trailing spaces;
                    // without it, an unchanged but padded label would be rewritten on every
                    // update. When the name did change, the new text is padded again.
                    if (treeNode.Text.Trim() != (adObjectLable))
                    {
                        // BeginUpdate and EndUpdate wrap the rename and re-padding, so the tree
                        // redraws once.
                        this.treeViewObject.BeginUpdate();
                        treeNode.Text = adObjectLable;
                        TreeNodeRegulator(ref treeNode);
                        this.treeViewObject.EndUpdate();
                    }

                    UpdateObjectTreeNodeStateImage(treeNode);//update node image.

                    // Same rule as the deleted branch: the node is removed only after the server
                    // reports the deletion.
                    if (adObject.IsServerDeleted)
                    {
                        treeNode.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when a node is already selected or the tree is empty. Otherwise it selects
        /// the first root node with ignoreEvent raised, so AfterSelect neither updates SelectedObj
        /// nor notifies. It then focuses the tree and passes the object to
        /// OnSEMObjectTreeNodeChanged itself, once.
        /// </summary>
        public void SelectedTree()
        {
            SEMObjectTreeView objectTreeView = GetTreeViewObject();
            if (objectTreeView != null)
            {
                if (objectTreeView.SelectedNode == null)
                {
                    if (0 < objectTreeView.Nodes.Count)
                    {
                        ignoreEvent = true;
                        TreeNode selectedNode = null;
                        SEMObjectBase selectObj;
                        if (objectTreeView.SelectedNode == null)
                        {
                            selectedNode = objectTreeView.Nodes[0];
                            objectTreeView.SelectedNode = selectedNode;
                            selectObj = selectedNode.Tag as SEMObjectBase;
                        }
                        else
                        {
                            selectObj = (objectTreeView.SelectedNode).Tag as SEMObjectBase;
                        }
                        objectTreeView.Select();
                        objectTreeView.Focus();
                        ignoreEvent = false;
                        OnSEMObjectTreeNodeChanged(selectObj);
                    }
                }
            }
        }


        /// <summary>
        /// Selets new added sem object by treenode
        /// </summary>
        /// <param name="semObj"></param>
        public void SelectTreeNode(SEMObjectBase semObj)
        {
            //Selects new SEM object tree node
            SEMObjectTreeView objectTreeView = GetTreeViewObject();
            // Requires at least one node and a campaign or ad group. The target is found by name
            // through FindAdObjectTreeNode, and if no node is found the selection is left
            // unchanged.
            if (objectTreeView != null && 0 < objectTreeView.Nodes.Count)
            {
                if (IsEffectiveSEMObject(semObj))
                {
                    TreeNode targetTreeNode = FindAdObjectTreeNode(semObj, true);
                    if (targetTreeNode == null)
                    {
                        return;
                    }
                    ignoreEvent = true;
                    // Clearing first makes the next assignment a real change, even when the target
                    // was already selected. Both assignments happen with ignoreEvent raised, so
                    // SelectedObj is not updated and no change is reported.
                    objectTreeView.SelectedNode = null;
                    objectTreeView.SelectedNode = targetTreeNode;
                    objectTreeView.Select();
                    // Expanding also fires BeforeExpand, which sets ignoreOnce.
                    objectTreeView.SelectedNode.Expand();//should expand when select newly added node automaticelly
                    ignoreEvent = false;
                }
            }
        }

        protected void OnSEMObjectTreeNodeChanged(SEMObjectBase semObj)
        {
        }

        /// <summary>
        /// Remove SEM objects, and handle the remove event by externaly
        /// </summary>
        /// <param name="adObjects"></param>
        protected virtual void RemoveNodes(IEnumerable<SEMObjectBase> adObjects)
        {
            // Parents are collected before any node is removed, while every object's Parent link
            // can still be read. After the removals they are refreshed so their text and state
            // image match the reduced set of children. The list stays null when the input is
            // empty, and UpdateNodes then returns at once.
            List<SEMObjectBase> updateParents = null;
            foreach (SEMObjectBase adObject in adObjects)
            {
                if (updateParents == null)
                {
                    updateParents = new List<SEMObjectBase>();
                }

                // Contains keeps each parent only once, even when several removed siblings share
                // it; objects without a parent add nothing.
                if (adObject.Parent != null && !updateParents.Contains(adObject.Parent))
                    updateParents.Add(adObject.Parent);
            }

            // Distinct keeps an object listed twice from being removed twice.
            foreach (SEMObjectBase adObject in adObjects.Distinct())
            {
                RemoveNode(adObject);
            }
            UpdateNodes(updateParents);
        }

        /// <summary>
        /// Remove node tag as sem object, and handle the remove event by externaly
        /// </summary>
        /// <param name="adObject"></param>
        protected virtual void RemoveNode(SEMObjectBase adObject)
        {
            // A folder is not a campaign or ad group, so it has no node of its own to remove. Its
            // children are removed depth-first instead, and nested folders recurse the same way.
            if (adObject.ObjectType == SEMObjectType.Folder)
            {
                //Remove child nodes.
                foreach (SEMObjectBase semObject in adObject.Children)
                {
                    RemoveNode(semObject);
                }
            }

            //Remove current node.
            if (IsEffectiveSEMObject(adObject))
            {
                TreeNode adObjectNode = FindObjectTreeNode(adObject, false);

                if (adObjectNode != null)
                {
                    adObjectNode.Remove();
                }
            }

            // When the last node has gone, SelectedObj is cleared so it no longer refers to an
            // object that is not shown.
            SEMObjectTreeView tagObjectTreeView = this.GetTreeViewObject();
            if (tagObjectTreeView != null && tagObjectTreeView.Nodes.Count == 0)
            {
                SelectedObj = null;
            }
        }

        /// <summary>
        /// The selected object
        /// </summary>
        public SEMObjectBase SelectedObj
        {
            get { return this.selectedObjcet; }
            set { this.selectedObjcet = value; }
        }

        /// <summary>
        /// The tree is initialized
        /// </summary>
        public bool AdObjectTreeInitialized
        {
            get { return true; }
        }

        /// <summary>
        /// Reload tree node on demand, if node is like loaded ,just clear child node.
        /// </summary>
        /// <param name="semObj"></param>
        protected virtual void ReloadTreeNodeOnDemand(SEMObjectBase semObj, bool isRecursiveLoad)
        {
            if (!IsEffectiveSEMObject(semObj))
                return;

            TreeNode targetNode = FindObjectTreeNode(semObj, false);
            if (targetNode != null)
            {
                // The name is written as it is, without the TreeNodeRegulator padding that
                // UpdateNode applies.
                string newNodeText = semObj.Name;

                if (targetNode.Text != newNodeText)
                    targetNode.Text = newNodeText;

                UpdateObjectTreeNodeStateImage(targetNode);//update node image.

                // Children are always cleared. They are rebuilt only for an object whose type is
                // not leafLevel and only when isRecursiveLoad is true, so a false flag leaves the
                // node empty.
                targetNode.Nodes.Clear();
                if (semObj.ObjectType != leafLevel)
                {
                    if (isRecursiveLoad)
                        LoadChildNode(targetNode, true);
                }
            }
        }

        /// <summary>
        /// clear all the nodes
        /// </summary>
        public void Clear()
        {
            // Only removes nodes; SelectedObj keeps its value, whereas SetSelectedTreeNodeNull
            // clears both.
            this.GetTreeViewObject().Nodes.Clear();
        }


        private void InitTreeViewChangeService()
        {
            this._changeService = (ISEMObjectChangeService)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService));
            if (_changeService != null)
            {
            }
        }

        private void InitTreeViewObject()
        {
            treeViewObject.ShowNodeToolTips = false;
        }

        /// <summary>
        /// Definine the TreeNode image for each sem object detail type
        /// </summary>
        protected virtual void InitTreeViewNodeImageData()
        {
            // A new dictionary is created on each call, so calling again cannot add a duplicate
            // key. Entries are added only when a runtime theme is available.
            dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();
            Search.Presentation.Theme runtimeTheme = Search.Presentation.PresentationServiceContainer.GetService<Search.Presentation.ThemeService>().RuntimeTheme;
            if (runtimeTheme != null)
            {
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAccount, runtimeTheme.GetPixel16ImageIndex("Account_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixCampaign, runtimeTheme.GetPixel16ImageIndex("Campaign_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAdGroup, runtimeTheme.GetPixel16ImageIndex("AdGroup_16.png"));
            }
            // The indexes stored in the dictionary point into this theme's 16-pixel list, so both
            // must come from the same theme.
            this.GetTreeViewObject().ImageList = runtimeTheme.Pixel16ImageList;
        }


        public void setClickSelectNodeNull()
        {
        }

        /// <summary>
        /// Accessor of TreeView Object
        /// </summary>
        /// <returns></returns>
        public virtual SEMObjectTreeView GetTreeViewObject()
        {
            // Virtual, so a derived control can supply another tree; most helpers here reach the
            // tree through this accessor.
            return treeViewObject;
        }

        /// <summary>
        /// Load the sem object and physical object.
        /// </summary>
        /// <param name="leafLevel">The load level.</param>
        /// <param name="searchType">The search engine.</param>
        /// <param name="isReload">Ground reload archieve data.</param>
        public virtual void LoadAdObjects(SEMObjectType leafLevel, SearchEngineType? searchType, bool isReload)
        {
            // Nodes must be changed on the control's UI thread. Invoke runs the load there and
            // blocks the calling thread until it finishes, while a call already on the UI thread
            // runs it directly.
            Action del = new Action(() => this.LoadRootNode(true));

            if (this.InvokeRequired)
            {
                this.Invoke(del);
            }
            else
            {
                del();
            }
        }

        protected virtual void AddRootNode(TreeNode rootNode)
        {
            SEMObjectTreeView objectTreeView = this.GetTreeViewObject();
            // A missing tree or a null root node is ignored without error.
            if (objectTreeView != null && rootNode != null)
                objectTreeView.Nodes.Add(rootNode);
        }

        /// <summary>
        /// Add new tree node.
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="node"></param>
        protected virtual void AddNode(TreeNode parentNode, TreeNode node)
        {
            if (parentNode == null || node == null)
                return;

            if (parentNode.Nodes != null)
                parentNode.Nodes.Add(node);
        }

        /// <summary>
        /// Add new tree nodes.
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodes"></param>
        protected virtual void AddNodes(TreeNode parentNode, IEnumerable<TreeNode> nodes)
        {
            if (parentNode == null || nodes == null)
                return;

            // ToArray materializes the sequence because AddRange takes an array; the nodes are
            // added in the sequence's order.
            if (parentNode.Nodes != null)
                parentNode.Nodes.AddRange(nodes.ToArray());
        }

        /// <summary>
        /// Load each account node including child campaigns
        /// </summary>
        /// <param name="isLoadChildNode"></param>
        public void LoadRootNode(bool isLoadChildNode)
        {
            SEMObjectTreeView objectTreeView = this.GetTreeViewObject();
            if (objectTreeView == null)
                return;

            // The tree is cleared before the checks below. A missing user, a user without children
            // or a missing current account therefore leaves it empty rather than showing old
            // nodes.
            objectTreeView.Nodes.Clear();

            SEMObjectBase userInfo = SEMObjectManagementManager.Manager.CurrentUser;
            SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;

            if (userInfo == null || userInfo.Children == null || userInfo.Children.Count == 0 || currentAccount == null)
            {
                return;
            }
            // The account itself gets no node: each of its visible children becomes a root node.
            // LoadChildNode builds each root's subtree at once, without first comparing the root's
            // type with leafLevel.
            if (currentAccount.Children.Count > 0)
            {
                TreeNode newNode;
                foreach (SEMObjectBase accountObj in currentAccount.Children)
                {
                    // Invisible children come back as null and get no node.
                    newNode = CreateObjectTreeNode(accountObj, this.dicObjTypeImages[accountObj.ObjectDetailType]);

                    if (newNode != null)
                    {
                        this.treeViewObject.Nodes.Add(newNode);
                        LoadChildNode(newNode, true);
                    }
                }
            }
        }

        protected void LoadChildNode(TreeNode node, bool isRecursiveLoad)
        {
            SEMObjectBase semObj = node.Tag as SEMObjectBase;
            // Returns at once for an untagged node or an object without children.
            if (semObj == null || semObj.Children == null || semObj.Children.Count <= 0)
            {
                return;
            }

            // OrderBy uses the default culture-sensitive string comparison and is stable. Children
            // named "b", "A" and "c" therefore appear as A, b, c, and equal names keep their
            // original order.
            var childrenNodes = semObj.Children.OrderBy(c => c.Name);
            if (childrenNodes.Count() > 0)
            {
                TreeNode newNode;
                foreach (SEMObjectBase childObj in childrenNodes)
                {
                    newNode = CreateObjectTreeNode(childObj, this.dicObjTypeImages[childObj.ObjectDetailType]);

                    if (newNode != null)
                    {
                        // Recursion stops at objects of the leafLevel type and at locally deleted
                        // objects, which get a node but no children.
                        if (childObj.ObjectType != leafLevel)
                        {
                            if (isRecursiveLoad && ((childObj.LocalState & SEMObjectStates.DELETED) != SEMObjectStates.DELETED))
                            {
                                LoadChildNode(newNode, true);
                            }
                        }
                        // Each child is attached only after its own subtree is built, so it is
                        // complete when it joins the tree.
                        node.Nodes.Add(newNode);
                    }
                }
            }
        }

        /// <summary>
        /// Expand (igore leaf node) this tree.
        /// </summary>
        /// <param name="nodes"></param>
        protected void ExpandNodes(TreeNodeCollection nodes)
        {
            // Expands every SEM node whose type differs from expandLevel, then recurses into its
            // children. A node of the expandLevel type stays collapsed and its descendants are not
            // visited; nodes whose tag is not a SEMObjectBase are skipped in the same way.
            if (nodes == null || nodes.Count <= 0)
            {
                return;
            }

            SEMObjectBase data;
            foreach (TreeNode node in nodes)
            {
                data = node.Tag as SEMObjectBase;
                if (data != null)
                {
                    if (data.ObjectType != expandLevel)
                    {
                        node.Expand();
                        ExpandNodes(node.Nodes);
                    }
                }
            }
        }

        /// <summary>
        /// Create and init sem object tree node .
        /// </summary>
        /// <param name="semObj"></param>
        /// <returns></returns>
        protected virtual TreeNode CreateObjectTreeNode(SEMObjectBase semObj, int imageIndex)
        {
            // An invisible object gets no node; each caller checks for null and skips it.
            if (semObj.LocalStatus == SEMObjectStatus.Invisible)
                return null;

            // The same index serves as image and selected image, so the icon does not change when
            // the node is selected.
            TreeNode newNode = new TreeNode(semObj.Name, imageIndex, imageIndex);
            newNode.Tag = semObj;
            // Styling runs before regulation; TreeNodeRegulator pads only when the object's status
            // is not Original.
            this.UpdateObjectTreeNodeStateImage(newNode);
            this.TreeNodeRegulator(ref newNode);
            return newNode;
        }

        /// <summary>
        /// Update all node tooltip text recursively
        /// Note: tree pagination
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        protected virtual void UpdateAllObjectTreeNodeToolTipText(TreeNodeCollection nodes)
        {
        }

        /// <summary>
        /// Update adgroup tree node image by ensuring it's dirty state.
        /// Note: Only handle image for campaign and adgroup.
        /// </summary>
        /// <param name="node"></param>
        protected virtual void UpdateObjectTreeNodeStateImage(TreeNode node)
        {
            int newImageIndex;
            SEMObjectBase data = node.Tag as SEMObjectBase;
            SEMObjectTreeView tagObjTreeView = GetTreeViewObject();
            if (data != null && tagObjTreeView != null)
            {
                // The font follows the object's local status: Changed is italic in the tree's
                // color, Invisible is grey strikeout, and any other status is regular in the
                // tree's color. Each call creates a new Font from the tree's font.
                if (data.LocalStatus == SEMObjectStatus.Changed)
                {
                    Font newFont = new Font(tagObjTreeView.Font, FontStyle.Italic);
                    node.NodeFont = newFont;
                    node.ForeColor = tagObjTreeView.ForeColor;
                }
                else if (data.LocalStatus == SEMObjectStatus.Invisible)
                {
                    Font newFont = new Font(tagObjTreeView.Font, FontStyle.Strikeout);
                    node.ForeColor = Color.Gray;
                    node.NodeFont = newFont;
                }
                else
                {
                    Font newFont = new Font(tagObjTreeView.Font, FontStyle.Regular);
                    node.ForeColor = tagObjTreeView.ForeColor;
                    node.NodeFont = newFont;
                }

                // The icon depends only on the detail type; a node without a SEM object, or
                // without a tree, gets -1.
                newImageIndex = this.dicObjTypeImages[data.ObjectDetailType];
            }
            else
            {
                newImageIndex = -1;
            }

            // Assigned only when it differs, and ImageIndex and SelectedImageIndex are set
            // together so they stay equal.
            if (node.ImageIndex != newImageIndex)
            {
                node.ImageIndex = node.SelectedImageIndex = newImageIndex;
            }
        }

        /// <summary>
        /// Regular text length for making tree view without horizontal scroll bar
        /// </summary>
        /// <param name="regulatorNode"></param>
        protected virtual void TreeNodeRegulator(ref TreeNode regulatorNode)
        {
            SEMObjectBase adObject = regulatorNode.Tag as SEMObjectBase;
            if (adObject != null)
            {
                // Nodes of objects with Original status keep their text unpadded.
                if (adObject.LocalStatus != SEMObjectStatus.Original)
                {
                    string nodeText = regulatorNode.Text.TrimEnd(' ');
                    int currentTextLength = regulatorNode.Text.Length;
                    // The count is the text length divided by 6 plus the word count divided by 4,
                    // both in integer division. For "Spring Sale" (11 characters, 2 words) that is
                    // 11/6 = 1 and 2/4 = 0, so one space is added. Because the length is read
                    // before trimming, a second pass on "Spring Sale " gives 12/6 = 2 spaces.
                    int textSpaceCount = (currentTextLength / 6) + ((nodeText.Split(new string[] { SPACE }, System.StringSplitOptions.None).Length) / 4); // suppose the average width of each character is 6 pixel.
                    StringBuilder textSpaceSB = new StringBuilder(textSpaceCount);

                    for (int i = 0; i < textSpaceCount; i++)
                    {
                        textSpaceSB.Append(SPACE);
                    }


                    // The padding is only trailing, which lets UpdateNode compare labels after
                    // Trim without counting the padding as a name change.
                    regulatorNode.Text = nodeText + textSpaceSB.ToString();
                }
            }
        }

        protected virtual void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        protected virtual void TreeViewObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The handler raises ignoreEvent while it runs, so a selection change made inside
            // OnSEMObjectTreeNodeChanged is not handled again. A node whose tag is not a
            // SEMObjectBase stores null as the selection.
            if (!ignoreEvent)
            {
                ignoreEvent = true;
                var node = e.Node;
                SEMObjectBase selectObj = node.Tag as SEMObjectBase;
                this.selectedObjcet = selectObj;
                OnSEMObjectTreeNodeChanged(selectObj);
                ignoreEvent = false;
            }
        }

        /// <summary>
        /// Matching here is by Name, not by ID. Campaigns are looked up only among the top-level
        /// nodes, and ad groups only one level below them, under their campaign's node. Any other
        /// detail type returns null.
        /// </summary>
        public TreeNode FindAdObjectTreeNode(SEMObjectBase adObject, bool deepFind)
        {
            TreeNode newAdObjTreeNode = null;
            switch (adObject.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    {
                        foreach (TreeNode treeNodeOflevel1 in treeViewObject.Nodes)
                        {
                            if ((treeNodeOflevel1.Tag as SEMObjectBase).Name == adObject.Name)
                            {
                                newAdObjTreeNode = treeNodeOflevel1;
                                break;
                            }
                        }
                        break;
                    }
                case SEMObjectDetailType.PhoenixAdGroup:
                    {
                        foreach (TreeNode treeNodeOflevel1 in treeViewObject.Nodes)
                        {
                            // For ad groups, the break ends only the scan of one campaign's
                            // children and the outer loop continues. If two top-level nodes share
                            // the campaign's name, the match under the later one is returned;
                            // campaign lookups stop at the first match.
                            foreach (TreeNode treeNodeOfLevel2 in treeNodeOflevel1.Nodes)
                            {
                                // Ad group names repeat across campaigns, so the campaign's name must match too.
                                if ((treeNodeOfLevel2.Tag as SEMObjectBase).Name == adObject.Name && (treeNodeOflevel1.Tag as SEMObjectBase).Name == adObject.Parent.Name)
                                {
                                    newAdObjTreeNode = treeNodeOfLevel2;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
            return newAdObjTreeNode;
        }

#region [ Release Resources ]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: the components container is disposed only on an explicit
            // Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AOObjectTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AOObjectTree";
            this.Size = new System.Drawing.Size(213, 337);
            this.ResumeLayout(false);

        }

        private delegate void ChangeHandler(GarveRel.SEMObjects.SEMObjectBase semObj);

    }
}
