/*
 * Lets the user copy one kind of item (whole groups, image or text creatives, trades, sites,
 * keywords or interests) from source groups in the left tree to targets checked in the right tree,
 * with the picked items listed in a grid view in the middle panel. The constructor records the
 * full size and calls InitControl, which builds both trees, wires the events and calls
 * EnableCopyStatus; while CopyManager reports a pending copy, that method pre-fills the grid from
 * ClipboardObject and locks the source side. Choosing a combo index builds a new grid view and
 * reloads both trees with type-specific filters. Checking left nodes adds to or removes from the
 * grid, and EnableRight opens the target side only while the grid has items. After
 * DialogResult.OK, callers read SelectedObjects, TargetParents, IsReplace and SelectedObjectType.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Search.Presentation;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    public partial class CopyToolForm : SageForm//Form
    {
        /// <summary>
        /// Source tree, built with the EnableLeftTree value; its SelectChanged handler keeps
        /// _gridView in step with its checked nodes.
        /// </summary>
        private TreeControl _leftTree;
        /// <summary>
        /// Target tree; its checked nodes are what TargetParents returns.
        /// </summary>
        private TreeControl _rightTree;
        SEMAccountBase _account;
        /// <summary>
        /// Replaced by a new view of the matching type on every combo change, and set to null when
        /// index 0 is chosen.
        /// </summary>
        CopyToolGridViewBase _gridView;
        /// <summary>
        /// IDs of the groups that the left tree is narrowed to while a copy is pending;
        /// EnableCopyStatus appends to it, and btnCancelCopy_Click replaces it with an empty list.
        /// </summary>
        private List<long> _groupCheckedIds=new List<long>();
        /// <summary>
        /// Set while CancelCheckNode rewrites the left tree's checks, so any SelectChanged raised
        /// meanwhile does not feed back into the grid.
        /// </summary>
        private bool ignoreEvent = false;

        /// <summary>
        /// Full dialog size, restored for every combo index except 0, which shrinks the form to
        /// 350x120.
        /// </summary>
        Size _expandSize = new Size();
        Color _borderColor = Color.FromArgb(198, 210, 223);
        /// <summary>
        /// The size must be captured before InitControl, because InitControl can set the combo to
        /// index 0, whose handler shrinks the form.
        /// </summary>
        public CopyToolForm(SEMAccountBase account)
        {
            InitializeComponent();
            _account = account;
            _expandSize = this.Size;
            InitControl();
        }

        /// <summary>
        /// False while a copy is pending; the left tree is then restricted and check changes on it
        /// are ignored.
        /// </summary>
        private bool EnableLeftTree
        {
            get
            {
                return !CopyManager.Manager.IsCopy;
            }
        }

        /// <summary>
        /// Filled only by BtnSubmit_Click, and only when a grid view exists; otherwise it keeps its
        /// previous value, null at first.
        /// </summary>
        public List<SEMObjectBase> SelectedObjects
        {
            get;
            private set;
        }

        /// <summary>
        /// Read live from the right tree on every access, so it reflects the checks at the moment
        /// of reading.
        /// </summary>
        public SEMObjectBase[] TargetParents
        {
            get
            {
                return _rightTree.GetCheckedNodes();
            }
        }

        public bool IsReplace
        {
            get
            {
                return this.chbReplace.Checked;
            }
        }

        /// <summary>
        /// Set by the combo handler for indices 1 to 7; choosing index 0 leaves the last value in
        /// place.
        /// </summary>
        public SEMObjectDetailType SelectedObjectType
        {
            get;
            private set;
        }

        /// <summary>
        /// SelectedIndexChanged is subscribed before EnableCopyStatus runs, so the index set there
        /// builds the grid and loads the trees; SelectChanged is subscribed after, so tree loading
        /// at that point does not reach LeftTree_SelectChanged.
        /// </summary>
        private void InitControl()
        {
            
            _leftTree = new TreeControl(_account, EnableLeftTree, "请选择要复制的推广组", true);
            _leftTree.Dock = DockStyle.Fill;
            _leftTree.SetAccessName(true);

            _rightTree = new TreeControl(_account,true,"请选择要添加的推广组", false);
            _rightTree.Dock = DockStyle.Fill;
            _rightTree.SetAccessName(false);

            pnlLeftTree.Padding = new Padding(1);
            pnlLeftTree.Controls.Add(_leftTree);
            pnlRightTree.Padding = new Padding(1);
            pnlRightTree.Controls.Add(_rightTree);

            pnlViewer.Padding = new Padding(1);

            cobSelectedType.SelectedIndexChanged += new EventHandler(cobSelectedType_SelectedIndexChanged);

            pnlLeftTree.Paint += new PaintEventHandler(pnlLeftTree_Paint);
            pnlRightTree.Paint += new PaintEventHandler(pnlRightTree_Paint);
            pnlViewer.Paint += new PaintEventHandler(pnlViewer_Paint);
            // Passes true when a copy is pending, which triggers the clipboard pre-fill.
            EnableCopyStatus(!EnableLeftTree);
            _leftTree.SelectChanged += new TreeViewEventHandler(LeftTree_SelectChanged);
            this.btnSubmit.Click += new EventHandler(BtnSubmit_Click);
            btnCancelCopy.Click += new EventHandler(btnCancelCopy_Click);
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            // Submitting requires at least one checked target node; otherwise an error box is
            // shown and the dialog stays open.
            if (this.TargetParents == null ||
                this.TargetParents.Length == 0)
            {
                SageMessageBox.Show(this, "请选择需要添加的推广计划或推广组。", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With no grid view (index 0), SelectedObjects is left unchanged.
            if (_gridView!=null)
                SelectedObjects = _gridView.GetDataCollection();
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// In copy mode, takes the clipboard's active object under single select, or else its whole
        /// object list. It records which groups to show and sets the combo index, whose handler
        /// builds the grid and loads the left tree narrowed to those groups. It then fills the grid
        /// and locks the source side.
        /// </summary>
        private void EnableCopyStatus(bool enable)
        {
            if (enable)
            {
                List<SEMObjectBase> objects = new List<SEMObjectBase>();
                if (ClipboardObject.SingletonInstance.CopiedObjects.SelectMode == SourceMode.SingleSelect
                    && ClipboardObject.SingletonInstance.CopiedObjects.ActiveObject != null)
                {
                    objects.Add(ClipboardObject.SingletonInstance.CopiedObjects.ActiveObject);
                }
                else
                {
                    if (ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects != null && ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects.Count > 0)
                    {
                        objects.AddRange(ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects);
                    }
                }
                // With nothing on the clipboard it returns before any combo index is set.
                if (objects.Count == 0) return;
                // Only the first object's type is checked; the rest are treated as the same kind.
                // Groups contribute their own IDs; child items contribute their distinct
                // ParentIDs, so three word ads with ParentID 5, 5 and 8 add 5 and 8.
                if (objects.First().ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                {
                    _groupCheckedIds.AddRange(objects.Select(x => x.ID));
                }
                else
                {
                    _groupCheckedIds.AddRange(objects.Select(x => x.ParentID).Distinct());
                }
                // These indices follow the order of the combo items set in the designer, where
                // index 0 means no type.
                switch (objects.First().ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouAdGroup:
                        this.cobSelectedType.SelectedIndex = 1;
                        break;
                    case SEMObjectDetailType.BeidouImageAd:
                        this.cobSelectedType.SelectedIndex = 2;
                        break;
                    case SEMObjectDetailType.BeidouWordAd:
                        this.cobSelectedType.SelectedIndex = 3;
                        break;
                    case SEMObjectDetailType.BeidouTrade:
                        this.cobSelectedType.SelectedIndex = 4;
                        break;
                    case SEMObjectDetailType.BeidouSiteAdd:
                        this.cobSelectedType.SelectedIndex = 5;
                        break;
                    case SEMObjectDetailType.BeidouQTWord:
                        this.cobSelectedType.SelectedIndex = 6;
                        break;
                    case SEMObjectDetailType.BeidouInterest:
                        this.cobSelectedType.SelectedIndex = 7;
                        break;
                    default:break;
                }
                // _gridView is non-null only if the switch chose a nonzero index; for any other
                // type it falls back to normal mode.
                if (_gridView != null)
                {
                    _leftTree.SetNodesCheckedAndDisabled(null);
                    _gridView.SetDataCollection(objects);
                    this.cobSelectedType.Enabled = false;
                    _leftTree.Enabled = false;
                    // This button is the only way in this form to leave copy mode.
                    this.btnCancelCopy.Visible = this.btnCancelCopy.Enabled = true;
                }
                else
                {
                    this.cobSelectedType.Enabled = _leftTree.Enabled = true;
                    this.cobSelectedType.SelectedIndex = 0;
                }
            }
            else
            {
                // Normal mode: index 0 fires the handler, which shrinks the form and hides the
                // content panel.
                this.cobSelectedType.Enabled = _leftTree.Enabled = true;
                this.cobSelectedType.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Runs after the grid deletes items (through AfterDeleted) and re-syncs the left tree's
        /// checks to what remains in the grid. It also enables the right side only while items
        /// remain.
        /// </summary>
        private void CancelCheckNode()
        {
            ignoreEvent = true;
            List<SEMObjectBase> items = _gridView.GetDataCollection();
            if (items != null && items.Count > 0)
            {
                EnableRight(true);
            }
            else
            {
                EnableRight(false);
            }
            if (items == null || items.Count() < 0)
            {
                ignoreEvent = false;
                return;
            }
            // An empty grid clears every check by passing an empty ID array.
            if (items.Count == 0)
            {
                _leftTree.SetNodesChecked(new long[] { });
                ignoreEvent = false;
                return;
            }
            // As in EnableCopyStatus, groups are checked by their own ID and child items by their
            // ParentID, with duplicates collapsed by GroupBy.
            if (items.First().ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
            {
                _leftTree.SetNodesChecked(items.Select(x => x.ID).ToArray());
            }
            else
            {
                var groups = items.GroupBy(x => x.ParentID);
                _leftTree.SetNodesChecked(groups.Select(x => x.Key).ToArray());
            }
            ignoreEvent = false;
        }
        
        /// <summary>
        /// Acts only in normal mode and outside CancelCheckNode. The node's Tag holds the item,
        /// which is appended when checked and removed when unchecked, then the right side is
        /// enabled only if the grid is non-empty.
        /// </summary>
        void LeftTree_SelectChanged(object sender, TreeViewEventArgs e)
        {
            if (!EnableLeftTree) return;
            if (ignoreEvent) return;
            if (e.Node.Checked)
            {
                _gridView.AppendDataCollection(e.Node.Tag as SEMObjectBase);
            }
            else
            {
                _gridView.RemoveDataCollection(e.Node.Tag as SEMObjectBase);
            }
            if (_gridView.GetDataCollection() != null && _gridView.GetDataCollection().Count > 0)
            {
                EnableRight(true);
            }
            else
            {
                EnableRight(false);
            }
        }
        
        /// <summary>
        /// Each case builds the type's grid view, sets SelectedObjectType, the right tree's title
        /// and the hint label, then loads both trees. In copy mode with recorded IDs, every left
        /// filter also requires the group's ID to be in _groupCheckedIds. The filters cast each
        /// node object to BeidouAdGroup.
        /// </summary>
        void cobSelectedType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Func<SEMObjectBase, bool> filterFunc = null;


            switch (this.cobSelectedType.SelectedIndex)
            {
                // Because _gridView becomes null here, the common setup after the switch is
                // skipped and the content panel stays hidden.
                case 0:
                    this.Size = new Size(350, 120);
                    this.Location = GetParentCenter();
                    _gridView = null;
                    pnlContent.Visible = false;
                    break;
                case 1: //推广组
                    _gridView = new CopyToolAdgroupGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouAdGroup;
                    _rightTree.SetTitle("请选择要添加的推广计划");
                    label2.Text = "把指定推广组信息复制到其他推广计划";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // Only this case filters out locally deleted groups; the other cases
                        // filter on the group's configuration instead.
                        _leftTree.LoadTree((x) => { return _groupCheckedIds.Contains(x.ID) && x.LocalStatus != SEMObjectStatus.Deleted; }, true);
                    }
                    else
                    {
                        _leftTree.LoadTree((x) => { return x.LocalStatus != SEMObjectStatus.Deleted; }, true);
                    }
                    // The right tree here gets no filter and false as its second argument, unlike
                    // every other case.
                    _rightTree.LoadTree(null, false);
                    break;
                case 2://图片创意
                    _gridView = new CopyToolImageAdGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouImageAd;
                    _rightTree.SetTitle("请选择要添加的推广组");
                    label2.Text = "把指定推广组的图片创意复制到其他推广组";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // Source groups must already hold image creatives; the target tree is
                        // loaded unfiltered.
                        filterFunc = (x) => ((BeidouAdGroup)x).ImageCreatives.Count > 0 && _groupCheckedIds.Contains(x.ID);
                    }
                    else
                    {
                        filterFunc = (x) => ((BeidouAdGroup)x).ImageCreatives.Count > 0;
                    }
                    _leftTree.LoadTree(filterFunc, true);
                    _rightTree.LoadTree(null, true);
                    break;
                case 3://文字创意
                    _gridView = new CopyToolWordAdGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouWordAd;
                    _rightTree.SetTitle("请选择要添加的推广组");
                    label2.Text = "把指定推广组的文字创意复制到其他推广组";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // The display type is tested as a flag with &, so a group whose display
                        // types include Text qualifies; Children.Count > 0 requires existing word
                        // ads.
                        filterFunc = (x) => (((BeidouAdGroup)x).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text && ((BeidouAdGroup)(SEMObjectBase)x).Children.Count > 0 && _groupCheckedIds.Contains(x.ID);
                    }
                    else
                    {
                        filterFunc = (x) => (((BeidouAdGroup)x).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text && ((BeidouAdGroup)(SEMObjectBase)x).Children.Count > 0;
                    }
                    _leftTree.LoadTree(filterFunc, true);
                    // Targets need only the Text display flag, not existing ads.
                    _rightTree.LoadTree((x) => { return (((BeidouAdGroup)x).DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text; }, true);
                    break;
                case 4://自选行业
                    _gridView = new CopyToolTradeGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouTrade;
                    _rightTree.SetTitle("请选择要添加的推广组");
                    label2.Text = "把指定推广组的行业复制到其他推广组";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // Mobile is excluded by equality, not by flag, so only a group whose
                        // DisplayType is exactly Mobile is left out.
                        filterFunc = (x) => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.Custom && ((BeidouAdGroup)x).DisplayType != AdgroupDisplayTypes.Mobile && ((BeidouAdGroup)x).AdgroupTrade.Count > 0 && _groupCheckedIds.Contains(x.ID);
                    }
                    else
                    {
                        filterFunc = (x) => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.Custom && ((BeidouAdGroup)x).DisplayType != AdgroupDisplayTypes.Mobile && ((BeidouAdGroup)x).AdgroupTrade.Count > 0;
                    }
                    _leftTree.LoadTree(filterFunc, true);
                    // Targets use the same range and display conditions as sources, without
                    // requiring existing trades.
                    _rightTree.LoadTree((x) => { return ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.Custom && ((BeidouAdGroup)x).DisplayType != AdgroupDisplayTypes.Mobile; }, true);
                    break;
                case 5://自选网站
                    _gridView = new CopyToolSiteGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouSiteAdd;
                    _rightTree.SetTitle("请选择要添加的推广组");
                    label2.Text = "把指定推广组的网站复制到其他推广组";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // Sources also need CampDevice equal to All, but the target filter checks
                        // only the custom target range.
                        filterFunc = (x) => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.Custom && ((BeidouAdGroup)x).CampDevice == DeviceType.All && ((BeidouAdGroup)x).AdgroupSite.Count > 0 && _groupCheckedIds.Contains(x.ID);
                    }
                    else
                    {
                        filterFunc = (x) => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.Custom && ((BeidouAdGroup)x).CampDevice == DeviceType.All && ((BeidouAdGroup)x).AdgroupSite.Count > 0;
                    }
                    _leftTree.LoadTree(filterFunc, true);
                    _rightTree.LoadTree((x) => { return ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.Custom; }, true);
                    break;
                case 6://关键词                    
                    _gridView = new CopyToolKTGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouQTWord;
                    _rightTree.SetTitle("请选择要添加的推广组");
                    label2.Text = "把指定推广组的关键词复制到其他推广组";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // Only groups targeted by query type with existing keyword targets can be
                        // sources.
                        filterFunc = (x) => ((BeidouAdGroup)x).AdGroupTargetType == AdgroupTargetInfoType.Query && ((BeidouAdGroup)x).AdGroupQTTarget.Count > 0 && _groupCheckedIds.Contains(x.ID);
                    }
                    else
                    {
                        filterFunc = (x) => ((BeidouAdGroup)x).AdGroupTargetType == AdgroupTargetInfoType.Query && ((BeidouAdGroup)x).AdGroupQTTarget.Count > 0;
                    }
                    _leftTree.LoadTree(filterFunc, true);
                    _rightTree.LoadTree((x) => { return ((BeidouAdGroup)x).AdGroupTargetType == AdgroupTargetInfoType.Query; }, true);
                    break;
                case 7://兴趣
                    _gridView = new CopyToolInterestGridView();
                    SelectedObjectType = SEMObjectDetailType.BeidouInterest;
                    _rightTree.SetTitle("请选择要添加的推广组");
                    label2.Text = "把指定推广组的兴趣复制到其他推广组";
                    if (!EnableLeftTree && _groupCheckedIds.Count > 0)
                    {
                        // Sources need a custom interest type and at least one interest; targets
                        // only the custom type.
                        filterFunc = (x) => ((BeidouAdGroup)x).AdGroupInterestType == AdgroupInterestInfoType.Custom && ((BeidouAdGroup)x).AdgroupInterest.Count > 0 && _groupCheckedIds.Contains(x.ID);
                    }
                    else
                    {
                        filterFunc = (x) => ((BeidouAdGroup)x).AdGroupInterestType == AdgroupInterestInfoType.Custom && ((BeidouAdGroup)x).AdgroupInterest.Count > 0;
                    }
                    _leftTree.LoadTree(filterFunc, true);
                    _rightTree.LoadTree((x) => { return ((BeidouAdGroup)x).AdGroupInterestType == AdgroupInterestInfoType.Custom; }, true);
                    break;
                default:break;
            }
            // Common setup for indices 1 to 7: restore the full size, recenter, hook grid
            // deletions to CancelCheckNode, swap the new grid into the viewer and clear the left
            // tree's selection.
            if (this.cobSelectedType.SelectedIndex != 0)
            {
                this.Size = _expandSize;
                this.Location = GetParentCenter();
                _gridView.AfterDeleted = () => { CancelCheckNode(); };
                _gridView.Dock = DockStyle.Fill;
                pnlViewer.Controls.Clear();
                pnlViewer.Controls.Add(_gridView);
                pnlContent.Visible = true;
                _leftTree.ClearSelectIds();
            }
            // In copy mode the grid is pre-filled, so the right side opens at once; otherwise it
            // stays closed until a source is checked.
            EnableRight(!EnableLeftTree);
        }

        /// <summary>
        /// Clears the copy flag so EnableLeftTree becomes true, empties the recorded IDs, then
        /// reruns the combo handler for the current index, which reloads an unrestricted left tree
        /// and a fresh empty grid. The handler ignores its sender and arguments, so passing nulls
        /// is fine.
        /// </summary>
        void btnCancelCopy_Click(object sender, EventArgs e)
        {
            CopyManager.Manager.IsCopy = false;
            cobSelectedType.Enabled = _leftTree.Enabled = true;
            _groupCheckedIds = new List<long>();
            cobSelectedType_SelectedIndexChanged(null,null);
            btnCancelCopy.Visible = btnCancelCopy.Enabled = false;
        }

        /// <summary>
        /// Centers on the process's main window rather than on Owner: a 1000x800 main window at
        /// (100,50) and a 350x120 dialog give ((1000-350)/2+100, (800-120)/2+50) = (425,390). If
        /// that handle is not a Form of this process, the current location is kept.
        /// </summary>
        private Point GetParentCenter()
        {
            Form form = Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as Form;
            if (form != null)
            {
                Point point = new Point((form.Width - this.Width) / 2 + form.Left, (form.Height - this.Height) / 2 + form.Top);
                return point;
            }
            return this.Location;
        }

        /// <summary>
        /// Acts only when the state changes, and switches the target panel, its tree's visibility,
        /// the viewer and submit together, so they never disagree.
        /// </summary>
        private void EnableRight(bool enable)
        {
            if (pnlRightTree.Enabled != enable)
            {
                pnlRightTree.Enabled = enable;
                _rightTree.Enabled = enable;
                _rightTree.TreeVisible = enable;
                pnlViewer.Enabled = enable;
                btnSubmit.Enabled = enable;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// The right edge has width 0 because the left panel ends at x 213 (13 + 200), exactly
        /// where the viewer starts, so the viewer's left border serves as the divider.
        /// </summary>
        void pnlLeftTree_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.pnlLeftTree.ClientRectangle,
            _borderColor, 1, ButtonBorderStyle.Solid, //left
            _borderColor, 1, ButtonBorderStyle.Solid, //top
            _borderColor, 0, ButtonBorderStyle.None,//right
            _borderColor, 1, ButtonBorderStyle.Solid);//bottom
        }

        /// <summary>
        /// All four edges are drawn in the shared border color.
        /// </summary>
        void pnlViewer_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.pnlViewer.ClientRectangle,
            _borderColor, 1, ButtonBorderStyle.Solid, //left
            _borderColor, 1, ButtonBorderStyle.Solid, //top
            _borderColor, 1, ButtonBorderStyle.Solid,//right
            _borderColor, 1, ButtonBorderStyle.Solid);//bottom
        }
        void pnlRightTree_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.pnlRightTree.ClientRectangle,
            _borderColor, 1, ButtonBorderStyle.Solid, //left
            _borderColor, 1, ButtonBorderStyle.Solid, //top
            _borderColor, 1, ButtonBorderStyle.Solid,//right
            _borderColor, 1, ButtonBorderStyle.Solid);//bottom
        }
    }
}
