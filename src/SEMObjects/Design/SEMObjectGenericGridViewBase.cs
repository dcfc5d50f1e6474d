using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PhoenixSR = GarveRel.PhoenixManagementObjects.Design.SR;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.TraceControl;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Grid of the child objects of one detail type (ObjectDetailType) under SEMObjectParent.
    /// The rows are loaded in chunks through a SEMObjectVirtualCollection (SEMObjectCollection)
    /// under a filter merged from the default filter elements, the fixed filter text and the
    /// source object's filter; an edited cell is written back through SEMObjectPropertyUpdate and
    /// the management manager; delete, revert, activate, copy, cut and paste act on the
    /// selection; the grid repaints or reloads when the change service reports changes.
    /// </summary>
    public class SEMObjectGenericGridViewBase : SEMObjectGridViewBase
    {
        /// <summary>
        /// Compares the keys of duplicate keywords: case and surrounding blanks do not count.
        /// </summary>
        public class GroupByCompare : IEqualityComparer<string>
        {
            public bool Equals(string x, string y)
            {
                return string.Equals(Normalize(x), Normalize(y), StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(string obj)
            {
                return Normalize(obj).ToLowerInvariant().GetHashCode();
            }

            private static string Normalize(string value)
            {
                return (value ?? string.Empty).Trim();
            }
        }

        /// <summary>
        /// Stores a property under its own name on the edited objects.
        /// </summary>
        private sealed class DirectPropertyUpdate : SEMObjectPropertyUpdateBase
        {
        }

        private const int DefaultChunkSize = 200;

        /// <summary>
        /// Raised when an object is to be shown in its own page (double click on a parent
        /// column): the main panel selects it in the tree.
        /// </summary>
        public static event Action<SEMObjectBase> NeedShowSpecify;

        /// <summary>
        /// Number of objects the virtual collection keeps in memory.
        /// </summary>
        protected int chunk_Size = DefaultChunkSize;

        protected bool isBeidouPerfMode;

        private readonly List<FilterElement> defaultFilterElements;
        private readonly string fixedFilter;
        private readonly Dictionary<string, bool> fixedVisible = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> manualVisible = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> defaultVisible = new Dictionary<string, bool>();
        private ISEMObjectChangeService changeService;
        private bool reloadPending;
        private bool filterBySource;
        private Action loadDuplicates;

        public SEMObjectGenericGridViewBase()
            : this(default(SEMObjectDetailType), null, null, string.Empty)
        {
        }

        public SEMObjectGenericGridViewBase(QuickEditorSourceObject sourceObject, SEMObjectDetailType detailType, List<FilterElement> defaultFilterElements)
            : this(detailType, defaultFilterElements, sourceObject == null ? null : sourceObject.CurrentParent, string.Empty)
        {
            this.SourceObject = sourceObject ?? QuickEditorSourceObject.Instance;
            this.filterBySource = true;
        }

        public SEMObjectGenericGridViewBase(SEMObjectDetailType detailType, List<FilterElement> defaultFilterElements, SEMObjectBase parent, string filter)
        {
            this.ObjectDetailType = detailType;
            this.defaultFilterElements = defaultFilterElements ?? new List<FilterElement>();
            this.fixedFilter = filter ?? string.Empty;
            this.SEMObjectParent = parent;
            // A grid made for a parent reads the editor's performance state through the shared
            // source object but is filtered only by its own filter.
            this.SourceObject = QuickEditorSourceObject.Instance;
            this.SEMObjectPropertyUpdate = new DirectPropertyUpdate();
            this.GetGridViewColumnsBefore += RemoveFixedHiddenColumns;
            this.ItemClickAfterHandler += ColumnMenuItemClicked;
            SubscribeChangeService();
        }

        #region properties

        /// <summary>
        /// The editor's source (current parent and filter); null for a grid made for a parent.
        /// </summary>
        public QuickEditorSourceObject SourceObject { get; protected set; }

        /// <summary>
        /// The rows.
        /// </summary>
        public SEMObjectVirtualCollection<SEMObjectBase> SEMObjectCollection { get; protected set; }

        /// <summary>
        /// The filter the rows were loaded with.
        /// </summary>
        protected SEMObjectFilter SEMObjectFilter { get; set; }

        /// <summary>
        /// Turns an edit into the updates to store.
        /// </summary>
        protected SEMObjectPropertyUpdateBase SEMObjectPropertyUpdate { get; set; }

        /// <summary>
        /// Whether the grid shows the performance of the Beidou objects.
        /// </summary>
        public virtual bool IsBeidouPerfMode
        {
            get { return this.isBeidouPerfMode; }
            set { this.isBeidouPerfMode = value; }
        }

        /// <summary>
        /// True when the last row is in view.
        /// </summary>
        protected bool IsScrollEnd
        {
            get
            {
                if (this.dataGridView.RowCount == 0)
                {
                    return true;
                }
                int first = Math.Max(this.dataGridView.FirstDisplayedScrollingRowIndex, 0);
                return first + this.dataGridView.DisplayedRowCount(false) >= this.dataGridView.RowCount;
            }
        }

        #endregion

        #region loading

        public override void ShowSEMObjects(QuickEditorSourceObject sourceObject)
        {
            if (sourceObject != null)
            {
                this.SourceObject = sourceObject;
                this.filterBySource = true;
            }
            base.ShowSEMObjects(sourceObject);
            UpdateColumnsVisible();
        }

        /// <summary>
        /// Loads the rows again, keeping the selection and the scroll position where the rows
        /// are still there.
        /// </summary>
        public void RefreshGrid()
        {
            int firstDisplayed = this.dataGridView.FirstDisplayedScrollingRowIndex;
            GridRefresh();
            if (firstDisplayed >= 0 && firstDisplayed < this.dataGridView.RowCount)
            {
                this.dataGridView.FirstDisplayedScrollingRowIndex = firstDisplayed;
            }
            SelectedCompleted = true;
        }

        /// <summary>
        /// Loads the rows again; the selected objects stay selected in the rows the reload sorts
        /// them to (an edit that moves its row keeps the edited object in the editor).
        /// </summary>
        public override void GridRefresh()
        {
            List<SEMObjectBase> selected = new List<SEMObjectBase>();
            foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
            {
                if (this.SEMObjectCollection != null && row.Index < this.SEMObjectCollection.Count && this.SEMObjectCollection[row.Index] != null)
                {
                    selected.Add(this.SEMObjectCollection[row.Index]);
                }
            }
            base.GridRefresh();
            if (selected.Count == 0)
            {
                return;
            }
            this.dataGridView.ClearSelection();
            foreach (int index in selected.Select(o => this.SEMObjectCollection == null ? -1 : this.SEMObjectCollection.IndexOf(o)).Where(i => i >= 0 && i < this.dataGridView.RowCount))
            {
                this.dataGridView.Rows[index].Selected = true;
            }
            SelectedCompleted = true;
        }

        /// <summary>
        /// Redraws the cells from the objects without loading them again.
        /// </summary>
        public void RepaintGrid()
        {
            DisplayInUIThread(delegate()
            {
                this.dataGridView.Invalidate();
            });
        }

        public override void DisposeCollection()
        {
            if (this.SEMObjectCollection != null)
            {
                this.SEMObjectCollection.Dispose();
                this.SEMObjectCollection = null;
            }
        }

        protected override void LoadCollection()
        {
            // While the source shows the duplicate keywords, a reload finds them again.
            if (this.loadDuplicates != null && this.SourceObject != null && this.SourceObject.IsShowDuplicateKeyword)
            {
                this.loadDuplicates();
                return;
            }
            LoadCollection(this.orderBy);
            this.TotalCount = this.SEMObjectCollection == null ? 0 : this.SEMObjectCollection.Count;
        }

        /// <summary>
        /// Loads the children of SEMObjectParent of ObjectDetailType under the merged filter,
        /// sorted by orderBy.
        /// </summary>
        protected virtual void LoadCollection(string orderBy)
        {
            RecheckChunkSize();
            this.SEMObjectFilter = new SEMObjectFilter(MergeFilter().ToString(), ValidationOrderBy(orderBy), this.ObjectDetailType, MergeFilterPredict());
            this.SEMObjectCollection = new SEMObjectVirtualCollection<SEMObjectBase>(this.SEMObjectParent, this.SEMObjectFilter, this.chunk_Size);
        }

        protected override void SortSEMObjects(string orderBy)
        {
            this.dataGridView.ClearSelection();
            GridRefresh();
        }

        /// <summary>
        /// The order clause when it names a column of the grid, else empty.
        /// </summary>
        protected string ValidationOrderBy(string orderBy)
        {
            if (string.IsNullOrEmpty(orderBy))
            {
                return string.Empty;
            }
            string[] parts = orderBy.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2 || !this.dataGridView.Columns.Contains(parts[0]))
            {
                return string.Empty;
            }
            string direction = parts[1].ToLowerInvariant();
            if (direction != "asc" && direction != "desc")
            {
                return string.Empty;
            }
            return parts[0] + " " + direction;
        }

        /// <summary>
        /// The filter text: the fixed filter and the filter elements (the default ones and the
        /// source object's), joined by And.
        /// </summary>
        protected string MergeFilter()
        {
            List<string> parts = new List<string>();
            if (!string.IsNullOrEmpty(this.fixedFilter))
            {
                parts.Add(this.fixedFilter);
            }
            string elements = BuildFilterExpression().ToString();
            if (!string.IsNullOrEmpty(elements))
            {
                parts.Add(elements);
            }
            return string.Join(" And ", parts.ToArray());
        }

        /// <summary>
        /// The predicate of the filter elements for the objects shown; null when there is no
        /// element.
        /// </summary>
        protected Expression<Func<SEMObjectBase, bool>> MergeFilterPredict()
        {
            FilterExpression expression = BuildFilterExpression();
            if (string.IsNullOrEmpty(expression.ToString()))
            {
                return null;
            }
            return expression.BuildPredictExpression(GetRowObjectType());
        }

        private FilterExpression BuildFilterExpression()
        {
            FilterExpression expression = new FilterExpression(FilterLogicalOperator.And);
            foreach (FilterElement element in this.defaultFilterElements)
            {
                expression.AddFilterElement(element);
            }
            if (this.filterBySource && this.SourceObject != null && this.SourceObject.Filter != null)
            {
                expression.AddFilterExpression(this.SourceObject.Filter);
            }
            return expression;
        }

        /// <summary>
        /// The object type whose name the detail type carries (the longest that matches), e.g.
        /// Keyword for a keyword detail type.
        /// </summary>
        private SEMObjectType GetRowObjectType()
        {
            SEMObjectType result = default(SEMObjectType);
            int best = 0;
            // Every name of the detail type (one value may stand under several) and of each object type counts.
            foreach (string detailName in Enum.GetNames(typeof(SEMObjectDetailType)).Where(n => (SEMObjectDetailType)Enum.Parse(typeof(SEMObjectDetailType), n) == this.ObjectDetailType))
            {
                foreach (string name in Enum.GetNames(typeof(SEMObjectType)))
                {
                    if (name.Length > best && detailName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        best = name.Length;
                        result = (SEMObjectType)Enum.Parse(typeof(SEMObjectType), name);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps in memory at least three screens of rows.
        /// </summary>
        protected void RecheckChunkSize()
        {
            int rowHeight = Math.Max(this.dataGridView.RowTemplate.Height, 1);
            int screenRows = Math.Max(this.dataGridView.DisplayRectangle.Height / rowHeight, 1);
            this.chunk_Size = Math.Max(DefaultChunkSize, screenRows * 3);
        }

        #endregion

        #region duplicate keywords

        /// <summary>
        /// Shows the keywords under the scope type's object holding the source's current parent (or
        /// under the parent, when it is above the scope) whose text (and match type when
        /// isMatchType) occurs more than once within the scope type.
        /// </summary>
        public void ShowDuplicateKeywords(QuickEditorSourceObject sourceObject, bool isMatchType, SEMObjectType type, bool isMatchDeleted, bool isMatchPaused)
        {
            if (sourceObject != null)
            {
                this.SourceObject = sourceObject;
                this.SEMObjectParent = sourceObject.CurrentParent;
            }
            this.dataGridView.ClearSelection();
            this.dataGridView.RowCount = 0;
            this.loadDuplicates = () => LoadDuplicateKeywordCollection(isMatchType, type, isMatchDeleted, isMatchPaused);
            this.loadDuplicates();
            DisplayInUIThread(delegate()
            {
                SetRowCount();
                SelectedCompleted = true;
            });
        }

        /// <summary>
        /// Loads the duplicate keywords as the rows.
        /// </summary>
        protected virtual void LoadDuplicateKeywordCollection(bool isMatchType, SEMObjectType type, bool isMatchDeleted, bool isMatchPaused)
        {
            DisposeCollection();
            if (this.SEMObjectParent == null)
            {
                this.TotalCount = 0;
                return;
            }
            SEMObjectBase scope = this.SEMObjectParent.GetParentByParentType(type) ?? this.SEMObjectParent;
            List<SEMObjectBase> keywords = SEMObjectManagementManager.Manager.GetChildObjects(scope, this.ObjectDetailType, MergeFilterPredict());
            List<SEMObjectBase> duplicates = GetDuplicateKeywords(keywords, isMatchType, type, isMatchDeleted, isMatchPaused);
            this.SEMObjectCollection = new SEMObjectVirtualCollection<SEMObjectBase>(duplicates.ToArray());
            this.TotalCount = this.SEMObjectCollection.Count;
        }

        /// <summary>
        /// The keywords whose key occurs more than once in the same object of the scope type
        /// (deleted and paused keywords only when asked for), group after group.
        /// </summary>
        protected List<SEMObjectBase> GetDuplicateKeywords(List<SEMObjectBase> keywords, bool isMatchType, SEMObjectType type, bool isMatchDeleted, bool isMatchPaused)
        {
            List<SEMObjectBase> result = new List<SEMObjectBase>();
            if (keywords == null)
            {
                return result;
            }
            IEnumerable<SEMObjectBase> candidates = keywords.Where(k => k != null
                && (isMatchDeleted || k.LocalStatus != SEMObjectStatus.Deleted)
                && (isMatchPaused || !IsPaused(k)));
            GroupByCompare compare = new GroupByCompare();
            foreach (IGrouping<SEMObjectBase, SEMObjectBase> scope in candidates.GroupBy(k => GetScope(k, type)))
            {
                IEnumerable<IGrouping<string, SEMObjectBase>> groups = isMatchType
                    ? GroupSEMObjectMatchType(scope, compare)
                    : scope.GroupBy(k => k.Name, compare);
                foreach (IGrouping<string, SEMObjectBase> group in groups)
                {
                    if (group.Count() > 1)
                    {
                        result.AddRange(group);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Groups keywords by text and match type; the base groups by text.
        /// </summary>
        protected virtual IEnumerable<IGrouping<string, SEMObjectBase>> GroupSEMObjectMatchType(IEnumerable<SEMObjectBase> semObjects, GroupByCompare compare)
        {
            return semObjects.GroupBy(k => k.Name, compare);
        }

        private static SEMObjectBase GetScope(SEMObjectBase keyword, SEMObjectType type)
        {
            return keyword.GetParentByParentType(type);
        }

        private static bool IsPaused(SEMObjectBase semObj)
        {
            PropertyInfo pause = semObj.GetType().GetProperty("Pause", BindingFlags.Public | BindingFlags.Instance);
            if (pause == null || pause.PropertyType != typeof(bool))
            {
                return false;
            }
            return (bool)pause.GetValue(semObj, null);
        }

        #endregion

        #region selection

        protected override SelectedObject GetSelection()
        {
            List<SEMObjectBase> objects = new List<SEMObjectBase>();
            SEMObjectBase first = null;
            if (this.SEMObjectCollection != null)
            {
                int count = this.SEMObjectCollection.Count;
                int firstRow = GetFirstSelectedRowIndex();
                for (int row = firstRow; row >= 0; row = this.dataGridView.Rows.GetNextRow(row, DataGridViewElementStates.Selected))
                {
                    if (row < count && this.SEMObjectCollection[row] != null)
                    {
                        objects.Add(this.SEMObjectCollection[row]);
                    }
                }
                if (firstRow >= 0 && firstRow < count)
                {
                    first = this.SEMObjectCollection[firstRow];
                }
            }
            SelectedObject selection = new SelectedObject(this.SEMObjectParent, objects);
            if (objects.Count > 1 && this.dataGridView.AreAllCellsSelected(true))
            {
                selection.SelectMode = SourceMode.ALLCell;
            }
            if (first != null)
            {
                selection.ActiveObject = first;
            }
            return selection;
        }

        /// <summary>
        /// Makes the row the only selected one and the current row.
        /// </summary>
        public void SelecRow(int index)
        {
            if (index < 0 || index >= this.dataGridView.RowCount)
            {
                return;
            }
            this.dataGridView.ClearSelection();
            DataGridViewColumn firstColumn = this.dataGridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            if (firstColumn != null)
            {
                this.dataGridView.CurrentCell = this.dataGridView[firstColumn.Index, index];
            }
            this.dataGridView.Rows[index].Selected = true;
            SelectedCompleted = true;
        }

        /// <summary>
        /// Scrolls the first selected row into view.
        /// </summary>
        public void ScrollToSelectRow()
        {
            int first = GetFirstSelectedRowIndex();
            if (first >= 0 && first < this.dataGridView.RowCount)
            {
                this.dataGridView.FirstDisplayedScrollingRowIndex = first;
            }
        }

        /// <summary>
        /// Asks the main panel to show the object in its own page.
        /// </summary>
        protected void OnNeedShowSpecifySemObject(SEMObjectBase semObj)
        {
            Action<SEMObjectBase> handler = NeedShowSpecify;
            if (handler != null && semObj != null)
            {
                handler(semObj);
            }
        }

        private List<SEMObjectBase> SelectedObjects()
        {
            if (this.selectedObject == null || this.selectedObject.SEMObjects == null)
            {
                return new List<SEMObjectBase>();
            }
            return this.selectedObject.SEMObjects.Where(o => o != null).ToList();
        }

        #endregion

        #region what the selection allows

        public virtual bool CanDelete()
        {
            return SelectedObjects().Any(o => o.LocalStatus != SEMObjectStatus.Deleted);
        }

        public virtual bool CanRevert()
        {
            return SelectedObjects().Any(o => o.LocalStatus != SEMObjectStatus.Original);
        }

        public virtual bool CanCopy()
        {
            return SelectedObjects().Any(o => o.LocalStatus != SEMObjectStatus.Deleted);
        }

        public virtual bool CanCut()
        {
            return CanCopy() && CanDelete();
        }

        public virtual bool CanValidate()
        {
            return SelectedObjects().Any(o => o.LocalStatus != SEMObjectStatus.Deleted);
        }

        public virtual bool CanAddToMonitor()
        {
            List<SEMObjectBase> objects = SelectedObjects();
            return objects.Count > 0 && objects.All(o => o.ObjectType == SEMObjectType.OrderItem && o.LocalStatus != SEMObjectStatus.Deleted);
        }

        #endregion

        #region operations on the selection

        public void DeleteObjects()
        {
            DeleteObjectsForBeidou(SelectedObjects());
        }

        /// <summary>
        /// Deletes the given objects and loads the rows again.
        /// </summary>
        public void DeleteObjectsForBeidou(List<SEMObjectBase> semObjects)
        {
            if (semObjects == null || semObjects.Count == 0)
            {
                return;
            }
            // A row already deleted waits for the upload (deleting it again removes it locally).
            SEMObjectManagementManager.Manager.DeleteObjects(semObjects.Where(o => o.LocalStatus != SEMObjectStatus.Deleted));
            RefreshGrid();
        }

        public void RevertObjects()
        {
            List<SEMObjectBase> objects = SelectedObjects();
            if (objects.Count == 0)
            {
                return;
            }
            SEMObjectManagementManager.Manager.RevertObjects(objects);
            RefreshGrid();
        }

        public void ActiveObjects()
        {
            List<SEMObjectBase> objects = SelectedObjects();
            if (objects.Count == 0)
            {
                return;
            }
            SEMObjectManagementManager.Manager.ActiveObjects(objects);
            RepaintGrid();
        }

        /// <summary>
        /// Adds the selected keywords to a monitor folder of the current account (the user picks
        /// it when there are several).
        /// </summary>
        public void AddObjectToMonitor()
        {
            List<SEMObjectBase> keywords = SelectedObjects().Where(o => o.ObjectType == SEMObjectType.OrderItem).ToList();
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            if (keywords.Count == 0 || account == null)
            {
                return;
            }
            SEMObjectBase folder = ChooseMonitorFolder(account.Folders.Where(f => f != null && f.LocalStatus != SEMObjectStatus.Deleted).ToList());
            if (folder == null)
            {
                return;
            }
            SEMObjectManagementManager.Manager.AddObjectsToMonitor(folder, this.SEMObjectParent, this.ObjectDetailType, keywords);
            RepaintGrid();
        }

        private SEMObjectBase ChooseMonitorFolder(List<SEMObjectBase> folders)
        {
            if (folders.Count <= 1)
            {
                return folders.FirstOrDefault();
            }
            using (Form dialog = new Form())
            {
                dialog.Text = PhoenixSR.Folder_Column_Name;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(300, 260);
                ListBox folderList = new ListBox { Dock = DockStyle.Top, Height = 220, DisplayMember = "Name" };
                folderList.Items.AddRange(folders.Cast<object>().ToArray());
                folderList.SelectedIndex = 0;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 228), Width = 75 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 228), Width = 75 };
                folderList.DoubleClick += delegate { dialog.DialogResult = DialogResult.OK; };
                dialog.Controls.AddRange(new Control[] { folderList, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                return folderList.SelectedItem as SEMObjectBase;
            }
        }

        /// <summary>
        /// Validates the selected objects and shows their states.
        /// </summary>
        protected void validationSEMObjectMenu_Click(object sender, EventArgs e)
        {
            List<SEMObjectBase> objects = SelectedObjects();
            if (objects.Count == 0)
            {
                return;
            }
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(objects, null, false);
            RepaintGrid();
        }

        /// <summary>
        /// Adds an object under the grid's parent and selects its row.
        /// </summary>
        public void NewSEMObject(SEMObjectBase semObject)
        {
            if (semObject == null)
            {
                return;
            }
            AddSEMObject(this.SEMObjectParent ?? semObject.Parent, semObject);
            GridRefresh();
            int index = this.SEMObjectCollection == null ? -1 : this.SEMObjectCollection.IndexOf(semObject);
            SelecRow(index);
            ScrollToSelectRow();
        }

        public virtual void NewSEMObjectRange(SEMObjectBase parent, List<SEMObjectBase> semobjects)
        {
            if (semobjects == null || semobjects.Count == 0)
            {
                return;
            }
            AddSEMObjectRange(parent ?? this.SEMObjectParent, semobjects);
            GridRefresh();
        }

        protected virtual void AddSEMObject<T>(SEMObjectBase parent, T defaultSemObject) where T : SEMObjectBase
        {
            SEMObjectManagementManager.Manager.CreateObject(parent, defaultSemObject);
        }

        protected virtual void AddSEMObjectRange(SEMObjectBase parent, IList<SEMObjectBase> defaultSemObject)
        {
            SEMObjectManagementManager.Manager.CreateObjects(parent, defaultSemObject);
        }

        /// <summary>
        /// Sets the property on the selected objects.
        /// </summary>
        protected void UpdateSelectedObject(string propertyName, object propertyValue)
        {
            List<SEMObjectBase> objects = SelectedObjects();
            if (objects.Count == 0)
            {
                int row = GetFirstSelectedRowIndex();
                if (this.SEMObjectCollection != null && row >= 0 && row < this.SEMObjectCollection.Count)
                {
                    objects.Add(this.SEMObjectCollection[row]);
                }
            }
            if (objects.Count > 0)
            {
                PerfectUpdateObjects(objects, propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Stores the property of the objects as SEMObjectPropertyUpdate maps it, then redraws.
        /// </summary>
        protected virtual void PerfectUpdateObjects(IEnumerable<SEMObjectBase> semObjs, string propertyName, object propertyValue)
        {
            List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData;
            SEMObjectPropertyUpdateBase update = this.SEMObjectPropertyUpdate ?? new DirectPropertyUpdate();
            if (update.TryQueryUpdateData(semObjs, propertyName, out updateData))
            {
                foreach (KeyValuePair<string, IEnumerable<SEMObjectBase>> item in updateData)
                {
                    SEMObjectManagementManager.Manager.UpdateObjects(item.Value, item.Key, propertyValue);
                }
            }
            RepaintGrid();
        }

        /// <summary>
        /// Writes an edited cell to the object of its row.
        /// </summary>
        protected override void PushCellValue(DataGridViewCellValueEventArgs e)
        {
            if (this.SEMObjectCollection == null || e.RowIndex < 0 || e.RowIndex >= this.SEMObjectCollection.Count)
            {
                return;
            }
            string propertyName;
            object propertyValue;
            string cellValue = e.Value == null ? string.Empty : e.Value.ToString();
            if (TryGetEditedValue(e.RowIndex, e.ColumnIndex, cellValue, out propertyName, out propertyValue))
            {
                SEMObjectBase semObj = this.SEMObjectCollection[e.RowIndex];
                if (semObj != null)
                {
                    PerfectUpdateObjects(new[] { semObj }, propertyName, propertyValue);
                }
            }
        }

        #endregion

        #region clipboard

        /// <summary>
        /// Puts the selection on the program's clipboard (to paste or, for a cut, to move) and
        /// the text of its cells on the system clipboard.
        /// </summary>
        public void SetClipboardObjects(ClipboardType type)
        {
            List<SEMObjectBase> objects = SelectedObjects();
            if (objects.Count == 0)
            {
                return;
            }
            ClipboardObject clipboard = ClipboardObject.SingletonInstance;
            clipboard.ClipboardType = type;
            clipboard.ObjectDetailType = this.ObjectDetailType;
            clipboard.ObjectType = objects[0].ObjectType;
            clipboard.Ids = objects.Select(o => o.ID).ToList();
            clipboard.CopiedObjects = new SelectedObject(this.SEMObjectParent, objects);

            string text = GetSelectedCellsText();
            if (!string.IsNullOrEmpty(text))
            {
                Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// Copies the objects on the clipboard under the grid's parent (a cut deletes them from
        /// where they were), then loads the rows again.
        /// </summary>
        public void PasteObjects()
        {
            ClipboardObject clipboard = ClipboardObject.SingletonInstance;
            SelectedObject copied = clipboard.CopiedObjects;
            if (copied == null || copied.SEMObjects == null || copied.SEMObjects.Count == 0 || this.SEMObjectParent == null)
            {
                return;
            }
            ShowTipBeforePaste();
            List<SEMObjectBase> objects = copied.SEMObjects.ToList();
            SEMObjectBase from = copied.Parent ?? objects[0].Parent;
            SEMObjectManagementManager.Manager.CopyObjects(this.SEMObjectParent, from, clipboard.ObjectDetailType, objects, !clipboard.DeepCopy);
            if (clipboard.ClipboardType == ClipboardType.Cut)
            {
                SEMObjectManagementManager.Manager.DeleteObjects(objects);
                clipboard.CopiedObjects = null;
            }
            RefreshGrid();
        }

        /// <summary>
        /// Tells the user what the paste will do; the base says nothing.
        /// </summary>
        protected virtual void ShowTipBeforePaste()
        {
        }

        /// <summary>
        /// Whether the column's text goes on the clipboard with a copy.
        /// </summary>
        protected virtual bool IsNeedCopyToClipboardColumn(string columnName)
        {
            DataGridViewColumn column = this.dataGridView.Columns[columnName];
            return column != null && column.Visible;
        }

        /// <summary>
        /// The text of a cell value on the clipboard: an image gives none.
        /// </summary>
        protected virtual bool TryGetCopyToClipboardColumnValue(string columnName, object inValue, out string outValue)
        {
            if (inValue == null || inValue is Image)
            {
                outValue = string.Empty;
                return true;
            }
            outValue = inValue.ToString().Replace('\t', ' ').Replace("\r", " ").Replace("\n", " ");
            return true;
        }

        private string GetSelectedCellsText()
        {
            List<DataGridViewColumn> columns = this.dataGridView.Columns.Cast<DataGridViewColumn>()
                .Where(c => IsNeedCopyToClipboardColumn(c.Name)).OrderBy(c => c.DisplayIndex).ToList();
            if (columns.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Join("\t", columns.Select(c => c.HeaderText).ToArray()));
            for (int row = GetFirstSelectedRowIndex(); row >= 0; row = this.dataGridView.Rows.GetNextRow(row, DataGridViewElementStates.Selected))
            {
                List<string> cells = new List<string>();
                foreach (DataGridViewColumn column in columns)
                {
                    // In virtual mode reading the cell's value asks FillGridViewCell for it.
                    object cellValue = this.dataGridView[column.Index, row].Value;
                    string value;
                    if (!TryGetCopyToClipboardColumnValue(column.Name, cellValue, out value))
                    {
                        value = cellValue == null ? string.Empty : cellValue.ToString();
                    }
                    cells.Add(value);
                }
                text.AppendLine(string.Join("\t", cells.ToArray()));
            }
            return text.ToString();
        }

        #endregion

        #region menu

        protected override void BuildMenuItem()
        {
            BuildEditMenuItems(true);
        }

        /// <summary>
        /// The copy, paste and select-all items, without cut.
        /// </summary>
        protected void BuildMenuItemNotCut()
        {
            BuildEditMenuItems(false);
        }

        /// <summary>
        /// The items a campaign grid adds after its own: campaigns are copied and pasted, not
        /// cut.
        /// </summary>
        protected void BuildMenuItemForCampaignGridView()
        {
            BuildEditMenuItems(false);
        }

        private void BuildEditMenuItems(bool withCut)
        {
            this.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());

            this.copyMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->copyMenuItem", PhoenixSR.MenuItem_Copy);
            this.copyMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            this.commandService.AddUICommand(this.copyMenuItem, StandardCommands.Copy);
            this.ContentContextMenuStrip.Items.Add(this.copyMenuItem);

            if (withCut)
            {
                this.cutMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->cutMenuItem", PhoenixSR.MenuItem_Cut);
                this.cutMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cut];
                this.commandService.AddUICommand(this.cutMenuItem, StandardCommands.Cut);
                this.ContentContextMenuStrip.Items.Add(this.cutMenuItem);
            }

            this.pasteMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->pasteMenuItem", PhoenixSR.MenuItem_Paste);
            this.pasteMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste];
            this.commandService.AddUICommand(this.pasteMenuItem, StandardCommands.Paste);
            this.ContentContextMenuStrip.Items.Add(this.pasteMenuItem);

            this.ContentContextMenuStrip.Items.Add(new ToolStripSeparator());
            this.selectAllMenuItem = new TraceToolStripMenuItem("SEMObjectGenericGridViewBase->selectAllMenuItem", PhoenixSR.Keyword_Column_SelectAll);
            this.selectAllMenuItem.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SelectAll];
            this.selectAllMenuItem.Click += SelectAllMenuItem_Click;
            this.ContentContextMenuStrip.Items.Add(this.selectAllMenuItem);
        }

        protected override void SetMenuItemStatus()
        {
            if (this.copyMenuItem != null)
            {
                this.copyMenuItem.Enabled = CanCopy();
            }
            if (this.cutMenuItem != null)
            {
                this.cutMenuItem.Enabled = CanCut();
            }
            if (this.pasteMenuItem != null)
            {
                SelectedObject copied = ClipboardObject.SingletonInstance.CopiedObjects;
                this.pasteMenuItem.Enabled = this.SEMObjectParent != null && copied != null
                    && copied.SEMObjects != null && copied.SEMObjects.Count > 0;
            }
            if (this.selectAllMenuItem != null)
            {
                this.selectAllMenuItem.Enabled = this.dataGridView.RowCount > 0;
            }
        }

        /// <summary>
        /// Sets the captions of the base's menu items in the current language.
        /// </summary>
        protected void ChangeHeaderContextMenuText()
        {
            if (this.copyMenuItem != null)
            {
                this.copyMenuItem.Text = PhoenixSR.MenuItem_Copy;
            }
            if (this.cutMenuItem != null)
            {
                this.cutMenuItem.Text = PhoenixSR.MenuItem_Cut;
            }
            if (this.pasteMenuItem != null)
            {
                this.pasteMenuItem.Text = PhoenixSR.MenuItem_Paste;
            }
            if (this.selectAllMenuItem != null)
            {
                this.selectAllMenuItem.Text = PhoenixSR.Keyword_Column_SelectAll;
            }
        }

        private void SelectAllMenuItem_Click(object sender, EventArgs e)
        {
            this.dataGridView.SelectAll();
            SelectedCompleted = true;
        }

        #endregion

        #region columns

        /// <summary>
        /// Names of the columns shown when the user has chosen none; null shows them all.
        /// </summary>
        protected virtual List<string> GetDefaultColumns()
        {
            return null;
        }

        /// <summary>
        /// Names of the performance columns.
        /// </summary>
        protected virtual List<string> GetPerfColumns()
        {
            return new List<string>();
        }

        /// <summary>
        /// Shows or hides a column by the program's rule (e.g. the parent's type); a column
        /// hidden so is left out of the column menu.
        /// </summary>
        protected void SetColumnFixedVisible(string columnName, bool visible)
        {
            this.fixedVisible[columnName] = visible;
            ApplyColumnVisible(columnName);
        }

        /// <summary>
        /// Shows or hides a column as the user chose.
        /// </summary>
        protected void SetColumnManualVisible(string columnName, bool visible)
        {
            this.manualVisible[columnName] = visible;
            ApplyColumnVisible(columnName);
        }

        /// <summary>
        /// Applies both rules to every column.
        /// </summary>
        protected virtual void UpdateColumnsVisible()
        {
            foreach (DataGridViewColumn column in this.dataGridView.Columns)
            {
                ApplyColumnVisible(column.Name);
            }
        }

        /// <summary>
        /// The user's choice starts from the default columns (with the performance columns while
        /// they are shown).
        /// </summary>
        protected override void ApplyCustomerSettings()
        {
            List<string> defaults = GetDefaultColumns();
            if (defaults == null)
            {
                return;
            }
            List<string> perfColumns = GetPerfColumns();
            this.defaultVisible.Clear();
            foreach (DataGridViewColumn column in this.dataGridView.Columns)
            {
                this.defaultVisible[column.Name] = defaults.Contains(column.Name)
                    || (perfColumns != null && perfColumns.Contains(column.Name));
                ApplyColumnVisible(column.Name);
            }
        }

        private void ApplyColumnVisible(string columnName)
        {
            DataGridViewColumn column = this.dataGridView.Columns[columnName];
            if (column == null)
            {
                return;
            }
            bool byRule;
            bool byUser;
            if (!this.fixedVisible.TryGetValue(columnName, out byRule))
            {
                byRule = true;
            }
            if (!this.manualVisible.TryGetValue(columnName, out byUser)
                && !this.defaultVisible.TryGetValue(columnName, out byUser))
            {
                byUser = true;
            }
            column.Visible = byRule && byUser;
        }

        private void RemoveFixedHiddenColumns(List<DataGridViewColumn> columns)
        {
            columns.RemoveAll(c =>
            {
                bool byRule;
                return this.fixedVisible.TryGetValue(c.Name, out byRule) && !byRule;
            });
        }

        private void ColumnMenuItemClicked(ToolStripMenuItem item, int position)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>(this.GridColumns);
            RemoveFixedHiddenColumns(columns);
            if (position >= 0 && position < columns.Count)
            {
                SetColumnManualVisible(columns[position].Name, item.Checked);
            }
        }

        #endregion

        #region status images

        /// <summary>
        /// The image and tooltip of a local status (new, changed, deleted); none when unchanged.
        /// </summary>
        protected Image GetImageAndToolTipByLocalStatus(SEMObjectStatus status, out string tooltip)
        {
            Theme theme = GetTheme();
            switch (status)
            {
                case SEMObjectStatus.New:
                    tooltip = PhoenixSR.GridView_ToolTip_Status_New;
                    return theme == null ? null : theme.GetPixel16Image("New_16.png");
                case SEMObjectStatus.Changed:
                    tooltip = PhoenixSR.GridView_ToolTip_Status_Changed;
                    return theme == null ? null : theme.GetPixel16Image("Changed_16.png");
                case SEMObjectStatus.Deleted:
                    tooltip = PhoenixSR.GridView_ToolTip_Status_Deleted;
                    return theme == null ? null : theme.GetPixel16Image("Delete_16.png");
                default:
                    tooltip = string.Empty;
                    return null;
            }
        }

        /// <summary>
        /// The image and tooltip of the most severe state flag; none when normal.
        /// </summary>
        protected virtual Image GetImageAndToolTipByState(SEMObjectStates state, out string tooltip)
        {
            Theme theme = GetTheme();
            tooltip = string.Empty;
            if ((state & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError)
            {
                tooltip = PhoenixSR.GridView_ToolTip_State_DownloadError;
                return theme == null ? null : theme.GetPixel16Image("Download_Error_16.png");
            }
            if ((state & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
            {
                tooltip = PhoenixSR.GridView_ToolTip_State_UploadError;
                return theme == null ? null : theme.GetPixel16Image("Upload_Error_16.png");
            }
            if ((state & SEMObjectStates.ValidationError) == SEMObjectStates.ValidationError)
            {
                tooltip = PhoenixSR.GridView_ToolTip_State_ValidationError;
                return theme == null ? null : theme.GetNonstandardImage("Validation_Error_15_14.png");
            }
            if ((state & SEMObjectStates.ValidationWarning) == SEMObjectStates.ValidationWarning)
            {
                tooltip = PhoenixSR.GridView_ToolTip_State_ValidationWarning;
                return theme == null ? null : theme.GetNonstandardImage("Validation_Warning_15_14.png");
            }
            if ((state & SEMObjectStates.Locked) == SEMObjectStates.Locked)
            {
                tooltip = PhoenixSR.GridView_ToolTip_State_Locked;
                return theme == null ? null : theme.GetPixel16Image("Lock_16.png");
            }
            return null;
        }

        private static Theme GetTheme()
        {
            ThemeService service = PresentationServiceContainer.GetService<ThemeService>();
            return service == null ? null : service.RuntimeTheme;
        }

        #endregion

        #region change service

        private void SubscribeChangeService()
        {
            this.changeService = SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService;
            if (this.changeService != null)
            {
                this.changeService.ComponentChanged += ChangeService_ComponentChanged;
                this.changeService.ComponentsChanged += ChangeService_ComponentsChanged;
                this.changeService.ComponentAdded += ChangeService_ComponentAddedOrRemoved;
                this.changeService.ComponentRemoved += ChangeService_ComponentAddedOrRemoved;
                this.changeService.ComponentsAdded += ChangeService_ComponentsAddedOrRemoved;
                this.changeService.ComponentsRemoved += ChangeService_ComponentsAddedOrRemoved;
            }
        }

        private void UnsubscribeChangeService()
        {
            if (this.changeService != null)
            {
                this.changeService.ComponentChanged -= ChangeService_ComponentChanged;
                this.changeService.ComponentsChanged -= ChangeService_ComponentsChanged;
                this.changeService.ComponentAdded -= ChangeService_ComponentAddedOrRemoved;
                this.changeService.ComponentRemoved -= ChangeService_ComponentAddedOrRemoved;
                this.changeService.ComponentsAdded -= ChangeService_ComponentsAddedOrRemoved;
                this.changeService.ComponentsRemoved -= ChangeService_ComponentsAddedOrRemoved;
                this.changeService = null;
            }
        }

        private void ChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            RepaintFromChange();
        }

        private void ChangeService_ComponentsChanged(object sender, ComponentsChangeEventArgs e)
        {
            RepaintFromChange();
        }

        private void ChangeService_ComponentAddedOrRemoved(object sender, ComponentEventArgs e)
        {
            if (IsUnderParent(e.Component as SEMObjectBase))
            {
                ReloadFromChange();
            }
        }

        private void ChangeService_ComponentsAddedOrRemoved(object sender, ComponentsEventArgs e)
        {
            if (e.Components != null && e.Components.Cast<object>().Any(c => IsUnderParent(c as SEMObjectBase)))
            {
                ReloadFromChange();
            }
        }

        /// <summary>
        /// A changed property shows at the next paint: the cells are read from the objects.
        /// </summary>
        private void RepaintFromChange()
        {
            if (this.IsHandleCreated && !this.IsDisposed && this.SEMObjectCollection != null)
            {
                RepaintGrid();
            }
        }

        private bool IsUnderParent(SEMObjectBase semObj)
        {
            if (semObj == null || this.SEMObjectParent == null || this.IsDisposed)
            {
                return false;
            }
            for (SEMObjectBase parent = semObj.Parent; parent != null; parent = parent.Parent)
            {
                if (ReferenceEquals(parent, this.SEMObjectParent))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Objects added or removed under the parent: the rows are loaded again once the change
        /// is over (several changes in a row give one reload).
        /// </summary>
        private void ReloadFromChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || this.reloadPending)
            {
                return;
            }
            this.reloadPending = true;
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                this.reloadPending = false;
                if (!this.IsDisposed)
                {
                    RefreshGrid();
                }
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeChangeService();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
