/*
 * Base control for the KR object trees. It hosts a SEMObjectTreeView, maps object detail types to
 * theme image indexes, builds nodes tagged with their objects, and raises selection-changed,
 * show-context-menu and close-context-menu notifications. Derived classes set leafLevel and
 * expandLevel, supply BuildSearchPath and the tooltip rule, and add nodes through
 * CreateObjectTreeNode and AddCampaignNode. Selection flows from the tree's AfterSelect into
 * selectedNode and selectedObjcet, which MouseUp hands to the context menu handler.
 * FindObjectTreeNode walks the path from BuildSearchPath one tree level at a time, matching each
 * step by detail type and ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public abstract partial class KRGObjectTree : SageUserControl
    {
        #region 自定义事件

        // 树节点选中变化事件
        private Action<SEMObjectBase> m_OnSEMObjectTreeNodeChanged;
        public event Action<SEMObjectBase> SEMObjectTreeNodeChanged
        {
            // Synchronized makes add and remove lock on the control instance, so concurrent
            // subscriptions are serialised.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_OnSEMObjectTreeNodeChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_OnSEMObjectTreeNodeChanged -= value; }
        }

        // 右键菜单
        private ShowContextMenuHandler m_ShowContextMenu;
        public event ShowContextMenuHandler ShowContextMenu
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ShowContextMenu += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ShowContextMenu -= value; }
        }

        // 关闭右键菜单
        private CloseContextmenuHandler m_CloseContextMenu;
        public event CloseContextmenuHandler CloseContextMenu
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_CloseContextMenu += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_CloseContextMenu -= value; }
        }

        #endregion

        /// <summary>
        /// The last node reported by AfterSelect, or null before the first selection.
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                return selectedNode;
            }
        }

        public SEMObjectTreeView TreeView
        {
            get { return treeViewObject; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected KRGObjectTree()
        {
            // Order matters: InitializeControl creates the tree view that
            // InitTreeViewNodeImageData and InitializeTreeViewObject then use.
            InitializeComponent();
            InitializeControl();
            InitializeTreeViewObject();
        }

        /// <summary>
        /// Maps detail type to image index in the theme's 16-pixel image list. The map is empty
        /// when no runtime theme exists.
        /// </summary>
        protected IDictionary<SEMObjectDetailType, int> dicObjTypeImages;

        protected SEMObjectType leafLevel;
        protected SEMObjectType expandLevel;

        //当前选中对象
        protected SEMObjectBase selectedObjcet;

        protected SEMObjectTreeView treeViewObject;

        public TreeNode selectedNode;

        private void InitializeControl()
        {
            StyleName = "UserControl";

            treeViewObject = new SEMObjectTreeView();
            treeViewObject.LabelEdit = false;
            // This virtual call runs during base construction, so an override executes before the
            // derived constructor body.
            InitTreeViewNodeImageData();
        }

        private void InitializeTreeViewObject()
        {
            treeViewObject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            treeViewObject.Name = "AccountsTreeView";
            treeViewObject.ShowNodeToolTips = true;
            treeViewObject.Dock = System.Windows.Forms.DockStyle.Fill;

            // The handlers are virtual methods, so derived classes change behaviour by overriding
            // them rather than by subscribing.
            treeViewObject.AfterSelect += new TreeViewEventHandler(TreeViewObject_AfterSelect);
            treeViewObject.MouseUp += new MouseEventHandler(TreeViewObject_MouseUp);
            treeViewObject.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewObject_NodeMouseClick);
            this.Controls.Add(this.treeViewObject);
        }

        protected void InitTreeVeiwStyleName()
        {
            this.treeViewObject.StyleName = "EditorTreeView";
        }

        protected virtual void InitTreeViewNodeImageData()
        {
            //1. 准备图片文件
            dicObjTypeImages = new Dictionary<SEMObjectDetailType, int>();

            // If the runtime theme is null, no images are registered and no ImageList is
            // assigned.
            Theme currentTheme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            if (null != currentTheme)
            {
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixCampaign, currentTheme.GetPixel16ImageIndex("Campaign_16.png"));
                dicObjTypeImages.Add(SEMObjectDetailType.PhoenixAdGroup, currentTheme.GetPixel16ImageIndex("AdGroup_16.png"));
            }

            //2. 将ImageList赋给ObjectTree
            if (null != currentTheme)
            {
                // The indexes stored in dicObjTypeImages are positions in this same
                // Pixel16ImageList.
                GetTreeViewObject().ImageList = currentTheme.Pixel16ImageList;
            }
        }

        public virtual SEMObjectTreeView GetTreeViewObject()
        {
            return treeViewObject;
        }

        protected virtual TreeNode CreateObjectTreeNode(SEMObjectBase semObj, int imageIndex)
        {
            // The same index serves as the normal and the selected image, so a node's icon does
            // not change when it is selected.
            TreeNode treeNode = new TreeNode(semObj.Name, imageIndex, imageIndex);
            treeNode.Tag = semObj;
            // Tooltip and font come from the object's LocalStatus at creation. A later status
            // change needs these methods called again.
            UpdateObjectTreeNodeToolTipText(treeNode);
            UpdateObjectTreeNodeStateFont(treeNode);
            return treeNode;
        }

        protected virtual void AddCampaignNode(TreeNode rootNode)
        {
            Action act = () =>
            {
                SEMObjectTreeView objTree = GetTreeViewObject();
                if (objTree != null && rootNode != null)
                {
                    objTree.Nodes.Add(rootNode);
                }

            };
            // Invoke runs the add on the UI thread and blocks the caller until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(act);
            }
            else
            {
                act();
            }
        }

        protected void ExpandNodes(TreeNodeCollection nodes)
        {
            if (null == nodes || 0 >= nodes.Count)
            {
                return;
            }

            foreach (TreeNode node in nodes)
            {
                SEMObjectBase nodeObject = node.Tag as SEMObjectBase;
                // A node whose object is of expandLevel, or whose Tag is not an SEMObjectBase, is
                // left as it is, and its subtree is not visited. For example, with expandLevel
                // Campaign, every campaign root stays collapsed.
                if (null != nodeObject && nodeObject.ObjectType != expandLevel)
                {
                    node.Expand();
                    ExpandNodes(node.Nodes);
                }
            }
        }

        protected virtual void TreeViewObject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            selectedNode = e.Node;
            SEMObjectBase so = e.Node.Tag as SEMObjectBase;
            selectedObjcet = so;
            if (null != m_OnSEMObjectTreeNodeChanged)
            {
                m_OnSEMObjectTreeNodeChanged(so);
            }
        }

        /// <summary>
        /// A single right click with an object selected shows the menu at the mouse point,
        /// converted to screen coordinates. A single left click asks the host to close it.
        /// </summary>
        protected virtual void TreeViewObject_MouseUp(object sender, MouseEventArgs e)
        {
            //右键菜单
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                Point pt = this.treeViewObject.PointToScreen(e.Location);
                if (null != selectedObjcet)
                {
                    if (null != m_ShowContextMenu)
                    {
                        m_ShowContextMenu(selectedObjcet, pt);
                    }
                }

                return;
            }
            else if (e.Button == MouseButtons.Left && e.Clicks == 1 && null != m_CloseContextMenu)
            {
                m_CloseContextMenu();//关闭右键菜单
            }

        }

        protected virtual void TreeViewObject_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// Returns the chain of objects from root to adObject, one per tree level, that
        /// FindObjectTreeNode walks.
        /// </summary>
        protected abstract List<SEMObjectBase> BuildSearchPath(SEMObjectBase adObject);

        public TreeNode FindObjectTreeNode(SEMObjectBase adObject, bool deepFind)
        {
            TreeNode targetNode = null;
            TreeNodeCollection nodes = GetAccountsNodes();
            // BuildSearchPath must return a path for adObject's type, because the loop reads it
            // directly.
            List<SEMObjectBase> searchPath = BuildSearchPath(adObject);
            foreach (SEMObjectBase so in searchPath)

            {
                targetNode = FindObjectNode(so, nodes);
                // Stops when a step is not found, when the path has one step, or when the step is
                // adObject itself by ID and detail type. Example: for the path [campaign, ad
                // group], the campaign is found among the roots, its children become the next
                // level, and the ad group matched there is returned.
                if ((null == targetNode) || 1 == searchPath.Count || (so.ID == adObject.ID && so.ObjectDetailType == adObject.ObjectDetailType))
                {
                    break;
                }

                // Without deepFind, a parent holding only a placeholder child yields null instead
                // of being searched. With deepFind, the placeholder's null Tag makes
                // FindObjectNode return null anyway.
                if (!deepFind && !IsTreeNodeLoaded(targetNode))
                {
                    targetNode = null;
                    break;
                }
                nodes = targetNode.Nodes;
            }
            return targetNode;
        }

        protected virtual TreeNodeCollection GetAccountsNodes()
        {
            SEMObjectTreeView objTree = GetTreeViewObject();
            if (objTree != null)
            {
                return GetTreeViewObject().Nodes;
            }
            return null;
        }

        /// <summary>
        /// Scans one level linearly. The first node whose object has the same detail type and ID
        /// wins, and nodes tagged with anything else are skipped.
        /// </summary>
        protected virtual TreeNode FindObjectNode(SEMObjectBase adObject, TreeNodeCollection nodes)
        {
            TreeNode targetNode = null;

            SEMObjectBase so = null;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && node.Tag is SEMObjectBase)
                {
                    so = node.Tag as SEMObjectBase;
                    if (null != so)
                    {
                        if (so.ObjectDetailType == adObject.ObjectDetailType && so.ID == adObject.ID)
                        {
                            targetNode = node;
                            break;
                        }
                    }
                }
            }

            return targetNode;
        }

        private bool IsTreeNodeLoaded(TreeNode node)
        {
            // A lone child with a null Tag counts as a placeholder for children not yet loaded. A
            // node with no children counts as loaded.
            if (1 == node.Nodes.Count && null == node.Nodes[0].Tag)
            {
                return false;
            }
            return true;
        }

        protected virtual void UpdateObjectTreeNodeStateFont(TreeNode node)
        {
            SEMObjectBase semObj = node.Tag as SEMObjectBase;
            SEMObjectTreeView tree = GetTreeViewObject();
            if (null != semObj && tree != null)
            {
                // Unknown status shows in italics and every other status in the regular style.
                // Both use the tree's font and fore colour, and a new Font is created on each
                // call.
                if (SEMObjectStatus.Unknown == semObj.LocalStatus)
                {
                    Font italicFont = new System.Drawing.Font(tree.Font, FontStyle.Italic);
                    node.NodeFont = italicFont;
                    node.ForeColor = tree.ForeColor;
                }
                else
                {
                    Font font = new System.Drawing.Font(tree.Font, FontStyle.Regular);
                    node.ForeColor = tree.ForeColor;
                    node.NodeFont = font;
                }
            }
        }

        /// <summary>
        /// Sets node.ToolTipText from the node's object. CreateObjectTreeNode calls it for every
        /// node it builds.
        /// </summary>
        protected abstract void UpdateObjectTreeNodeToolTipText(TreeNode node);
    }
}
