/*
 * Lets the user choose SEM objects of one detail type as targets for a search term report. The
 * constructor stores the detail type, then SetReportSetting builds the grids and tree inside the
 * designer panels (InitControl) and loads any earlier selection (InitData). Picking a tree node or
 * running a search calls ShowSEMObjects, which walks down the object hierarchy and filters the
 * results by name. Adding or removing objects changes addedObjectsDict, and
 * UpdateSelectedSEMObjects then refreshes both grids, the add button and the count label. OK
 * writes the dictionary back into the setting; Cancel closes without touching it.
 */
using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords;
using GarveRel.PluginInterface;
using GarveRel.PluginManagement;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// 搜索词报告的对象选择框
    /// </summary>
    public partial class STReportTargetSelectDialog : Form
    {
        private STSEMObjectGridView semObjGridView;

        private STSEMObjTree objTree;

        private STTargetSelectionGridView selectTargetGridView;

        /// <summary>
        /// An empty string makes the name filter in ShowSEMObjects match every object.
        /// </summary>
        private string searchText = string.Empty;

        private STSetting reportSetting;

       private SEMObjectDetailType objDetailType;

        /// <summary>
        /// The single record of the current selection, keyed by object ID. The grids read it
        /// through callbacks and do not keep their own copy, so duplicate IDs can never be selected
        /// twice.
        /// </summary>
        private Dictionary<long, SEMObjectBase> addedObjectsDict;

        private Color _colorBorder = ColorTranslator.FromHtml("#BBBBBB");

        /// <summary>
        /// objDetailType must be set before SetReportSetting, because InitControl and InitData both
        /// read it.
        /// </summary>
        public STReportTargetSelectDialog(STSetting setting, SEMObjectDetailType detailType)
        {
            InitializeComponent();
            this.objDetailType = detailType;
            SetReportSetting(setting);
        }

        /// <summary>
        /// Controls are built before the data is loaded, so a null setting throws only after the
        /// controls exist.
        /// </summary>
        public void SetReportSetting(STSetting setting)
        {
            this.reportSetting = setting;
            InitControl();
            InitData();
        }
        #region 边框绘制

        private void InitAllPaintEvent()
        {
            this.pnlLeftTop.Paint += new PaintEventHandler(this.pnlLeftTop_Paint);
            this.pnlLeftButtom.Paint += new PaintEventHandler(this.pnlLeftButtom_Paint);
            this.pnlRightTop.Paint += new PaintEventHandler(this.pnlRightTop_Paint);
            this.pnlRightButtom.Paint += new PaintEventHandler(this.pnlRightButtom_Paint);
            this.pnlObjTree.Paint += new PaintEventHandler(this.pnlObjTree_Paint);
        }

        /// <summary>
        /// One pixel is taken off the width and height because DrawRectangle draws its outline on
        /// the right and bottom edges. On a 100x50 client area the outline spans pixels 0–99 by
        /// 0–49 and stays visible.
        /// </summary>
        private void PaintRectangle(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(this._colorBorder))
            {
                g.DrawRectangle(pen, new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1));
            }
        }

        private void pnlLeftTop_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.pnlLeftTop.ClientRectangle);
        }

        private void pnlLeftButtom_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.pnlLeftButtom.ClientRectangle);
        }

        private void pnlRightTop_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.pnlRightTop.ClientRectangle);
        }

        private void pnlObjTree_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.pnlObjTree.ClientRectangle);
        }

        private void pnlRightButtom_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.pnlRightButtom.ClientRectangle);
        }
        #endregion

        private void InitControl()
        {
            InitAllPaintEvent();
            // Stays disabled until the selection grid reports selected rows through
            // OnSelectedChanged.
            lblRemove.Enabled = false;
            this.Text = string.Format(SR.ST_Target_Selection_Title, SEMObjectUtils.GetObjectTypeText(GetObjectType(objDetailType)));

            this.ctrSearch.OnSearch = OnSearch;

            this.AdjustAddToSelectedButton();
            this.rbs_addToSelected.Image = Resources.add_selected;
            rbs_addToSelected.Click += rbs_addToSelected_Click;

            this.selectTargetGridView = new STTargetSelectionGridView();
            this.selectTargetGridView.Dock = DockStyle.Fill;
            this.selectTargetGridView.OnDeleteObjects = DeleteSEMObjects;
            this.selectTargetGridView.OnSelectedChanged = delegate(bool hasObjSelected)
            {
                lblRemove.Enabled = hasObjSelected;
            };
            this.pnlLeftButtom.Controls.Add(this.selectTargetGridView);

            this.objTree = new STSEMObjTree();
            objTree.SelectedNodeChange += new Action<SEMObjectBase>(OnSelectedNodeChanged);
            this.objTree.Dock = DockStyle.Fill;
            this.pnlObjTree.Controls.Add(this.objTree);
            // Account objects hang directly under the current account, so the tree is hidden and
            // the add button moves 150 px left into the freed space.
            if (objDetailType == SEMObjectDetailType.PhoenixAccount)
            {
                this.pnlObjTree.Visible = false;
                rbs_addToSelected.Location = new Point(rbs_addToSelected.Location.X - 150, rbs_addToSelected.Location.Y);
            }
            this.semObjGridView = new STSEMObjectGridView(this.objDetailType);
            this.semObjGridView.Dock = DockStyle.Fill;
            // The object grid asks the dialog whether an object is already added, and adds objects
            // through it, so addedObjectsDict stays the only store.
            this.semObjGridView.IsObjectAdded = this.IsObjectAdded;
            this.semObjGridView.AddSEMObject = this.AddSEMObject;
            // The add button is enabled only while at least one selected row is not yet added.
            this.semObjGridView.SelectedChanged = delegate()
            {
                rbs_addToSelected.Enabled = CanObjectAdded();
            };
            this.pnlMain.Controls.Add(this.semObjGridView);
        }

        private void InitData()
        {
            // The dictionary is recreated on every load, so the previous selection in the dialog
            // is dropped before the setting's selection is copied in.
            addedObjectsDict = new Dictionary<long, SEMObjectBase>();
            if (reportSetting == null)
            {
                throw new Exception("report setting cannot be null");
            }
            // The earlier selection is reused only when its first element has this dialog's detail
            // type. For example, keywords selected earlier are ignored when the dialog opens for
            // ad groups. Only the first element is checked.
            if (reportSetting.SelectedSEMObjects != null
                && reportSetting.SelectedSEMObjects.Count() > 0
                && reportSetting.SelectedSEMObjects.ElementAt(0).ObjectDetailType == this.objDetailType)
            {
                foreach (SEMObjectBase obj in reportSetting.SelectedSEMObjects)
                {
                    if (!addedObjectsDict.ContainsKey(obj.ID))
                    {
                        addedObjectsDict.Add(obj.ID, obj);
                    }
                }
            }
            // Runs before the tree loads, so the restored selection and its count show at once.
            UpdateSelectedSEMObjects();
            // For non-account types the object grid stays empty until a tree node is selected;
            // accounts are listed right away.
            if (this.objDetailType != SEMObjectDetailType.PhoenixAccount)
            {
                this.objTree.LoadObjTree(objDetailType);
                return;
            }
            ShowSEMObjects();
        }

        private void AdjustAddToSelectedButton()
        {
            this.rbs_addToSelected.LineText = SR.ST_Add_Selected;

            // Fits the button width to the localized text set just above.
            this.rbs_addToSelected.Width = rbs_addToSelected.GetHintSize().Width;
        }

        /// <summary>
        /// Both OK and Cancel end in Close, so the tree and grid resources are released on either
        /// path.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            objTree.Clear();
            semObjGridView.ReleaseResource();
            base.OnClosing(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Copies the values into a new list, so the setting does not hold a live view of the
            // dictionary.
            List<SEMObjectBase> selectedSEMObjects = new List<SEMObjectBase>();
            selectedSEMObjects.AddRange(addedObjectsDict.Values);
            this.reportSetting.SelectedSEMObjects = selectedSEMObjects;
            this.reportSetting.TargetSEMObjectDetailType = this.objDetailType;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnSelectedNodeChanged(SEMObjectBase obj)
        {
            ShowSEMObjects();
        }

        private void lblRemove_Click(object sender, EventArgs e)
        {
            DeleteSEMObjects(selectTargetGridView.GetSelectedObjects());
        }

        private void rbs_addToSelected_Click(object sender, EventArgs e)
        {
            AddSEMObjects(semObjGridView.GetSelectedSEMObjects());
        }

        /// <summary>
        /// Removing an ID that is not in the dictionary does nothing; the views are refreshed in
        /// either case.
        /// </summary>
        private void DeleteSEMObjects(IEnumerable<SEMObjectBase> deletedObjs)
        {
            if (deletedObjs == null)
            {
                return;
            }
            foreach (SEMObjectBase obj in deletedObjs)
            {
                addedObjectsDict.Remove(obj.ID);
            }
            UpdateSelectedSEMObjects();
        }

        private void AddSEMObject(SEMObjectBase addedObj)
        {
            AddSEMObjects(new []{addedObj});
        }

        /// <summary>
        /// Objects whose IDs are already selected are dropped. If nothing new remains, the method
        /// returns without refreshing the views.
        /// </summary>
        private void AddSEMObjects(IEnumerable<SEMObjectBase> addedObjs)
        {
            if (addedObjs == null)
            {
                return;
            }
            List<SEMObjectBase> filteredObjs = new List<SEMObjectBase>();
            foreach (SEMObjectBase obj in addedObjs)
            {
                if (!addedObjectsDict.ContainsKey(obj.ID))
                {
                    filteredObjs.Add(obj);
                }
            }
            if (filteredObjs.Count == 0)
            {
                return;
            }
            foreach (SEMObjectBase obj in filteredObjs)
            {
                addedObjectsDict.Add(obj.ID, obj);
            }
            UpdateSelectedSEMObjects();
        }

        /// <summary>
        /// The object grid is refreshed first so its added-state queries see the new dictionary.
        /// The count label is placed right after the type label and reads, for example, "(3)" for
        /// three objects.
        /// </summary>
        private void UpdateSelectedSEMObjects()
        {
            this.semObjGridView.DoRefresh();
            this.rbs_addToSelected.Enabled = CanObjectAdded();

            this.selectTargetGridView.SetDataCollection(addedObjectsDict.Values);
            lblSelectedCount.Location = new Point(lblTargetType.Location.X + lblTargetType.Width, lblSelectedCount.Location.Y);
            this.lblSelectedCount.Text = String.Format("({0})", addedObjectsDict.Values.Count.ToString());
        }

        /// <summary>
        /// Returns true at the first selected object not yet added. An empty selection returns
        /// false.
        /// </summary>
        private bool CanObjectAdded()
        {
            List<SEMObjectBase> objs = semObjGridView.GetSelectedSEMObjects();
            bool enableAdd = false;
            foreach (SEMObjectBase obj in objs)
            {
                if (!IsObjectAdded(obj))
                {
                    enableAdd = true;
                    break;
                }
            }
            return enableAdd;
        }

        private void OnSearch(string query)
        {
            searchText = query;
            ShowSEMObjects();
        }

        /// <summary>
        /// string.Contains is ordinal and case-sensitive, so "Shoe" does not match "shoes". Without
        /// a selected tree node, a non-account dialog shows an empty list.
        /// </summary>
        private void ShowSEMObjects()
        {
            List<SEMObjectBase> objs = new List<SEMObjectBase>();
            if (this.objDetailType == SEMObjectDetailType.PhoenixAccount)
            {
                objs = GetAllChildren(SEMObjectManagementManager.Manager.CurrentAccount, SEMObjectDetailType.PhoenixAccount);
            }
            else if (null != objTree.SelectedObject)
            {
                objs = GetAllChildren(objTree.SelectedObject, this.objDetailType);
            }
            semObjGridView.SetDataCollection(objs.Where(x => x.Name.Contains(searchText)));
        }

        /// <summary>
        /// Descends one level at a time from selectedParent. It stops when a level is empty or when
        /// the first object of the level has detailType, and returns that level. For example, going
        /// from an account to ad groups passes the campaign level first, because its first object
        /// is not an ad group. If the chain runs out, an empty list is returned.
        /// </summary>
        private List<SEMObjectBase> GetAllChildren(SEMObjectBase selectedParent, SEMObjectDetailType detailType)
        {
            List<SEMObjectBase> tempData = new List<SEMObjectBase>();
            List<SEMObjectBase> preData = new List<SEMObjectBase>();
            preData.Add(selectedParent);
            while (true)
            {
                tempData.Clear();
                foreach (SEMObjectBase data in preData)
                {
                    // When the target is core words, keyword-level objects are expanded through
                    // GetKeywords instead of the general child lookup.
                    if (detailType == SEMObjectDetailType.SEM_Corewords && data.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
                    {
                        tempData.AddRange(CorewordsManagerModel.GetKeywords(data).Cast<SEMObjectBase>());
                    }
                    else
                    {
                        tempData.AddRange(CorewordsManagerModel.GetNotNewCreatedChildrenObject<SEMObjectBase>(data));
                    }
                }
                if (tempData.Count == 0 || tempData[0].ObjectDetailType == detailType)
                {
                    break;
                }
                preData.Clear();
                preData.AddRange(tempData);
            }
            return tempData;
        }

        private bool IsObjectAdded(SEMObjectBase obj)
        {
            if (obj == null)
            {
                return false;
            }
            return addedObjectsDict.ContainsKey(obj.ID);
        }

        /// <summary>
        /// Used only for the dialog title. Keywords map to OrderItem, and any type not listed falls
        /// back to AdGroup.
        /// </summary>
        private SEMObjectType GetObjectType(SEMObjectDetailType detailType)
        {
            switch (detailType)
            {
                case SEMObjectDetailType.PhoenixAdGroup:
                    return SEMObjectType.AdGroup;

                case SEMObjectDetailType.PhoenixAccount:
                    return SEMObjectType.Account;

                case SEMObjectDetailType.PhoenixKeyword:
                    return SEMObjectType.OrderItem;
                case SEMObjectDetailType.SEM_ReferWord:
                    return SEMObjectType.SEM_ReferWord;

                case SEMObjectDetailType.SEM_Corewords:
                    return SEMObjectType.SEM_Corewords;
                default:
                    return SEMObjectType.AdGroup;
            }
        }
    }
}
