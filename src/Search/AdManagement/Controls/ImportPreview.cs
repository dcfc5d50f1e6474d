/*
 * Shows one collapsible section of an import preview: a clickable title bar, an optional yes/no
 * confirmation panel, and a detail area that holds a grid of objects, an editable table of
 * unrecognized spreadsheet data, or the state of a keyword query. A base constructor builds the
 * layout and puts the main grid in virtual mode. Each public constructor then fills in the title,
 * the radio texts, the columns and the row source for its kind of input. During painting the grid
 * asks for each cell, and FillCellValue sends the request to a per-type filler that picks an
 * object by row index and a property by column name. Keyword query results arrive later through
 * the UpdateUIWith… methods, which swap the placeholder control for a result grid. Confirmation
 * changes and checked-row counts go back to the host through the NeedImportCheck event and the row
 * and header check callbacks.
 */
namespace GarveRel.Search.AdManagement.Controls
{
    using GarveRel.Beidou;
    using GarveRel.Beidou.Design;
    using GarveRel.Beidou.Entity;
    using GarveRel.PhoenixManagementObjects;
    using GarveRel.PhoenixManagementObjects.Design;
    using GarveRel.PhoenixManagementObjects.Design.KR;
    using GarveRel.PhoenixManagementObjects.KR;
    using GarveRel.Search.AdManagement.Import;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using SR = GarveRel.Search.AdManagement.SR;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// A user control that previews one category of imported objects, such as new, updated,
    /// deleted, ignored or unrecognized ones. The host reads the user's answer through Confirm and
    /// the NeedImportCheck event.
    /// </summary>
    public class ImportPreview : UserControl
    {
        /// <summary>
        /// Fallback height used whenever the host gives no usable height. This happens when
        /// GetMaxControlHeight is unset or leaves nothing after the title and confirm panels are
        /// subtracted.
        /// </summary>
        private const int MAX_DATAGRIDVIEW_HEIGHT = 200;
        /// <summary>
        /// Host callback that returns the total vertical space this control may use. Every height
        /// calculation starts from it. Without it the calculations fall back to
        /// MAX_DATAGRIDVIEW_HEIGHT.
        /// </summary>
        public MaxControlHeightHandler GetMaxControlHeight;
        /// <summary>
        /// Called at the end of each ShowDetail, after the detail area is expanded and sized, so
        /// the host can rearrange sibling previews.
        /// </summary>
        public Action<ImportPreview> OnShowDetail;
        private ImportPreviewType previewType;
        private PreviewTypeHandle needImportCheck;
        private Action resetControlStatus;
        /// <summary>
        /// Row source for the virtual grid. Row i of the grid shows the element at position i,
        /// looked up again through ElementAt each time a cell is painted.
        /// </summary>
        private IEnumerable<SEMObjectBase> previewObjects;
        private SEMObjectDetailType previewDetailType;
        private bool negative;
        private DataGridViewCellStyle newParentStyle;
        private DataGridViewCellStyle defaultStyle;
        /// <summary>
        /// Maps header text (the key) to the column Name (the value). The column Name must equal a
        /// property enum member name, or the filler for that column returns an empty string.
        /// </summary>
        private Dictionary<string, string> templateColumns;
        /// <summary>
        /// Forwards a single keyword row check change to the host as (keyword, checked). It is
        /// raised after CheckedKRResults has been updated.
        /// </summary>
        public Action<string, bool> OnRowCheckChanged;
        /// <summary>
        /// Forwards a header "check all" change to the host. True means every result was checked
        /// and false means every result was cleared.
        /// </summary>
        public Action<bool> OnColumnHeaderCheckChanged;
        private ImportPreviewKeywordResultGridView krdataGridView;
        /// <summary>
        /// Rows shown by the keyword result grid. Its Length is the upper bound of CheckedKRResults
        /// and sets the result grid height.
        /// </summary>
        private KRUserResult[] KRQueryResult;
        /// <summary>
        /// Running count of checked keyword rows. It is adjusted by one per row toggle and reset to
        /// Length or zero by the header check box. It is shown in the back title.
        /// </summary>
        private int CheckedKRResults;
        /// <summary>
        /// At most one of these placeholder controls is meant to be live at a time. ShowDetail
        /// checks them in the order info, failed, no results to decide what to expand.
        /// </summary>
        private KRQueryInfo krQueryInfo;
        private ImportKRQueryFailed krQueryFailed;
        private KRQueryNoResults krQueryNoResults;
        private IContainer components;
        /// <summary>
        /// Header height in pixels (25) used only to estimate the keyword result grid height,
        /// together with RowHeight below.
        /// </summary>
        private int ColumnHeadersHeight = 0x19;
        /// <summary>
        /// Row height in pixels (22) for the keyword result grid estimate. The designer sets the
        /// same value on the main grid.
        /// </summary>
        private int RowHeight = 0x16;
        private Label labelFrontTitle;
        private RadioButton radioOK;
        private RadioButton radioCancel;
        private SageGridView dataGridView;
        private Panel panelConfirm;
        private Panel pnlTitle;
        private Label lblCollapseOrExpand;
        private Panel pnlDetail;
        private Panel pnlGridView;
        private Label labelBackTitle;

        /// <summary>
        /// Raised with the preview type and a flag telling whether this section should be imported.
        /// Explicit accessors keep the backing delegate private so only OnNeedImportChecked invokes
        /// it.
        /// </summary>
        public event PreviewTypeHandle NeedImportCheck
        {
            add
            {
                this.needImportCheck += value;
            }
            remove
            {
                this.needImportCheck -= value;
            }
        }

        /// <summary>
        /// Raised when the user edits a cell of the unrecognized-data table, so the host can reset
        /// whatever state depended on the old column mapping.
        /// </summary>
        public event Action ResetControlStatus
        {
            add
            {
                this.resetControlStatus += value;
            }
            remove
            {
                this.resetControlStatus -= value;
            }
        }

        /// <summary>
        /// Shared setup that every other constructor chains to. It builds the designer layout,
        /// records the types, and sets scrolling and column sizing for the detail type. It also
        /// switches the grid to virtual mode, so that rows come from previewObjects once a row
        /// count is set.
        /// </summary>
        public ImportPreview(ImportPreviewType importType, SEMObjectDetailType detailType)
        {
            this.InitializeComponent();
            this.previewType = importType;
            this.previewDetailType = detailType;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            // Must run after previewDetailType is assigned, because the horizontal scroll and
            // auto-size choice depend on it.
            this.AdjustDataGridView();
            this.newParentStyle = new DataGridViewCellStyle();
            this.newParentStyle.ForeColor = Color.Black;
            this.defaultStyle = new DataGridViewCellStyle();
            this.defaultStyle.ForeColor = Color.Black;
            // From here on cell values are pulled on demand through CellValueNeeded rather than
            // stored in the grid. The unrecognized-data constructor turns this off again.
            this.InitialDataVirtualGridView();
        }

        /// <summary>
        /// Wide object types get a working horizontal scrollbar and columns that keep their own
        /// width. Every other type has its columns stretched to fill the grid, so no horizontal
        /// scrolling is needed.
        /// </summary>
        private void AdjustDataGridView()
        {
            bool needExtendedWidth = this.CheckDataGridViewNeedExtendedWidth(this.previewDetailType);
            this.dataGridView.HorizontalScrollBar.Enabled = needExtendedWidth;
            this.dataGridView.HorizontalScrollBar.Visible = needExtendedWidth;
            this.dataGridView.AutoSizeColumnsMode = needExtendedWidth ? DataGridViewAutoSizeColumnsMode.None : DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// True only for sublink ads, ads and keywords. Both AdjustDataGridView and
        /// SetGridViewHeight use this, so a grid that scrolls also reserves room for the scrollbar.
        /// </summary>
        private bool CheckDataGridViewNeedExtendedWidth(SEMObjectDetailType objDetailType)
        {
            return (((objDetailType == SEMObjectDetailType.PhoenixSublinkAd) || (objDetailType == SEMObjectDetailType.PhoenixAd)) || (objDetailType == SEMObjectDetailType.PhoenixKeyword));
        }

        /// <summary>
        /// Expands the section only for deleted objects during a delete run, or new objects during
        /// any other run, and collapses it in all other cases. For example, with OperateType Delete
        /// and type New, the first test passes and the second is true, so the section is hidden.
        /// </summary>
        private void SetDetailHideOrShowOnInitial(ImportPreviewType importType)
        {
            if ((ReadExcelEngine.OperateType != DestinationType.Delete) || (ImportPreviewType.Deleted != importType))
            {
                if ((ReadExcelEngine.OperateType == DestinationType.Delete) || (importType != ImportPreviewType.New))
                {
                    this.HideDetail();
                    return;
                }
            }
            this.ShowDetail();
        }

        /// <summary>
        /// Preview over a flat sequence of objects. Setting RowCount last makes the virtual grid
        /// start requesting cells only after the columns exist.
        /// </summary>
        public ImportPreview(IEnumerable<SEMObjectBase> previewData, SEMObjectDetailType detailType, ImportPreviewType importType, bool negative, Dictionary<string, string> template, bool showConfirm) : this(importType, detailType)
        {
            this.templateColumns = template;
            this.negative = negative;
            this.previewObjects = previewData;
            this.SetConfirmVisible(importType, showConfirm);
            // Count enumerates the sequence. It is counted again two lines down, so a lazily
            // computed sequence is evaluated twice.
            this.SetTitle(detailType, importType, previewData.Count<SEMObjectBase>());
            this.SetRadioText(detailType, importType);
            this.BuildColumns(detailType, this.templateColumns);
            this.dataGridView.RowCount = previewData.Count<SEMObjectBase>();
        }

        /// <summary>
        /// Preview over a parent-to-children map. Only the children are shown: the values of every
        /// key are concatenated in the dictionary's enumeration order, and the keys themselves get
        /// no rows.
        /// </summary>
        public ImportPreview(Dictionary<SEMObjectBase, List<SEMObjectBase>> previewData, SEMObjectDetailType detailType, ImportPreviewType importType, bool negative, Dictionary<string, string> template, bool showConfirm) : this(importType, detailType)
        {
            this.templateColumns = template;
            this.negative = negative;
            this.SetConfirmVisible(importType, showConfirm);
            List<SEMObjectBase> allChildren = new List<SEMObjectBase>();
            foreach (SEMObjectBase objBase in previewData.Keys)
            {
                allChildren.AddRange(previewData[objBase]);
            }
            // Stored as a List, so the per-cell ElementAt lookups index it directly instead of
            // walking it.
            this.previewObjects = allChildren;
            this.SetTitle(detailType, importType, this.previewObjects.Count<SEMObjectBase>());
            this.SetRadioText(detailType, importType);
            this.BuildColumns(detailType, this.templateColumns);
            this.dataGridView.SetRowCount(this.previewObjects.Count<SEMObjectBase>());
        }

        /// <summary>
        /// Preview over update pairs. Each row shows the NewObject side of its pair, so the cells
        /// show the values after the update.
        /// </summary>
        public ImportPreview(List<UpdateObject> previewData, SEMObjectDetailType detailType, ImportPreviewType importType, bool negative, Dictionary<string, string> template, bool showConfirm) : this(importType, detailType)
        {
            this.negative = negative;
            this.templateColumns = template;
            this.SetConfirmVisible(importType, showConfirm);
            this.SetTitle(detailType, importType, previewData.Count);
            this.SetRadioText(detailType, importType);
            this.BuildColumns(detailType, this.templateColumns);
            // ConvertAll produces a list in the same order as previewData, so row i of the grid
            // matches update i.
            this.previewObjects = previewData.ConvertAll<SEMObjectBase>(delegate (UpdateObject u) {
                return u.NewObject;
            });
            this.dataGridView.RowCount = previewData.Count;
        }

        /// <summary>
        /// Preview of spreadsheet data that could not be matched to known columns. The grid is
        /// filled from the DataTable instead of from objects, and the confirm panel is shown only
        /// if SetConfirmVisible accepts the type.
        /// </summary>
        public ImportPreview(DataTable unRecoganize, SEMObjectDetailType detailType, int validDataCount, ImportPreviewType type) : this(type, detailType)
        {
            this.negative = false;
            this.SetConfirmVisible(type, true);
            this.SetTitle(detailType, type, unRecoganize.Rows.Count);
            this.PreviewUnrecognizedData(unRecoganize, validDataCount);
            // The handler is attached after PreviewUnrecognizedData has filled the table, so the
            // values written during construction do not raise ResetControlStatus. Only later user
            // edits do.
            this.dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.OnCellValueChanged);
        }

        /// <summary>
        /// Placeholder preview for a keyword query that is still running. It shows the query info
        /// control until one of the UpdateUIWith… methods replaces it.
        /// </summary>
        public ImportPreview(SEMObjectDetailType detailType, ImportPreviewType type) : this(type, detailType)
        {
            this.negative = false;
            this.SetTitle(detailType, type, 0);
            this.InitQueryInfoControl();
        }

        /// <summary>
        /// Clears pnlGridView and then adds the info control to pnlDetail, docked at the top.
        /// ShowDetail later sizes it.
        /// </summary>
        private void InitQueryInfoControl()
        {
            // RemoveAllControls only empties pnlGridView. Controls added to pnlDetail by earlier
            // calls stay there unless removed explicitly, as the UpdateUIWith… methods do for
            // krQueryInfo.
            this.RemoveAllControls();
            this.krQueryInfo = new KRQueryInfo();
            this.krQueryInfo.Visible = true;
            this.krQueryInfo.Dock = DockStyle.Top;
            this.krQueryInfo.SetLabel(SR.Import_KRQueryInfo);
            this.pnlDetail.Controls.Add(this.krQueryInfo);
        }

        /// <summary>
        /// Same pattern as InitQueryInfoControl, with the control that reports a failed query.
        /// </summary>
        private void InitQueryFailedControl()
        {
            this.RemoveAllControls();
            this.krQueryFailed = new ImportKRQueryFailed();
            this.krQueryFailed.Visible = true;
            this.krQueryFailed.Dock = DockStyle.Top;
            this.pnlDetail.Controls.Add(this.krQueryFailed);
        }

        /// <summary>
        /// Same pattern again, with the control that reports a query that returned nothing.
        /// </summary>
        private void InitQueryNoResultsControl()
        {
            this.RemoveAllControls();
            this.krQueryNoResults = new KRQueryNoResults();
            this.krQueryNoResults.Visible = true;
            this.krQueryNoResults.Dock = DockStyle.Top;
            this.pnlDetail.Controls.Add(this.krQueryNoResults);
        }

        /// <summary>
        /// Removes every control from the grid panel, including the main grid.
        /// </summary>
        private void RemoveAllControls()
        {
            this.pnlGridView.Controls.Clear();
        }

        /// <summary>
        /// Moves a pending query to the result view. It drops the info placeholder, stores the
        /// results, shows the confirm panel and builds and fills the result grid. krQueryInfo must
        /// be nulled before ShowDetail, because ShowDetail would otherwise still size the
        /// placeholder instead of the new grid.
        /// </summary>
        public void UpdateUIWithQuerySuccessed(KRUserResult[] collection)
        {
            if (this.krQueryInfo != null)
            {
                this.pnlDetail.Controls.Remove(this.krQueryInfo);
                this.krQueryInfo = null;
            }
            this.KRQueryResult = collection;
            this.SetConfirmVisible(this.previewType, true);
            // The back label follows the front label's current width, so it sits directly after
            // it. Titles can change length between updates.
            this.labelBackTitle.Left = this.labelFrontTitle.Right;
            this.SetRadioText(this.previewDetailType, this.previewType);
            this.InitQueryResultControl();
            this.InitKRUserResults();
            // Re-running ShowDetail while expanded resizes the detail area for the new content. A
            // collapsed section stays collapsed.
            if (this.IsShowDetail)
            {
                this.ShowDetail();
            }
        }

        /// <summary>
        /// Replaces the info placeholder with the no-results control. If the section is expanded,
        /// ShowDetail now reaches the no-results branch because krQueryInfo is null.
        /// </summary>
        public void UpdateUIWithQueryNoResults()
        {
            if (this.krQueryInfo != null)
            {
                this.pnlDetail.Controls.Remove(this.krQueryInfo);
                this.krQueryInfo = null;
            }
            this.InitQueryNoResultsControl();
            if (this.IsShowDetail)
            {
                this.ShowDetail();
            }
        }

        /// <summary>
        /// Replaces the info placeholder with the failed-query control and resizes it when the
        /// section is expanded.
        /// </summary>
        public void UpdateUIWithQueryFailed()
        {
            if (this.krQueryInfo != null)
            {
                this.pnlDetail.Controls.Remove(this.krQueryInfo);
                this.krQueryInfo = null;
            }
            this.InitQueryFailedControl();
            if (this.IsShowDetail)
            {
                this.ShowDetail();
            }
        }

        /// <summary>
        /// Builds a keyword query preview from a result that is already known. Success with at
        /// least one row gets the full result grid and confirm panel. Success with null or empty
        /// results, or an explicit NoResult, gets the no-results control. Any other result type
        /// gets the failed control.
        /// </summary>
        public ImportPreview(KRUserResult[] krResult, SEMObjectDetailType detailType, ImportPreviewType type, KRQueryResultType krQueryResultType) : this(type, detailType)
        {
            this.negative = false;
            this.SetTitle(detailType, type, 0);
            if ((krQueryResultType == KRQueryResultType.Successed) && ((krResult != null) && (0 < krResult.Length)))
            {
                this.SetConfirmVisible(type, true);
                this.SetRadioText(detailType, type);
                this.KRQueryResult = krResult;
                this.InitQueryResultControl();
                this.InitKRUserResults();
            }
            else if ((krQueryResultType == KRQueryResultType.Successed) || (KRQueryResultType.NoResult == krQueryResultType))
            {
                this.InitQueryNoResultsControl();
            }
            else
            {
                this.InitQueryFailedControl();
            }
        }

        /// <summary>
        /// Replaces the main grid with a keyword result grid in the same panel and wires its check
        /// events to the counters in this control.
        /// </summary>
        private void InitQueryResultControl()
        {
            this.pnlGridView.Controls.Remove(this.dataGridView);
            this.krdataGridView = new ImportPreviewKeywordResultGridView();
            this.krdataGridView.Dock = DockStyle.Top;
            // Default column widths in pixels: the word column 304, the search-volume and
            // quote-score columns 125 each.
            this.krdataGridView.SetColumnDefaultWidth(new Dictionary<string, int>() { { KRUserResultProperty.Word.ToString(), 0x130 }, { "DAILY_SEARCH_PV", 0x7d }, { KRUserResultProperty.QUOTE_SCORE.ToString(), 0x7d } });
            this.krdataGridView.Visible = true;
            // Row and header check changes update CheckedKRResults and the title, and may re-raise
            // NeedImportCheck.
            this.krdataGridView.OnRowCheckChanged += new Action<int, string, bool>(this.AddOrSubCheckedKRResults);
            this.krdataGridView.OnColumnHeaderCheckChanged += new Action<bool>(this.AddAllOrRemoveKRResults);
            this.pnlGridView.Controls.Add(this.krdataGridView);
        }

        /// <summary>
        /// Loads the stored results into the result grid. Null results are passed as null with the
        /// flag set to false, and both calls use the match type held by KRQueryUtil.
        /// </summary>
        private void InitKRUserResults()
        {
            if (this.KRQueryResult != null)
            {
                this.krdataGridView.SetDataCollection(this.KRQueryResult, true, KRQueryUtil.KRQueryMatchType);
            }
            else
            {
                this.krdataGridView.SetDataCollection((KRUserResult[])null, false, KRQueryUtil.KRQueryMatchType);
            }
        }

        /// <summary>
        /// Keeps CheckedKRResults in step with a single row check and then tells the host. For
        /// example, with 3 rows checked, unchecking one gives 2, the title is refreshed to show 2,
        /// and if the user had chosen to confirm, NeedImportCheck is raised again with the result
        /// grid's current HasCheckedRows.
        /// </summary>
        private void AddOrSubCheckedKRResults(int rowIndex, string keyword, bool addOrSub)
        {
            if (addOrSub)
            {
                this.CheckedKRResults++;
            }
            else
            {
                this.CheckedKRResults--;
            }
            if (this.OnRowCheckChanged != null)
            {
                this.OnRowCheckChanged(keyword, addOrSub);
            }
            // The title is rebuilt from the updated count, so this must follow the increment or
            // decrement above.
            this.RefreshTitle();
            // A changed selection is reported only while the confirm radio is selected. When the
            // user has declined, the section stays excluded whatever is checked.
            if (this.radioOK.Checked)
            {
                this.OnNeedImportChecked(this.previewType, true);
            }
        }

        /// <summary>
        /// The header check box sets the count outright rather than adjusting it: every result when
        /// checking and zero when clearing. For example, with 12 results, checking the header makes
        /// the title show 12.
        /// </summary>
        private void AddAllOrRemoveKRResults(bool addOrRemove)
        {
            if (addOrRemove)
            {
                this.CheckedKRResults = this.KRQueryResult.Length;
            }
            else
            {
                this.CheckedKRResults = 0;
            }
            if (this.OnColumnHeaderCheckChanged != null)
            {
                this.OnColumnHeaderCheckChanged(addOrRemove);
            }
            this.RefreshTitle();
            if (this.radioOK.Checked)
            {
                this.OnNeedImportChecked(this.previewType, true);
            }
        }

        /// <summary>
        /// Queries the result grid for a selected enabled row and discards the answer.
        /// </summary>
        private void OnRowSelectionChanged()
        {
            this.krdataGridView.HasSelectedEnabledRow();
        }

        /// <summary>
        /// Relays edits of the unrecognized-data table to the host through ResetControlStatus, if
        /// anyone subscribed.
        /// </summary>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs args)
        {
            if (this.resetControlStatus != null)
            {
                this.resetControlStatus();
            }
        }

        /// <summary>
        /// Unrecognized data is held in real grid rows, so virtual mode is turned off first.
        /// Pre-scan data becomes an editable mapping table. Any other type binds the DataTable
        /// directly as a read-only view.
        /// </summary>
        private void PreviewUnrecognizedData(DataTable table, int validDataCount)
        {
            this.dataGridView.VirtualMode = false;
            if (this.previewType == ImportPreviewType.PreScanData)
            {
                // EditOnEnter opens a combo box as soon as its cell is entered, so one click picks
                // a column mapping.
                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                this.BuildPreviewColumns(table, validDataCount);
            }
            else
            {
                // Binding through DataSource makes the grid generate one column per table column,
                // without BuildColumns.
                this.dataGridView.DataSource = table;
            }
        }

        /// <summary>
        /// With VirtualMode on, the grid raises CellValueNeeded for each visible cell and keeps no
        /// values itself.
        /// </summary>
        private void InitialDataVirtualGridView()
        {
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dataGridView_CellValueNeeded);
        }

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            this.FillCellValue(e);
        }

        /// <summary>
        /// Dispatches a cell request to the filler for this preview's detail type. Each filler
        /// returns a display string for one row and column.
        /// </summary>
        private void FillCellValue(DataGridViewCellValueEventArgs e)
        {
            // Unrecognized previews are skipped here because their rows hold real values.
            if (this.previewType != ImportPreviewType.Unrecoganized)
            {
                switch (this.previewDetailType)
                {
                    case SEMObjectDetailType.PhoenixAdGroup:
                        {
                            e.Value = this.FillPhoenixAdGroupCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.PhoenixAd:
                        {
                            e.Value = this.FillPhoenixAdCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.PhoenixSublinkAd:
                        {
                            e.Value = this.FillPhoenixSublinkAdCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.PhoenixKeyword:
                        {
                            e.Value = this.FillPhoenixKeywordCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouImageAd:
                        {
                            e.Value = this.BeidouFillImageAdCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouWordAd:
                        {
                            e.Value = this.BeidouFillWordAdCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouAdGroup:
                        {
                            e.Value = this.BeidouFillAdgroupCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouSite:
                        {
                            e.Value = this.BeidouFillSiteAddCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouExcludeSite:
                        {
                            e.Value = this.BeidouFillSiteDelCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouQTWord:
                        {
                            e.Value = this.BeidouFillQTWordCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                    case SEMObjectDetailType.BeidouExcludeIp:
                        {
                            e.Value = this.BeidouFillExcludeIPCell(e.RowIndex, e.ColumnIndex);
                            return;
                        }
                }
                // Any detail type without a filler above throws when its first cell is requested.
                throw new ApplicationException();
            }
        }

        /// <summary>
        /// Resolves the column Name to a BeidouAdGroupProperty member by exact name and returns
        /// that property of the ad group at the row. A column whose Name is not a member, or a
        /// member without a case here, shows an empty string.
        /// </summary>
        private string BeidouFillAdgroupCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouAdGroupProperty? property = null;
            // The membership check comes before Enum.Parse so that unknown column names yield an
            // empty cell instead of an exception.
            if (Enum.GetNames(typeof(BeidouAdGroupProperty)).Contains<string>(columnName))
            {
                property = new BeidouAdGroupProperty?((BeidouAdGroupProperty)Enum.Parse(typeof(BeidouAdGroupProperty), columnName));
            }
            // The cast assumes every preview object is a BeidouAdGroup. The constructor's detail
            // type must match the objects passed in.
            BeidouAdGroup group = (BeidouAdGroup)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouAdGroupProperty.CampaignId:
                        // The campaign name is read from the direct parent of the ad group.
                        return group.Parent.Name;

                    case BeidouAdGroupProperty.AdGroupId:
                        return group.Name;

                    case BeidouAdGroupProperty.DisplayType:
                        return BeidouObjectUtils.GetDisplayType(group.DisplayType);

                    case BeidouAdGroupProperty.TargetRangeType:
                        return BeidouObjectUtils.GetRangeType(group.TargetRangeType);

                    case BeidouAdGroupProperty.AdGroupTargetType:
                        return BeidouObjectUtils.GetTargetInfoType(group.AdGroupTargetType);

                    case BeidouAdGroupProperty.Price:
                        return group.Price.ToString();

                    case BeidouAdGroupProperty.Pause:
                        return PhoenixObjectUtils.GetPaused(group.Pause);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for image creatives. Campaign comes from the grandparent and ad group from
        /// the parent, and the picture column always shows a fixed text instead of image data.
        /// </summary>
        private string BeidouFillImageAdCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouImageCreativeProperty? property = null;
            if (Enum.GetNames(typeof(BeidouImageCreativeProperty)).Contains<string>(columnName))
            {
                property = new BeidouImageCreativeProperty?((BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), columnName));
            }
            BeidouImageCreative creative = (BeidouImageCreative)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouImageCreativeProperty.CampaignId:
                        return creative.Parent.Parent.Name;

                    case BeidouImageCreativeProperty.AdgroupId:
                        return creative.Parent.Name;

                    case BeidouImageCreativeProperty.PicUrlOrName:
                        return "pic column";

                    case BeidouImageCreativeProperty.ShowUrl:
                        return creative.ShowUrl;

                    case BeidouImageCreativeProperty.LinkUrl:
                        return creative.LinkUrl;

                    case BeidouImageCreativeProperty.Pause:
                        return PhoenixObjectUtils.GetPaused(creative.Pause);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for word creatives. The two name columns walk up the parent chain, and the
        /// remaining cases copy text fields of the creative.
        /// </summary>
        private string BeidouFillWordAdCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouWordCreativeProperty? property = null;
            if (Enum.GetNames(typeof(BeidouWordCreativeProperty)).Contains<string>(columnName))
            {
                property = new BeidouWordCreativeProperty?((BeidouWordCreativeProperty)Enum.Parse(typeof(BeidouWordCreativeProperty), columnName));
            }
            BeidouWordCreative creative = (BeidouWordCreative)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouWordCreativeProperty.CampaignId:
                        return creative.Parent.Parent.Name;

                    case BeidouWordCreativeProperty.AdgroupId:
                        return creative.Parent.Name;

                    case BeidouWordCreativeProperty.Title:
                        return creative.Title;

                    case BeidouWordCreativeProperty.Description1:
                        return creative.Description1;

                    case BeidouWordCreativeProperty.Description2:
                        return creative.Description2;

                    case BeidouWordCreativeProperty.ShowUrl:
                        return creative.ShowUrl;

                    case BeidouWordCreativeProperty.LinkUrl:
                        return creative.LinkUrl;

                    case BeidouWordCreativeProperty.Pause:
                        return PhoenixObjectUtils.GetPaused(creative.Pause);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for added sites, with the campaign taken from the grandparent and the price
        /// formatted with the current culture's ToString.
        /// </summary>
        private string BeidouFillSiteAddCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouSiteProperty? property = null;
            if (Enum.GetNames(typeof(BeidouSiteProperty)).Contains<string>(columnName))
            {
                property = new BeidouSiteProperty?((BeidouSiteProperty)Enum.Parse(typeof(BeidouSiteProperty), columnName));
            }
            BeidouSite site = (BeidouSite)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouSiteProperty.CampaignId:
                        return site.Parent.Parent.Name;

                    case BeidouSiteProperty.AdgroupId:
                        return site.Parent.Name;

                    case BeidouSiteProperty.URL:
                        return site.URL;

                    case BeidouSiteProperty.Price:
                        return site.Price.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for excluded sites, which have only the two parent names and the URL.
        /// </summary>
        private string BeidouFillSiteDelCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouExcludeSiteProperty? property = null;
            if (Enum.GetNames(typeof(BeidouExcludeSiteProperty)).Contains<string>(columnName))
            {
                property = new BeidouExcludeSiteProperty?((BeidouExcludeSiteProperty)Enum.Parse(typeof(BeidouExcludeSiteProperty), columnName));
            }
            BeidouExcludeSite site = (BeidouExcludeSite)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouExcludeSiteProperty.CampaignId:
                        return site.Parent.Parent.Name;

                    case BeidouExcludeSiteProperty.AdgroupId:
                        return site.Parent.Name;

                    case BeidouExcludeSiteProperty.URL:
                        return site.URL;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for QT words. The word's own Name is the word text, and its two ancestors
        /// give the campaign and ad group names.
        /// </summary>
        private string BeidouFillQTWordCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouQTWordProperty? property = null;
            if (Enum.GetNames(typeof(BeidouQTWordProperty)).Contains<string>(columnName))
            {
                property = new BeidouQTWordProperty?((BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), columnName));
            }
            BeidouQTWord word = (BeidouQTWord)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouQTWordProperty.CampaignName:
                        return word.Parent.Parent.Name;

                    case BeidouQTWordProperty.AdgroupName:
                        return word.Parent.Name;

                    case BeidouQTWordProperty.QTWordName:
                        return word.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for excluded IPs. The IP address shown is the object's Name.
        /// </summary>
        private string BeidouFillExcludeIPCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            BeidouExcludeIpProperty? property = null;
            if (Enum.GetNames(typeof(BeidouExcludeIpProperty)).Contains<string>(columnName))
            {
                property = new BeidouExcludeIpProperty?((BeidouExcludeIpProperty)Enum.Parse(typeof(BeidouExcludeIpProperty), columnName));
            }
            BeidouExcludeIp ip = (BeidouExcludeIp)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case BeidouExcludeIpProperty.CampaignId:
                        return ip.Parent.Parent.Name;

                    case BeidouExcludeIpProperty.AdgroupId:
                        return ip.Parent.Name;

                    case BeidouExcludeIpProperty.IpAddress:
                        return ip.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for ad groups, whose campaign is the direct parent. Price and pause state
        /// are formatted by PhoenixObjectUtils.
        /// </summary>
        private string FillPhoenixAdGroupCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            PhoenixAdGroupProperty? property = null;
            if (Enum.GetNames(typeof(PhoenixAdGroupProperty)).Contains<string>(columnName))
            {
                property = new PhoenixAdGroupProperty?((PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), columnName));
            }
            PhoenixAdGroup group = (PhoenixAdGroup)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case PhoenixAdGroupProperty.CampaignName:
                        return group.Parent.Name;

                    case PhoenixAdGroupProperty.Name:
                        return group.Name;

                    case PhoenixAdGroupProperty.Pause:
                        return PhoenixObjectUtils.GetPaused(group.Pause);

                    case PhoenixAdGroupProperty.MaxPrice:
                        return PhoenixObjectUtils.GetAdGroupPrice(group.MaxPrice);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for keywords. The price case passes the whole keyword to GetKeywordPrice
        /// rather than a single field.
        /// </summary>
        private string FillPhoenixKeywordCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            PhoenixKeywordProperty? property = null;
            if (Enum.GetNames(typeof(PhoenixKeywordProperty)).Contains<string>(columnName))
            {
                property = new PhoenixKeywordProperty?((PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), columnName));
            }
            // Keywords are stored as PhoenixOrderItem objects, so that is the type cast to here.
            PhoenixOrderItem keyword = (PhoenixOrderItem)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case PhoenixKeywordProperty.CampaignName:
                        return keyword.Parent.Parent.Name;

                    case PhoenixKeywordProperty.AdGroupName:
                        return keyword.Parent.Name;

                    case PhoenixKeywordProperty.Keyword:
                        return keyword.Name;

                    case PhoenixKeywordProperty.MatchType:
                        return PhoenixObjectUtils.GetKeywordType(keyword.MatchType);

                    case PhoenixKeywordProperty.Price:
                        return PhoenixObjectUtils.GetKeywordPrice(keyword);

                    case PhoenixKeywordProperty.LinkUrl:
                        return keyword.LinkUrl;

                    case PhoenixKeywordProperty.MobileLinkUrl:
                        return keyword.MobileLinkUrl;

                    case PhoenixKeywordProperty.Pause:
                        return PhoenixObjectUtils.GetPaused(keyword.Pause);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for ads, covering both desktop and mobile URL fields.
        /// </summary>
        private string FillPhoenixAdCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            PhoenixAdProperty? property = null;
            if (Enum.GetNames(typeof(PhoenixAdProperty)).Contains<string>(columnName))
            {
                property = new PhoenixAdProperty?((PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), columnName));
            }
            PhoenixAd ad = (PhoenixAd)this.previewObjects.ElementAt<SEMObjectBase>(rowIndex);
            if (property != null)
            {
                switch (property.Value)
                {
                    case PhoenixAdProperty.CampaignName:
                        return ad.Parent.Parent.Name;

                    case PhoenixAdProperty.AdGroupName:
                        return ad.Parent.Name;

                    case PhoenixAdProperty.Title:
                        return ad.Title;

                    case PhoenixAdProperty.Description1:
                        return ad.Description1;

                    case PhoenixAdProperty.Description2:
                        return ad.Description2;

                    case PhoenixAdProperty.ShowUrl:
                        return ad.ShowUrl;

                    case PhoenixAdProperty.LinkUrl:
                        return ad.LinkUrl;

                    case PhoenixAdProperty.MobileLinkUrl:
                        return ad.MobileLinkUrl;

                    case PhoenixAdProperty.MobileShowUrl:
                        return ad.MobileShowUrl;

                    case PhoenixAdProperty.Pause:
                        return PhoenixObjectUtils.GetPaused(ad.Pause);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Differs from the other fillers: every column Name must be a PhoenixSublinkAdProperty
        /// member, because Enum.Parse is called without a membership check and throws on any other
        /// name. Values other than the pause state come from the ad's own GetValueByProperty.
        /// </summary>
        private string FillPhoenixSublinkAdCell(int rowIndex, int columnIndex)
        {
            string columnName = this.dataGridView.Columns[columnIndex].Name;
            PhoenixSublinkAdProperty property = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), columnName);
            // A soft cast, so a row that is not a sublink ad shows an empty cell instead of
            // throwing.
            PhoenixSublinkAd ad = this.previewObjects.ElementAt<SEMObjectBase>(rowIndex) as PhoenixSublinkAd;
            if (ad != null)
            {
                if (property == PhoenixSublinkAdProperty.Pause)
                {
                    return PhoenixObjectUtils.GetPaused(ad.Pause);
                }
                return ad.GetValueByProperty(property).ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the grid columns from the template, in its key order. Each key becomes the
        /// header in title case, and each value becomes the column Name that the fillers match
        /// against. For example, the entry "campaign name" → "CampaignName" gives the header
        /// "Campaign Name" and makes the ad group filler return the parent's name.
        /// </summary>
        private void BuildColumns(SEMObjectDetailType detailType, Dictionary<string, string> template)
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            TextInfo textInfo = currentCulture.TextInfo;
            this.dataGridView.Columns.Clear();
            List<DataGridViewColumn> textColumns = new List<DataGridViewColumn>();
            // Every column is read-only. Preview grids show values and are never edited through
            // these columns.
            foreach (string headerText in template.Keys)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
                {
                    HeaderText = textInfo.ToTitleCase(headerText),
                    Name = template[headerText],
                    ReadOnly = true
                };
                textColumns.Add(column);
            }
            // All columns are added in one call after the list is built, so the grid lays out
            // once.
            this.dataGridView.Columns.AddRange(textColumns.ToArray());
        }

        /// <summary>
        /// Builds the editable mapping table for pre-scanned data. Row 0 is a row of combo boxes
        /// that assign a header to each data column, and rows 1 onward hold the data as read-only
        /// text. For example, with columns "keyword", "price", "extra" and validDataCount 2, row 0
        /// preselects "Keyword" and "Price" and leaves the third blank. Each drop-down offers
        /// Keyword, Price, Extra and an empty choice.
        /// </summary>
        private void BuildPreviewColumns(DataTable table, int validDataCount)
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            TextInfo textInfo = currentCulture.TextInfo;
            this.dataGridView.Columns.Clear();
            this.dataGridView.ReadOnly = false;
            List<DataGridViewColumn> comboColumns = new List<DataGridViewColumn>();
            List<string> headerChoices = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                DataGridViewComboBoxColumn comboColumn = new DataGridViewComboBoxColumn
                {
                    HeaderText = textInfo.ToTitleCase(column.ColumnName)
                };
                headerChoices.Add(comboColumn.HeaderText);
                comboColumn.Name = column.ColumnName;
                comboColumns.Add(comboColumn);
            }
            this.dataGridView.Columns.AddRange(comboColumns.ToArray());
            // The real headers are hidden because row 0 takes their place as an editable header
            // row.
            this.dataGridView.ColumnHeadersVisible = false;
            // Adds the single mapping row, which is row 0. Its cells are combo cells because every
            // column is a combo column.
            this.dataGridView.Rows.Add();
            // The empty choice lets the user leave a column unmapped, and it is the preselected
            // value for columns past validDataCount.
            headerChoices.Add(string.Empty);
            for (int i = 0; i < comboColumns.Count; i++)
            {
                DataGridViewComboBoxCell cell = this.dataGridView.Rows[0].Cells[i] as DataGridViewComboBoxCell;
                cell.Items.AddRange(headerChoices.ToArray());
                cell.ValueType = typeof(string);
                // Only the first validDataCount columns are treated as recognized and start mapped
                // to their own header.
                if (i < validDataCount)
                {
                    cell.Value = this.dataGridView.Columns[i].HeaderText;
                }
                else
                {
                    cell.Value = string.Empty;
                }
            }
            // Data row j lands at grid index j + 1 because row 0 is the mapping row. Add returns
            // that same index.
            for (int j = 0; j < table.Rows.Count; j++)
            {
                int index = this.dataGridView.Rows.Add();
                // Data rows are read-only, so only the mapping row can be edited.
                this.dataGridView.Rows[index].ReadOnly = true;
                for (int k = 0; k < table.Columns.Count; k++)
                {
                    // Each cell is replaced with a text cell so data shows as plain text instead
                    // of drop-downs. A null value becomes an empty string, and a DBNull value
                    // already prints as empty through ToString.
                    this.dataGridView.Rows[j + 1].Cells[k] = new DataGridViewTextBoxCell();
                    this.dataGridView.Rows[j + 1].Cells[k].Value = (table.Rows[j][k] == null) ? string.Empty : table.Rows[j][k].ToString();
                }
            }
        }

        /// <summary>
        /// The confirm panel is shown only when the caller asks for it and the type is one the user
        /// can accept or reject: new, deleted, updated or keyword query result. For example, an
        /// unrecognized preview built with showConfirm true still hides it.
        /// </summary>
        public void SetConfirmVisible(ImportPreviewType importType, bool showConfirm)
        {
            if (!showConfirm)
            {
                this.SetConfirmVisible(false);
            }
            else
            {
                switch (importType)
                {
                    case ImportPreviewType.New:
                    case ImportPreviewType.Deleted:
                    case ImportPreviewType.Updated:
                    case ImportPreviewType.KRQueryResult:
                        this.SetConfirmVisible(true);
                        break;

                    default:
                        this.SetConfirmVisible(false);
                        break;
                }
            }
        }

        private void SetConfirmVisible(bool visible)
        {
            this.panelConfirm.Visible = visible;
        }

        /// <summary>
        /// Sets the accept and decline texts for each combination of object type and preview type.
        /// Combinations not listed keep the texts the radios already have. Keyword query results
        /// have texts only for keywords.
        /// </summary>
        private void SetRadioText(SEMObjectDetailType detailType, ImportPreviewType importType)
        {
            switch (detailType)
            {
                case SEMObjectDetailType.PhoenixAdGroup:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.radioOK.Text = SR.Import_NewAdGroupYes;
                            this.radioCancel.Text = SR.Import_NewAdGroupNo;
                            return;

                        case ImportPreviewType.Deleted:
                            this.radioOK.Text = SR.Import_DeleteAdGroupYes;
                            this.radioCancel.Text = SR.Import_DeleteAdGroupNo;
                            return;

                        case ImportPreviewType.Updated:
                            this.radioOK.Text = SR.Import_UpdateAdGroupYes;
                            this.radioCancel.Text = SR.Import_UpdateAdGroupNo;
                            return;
                    }
                    return;

                case SEMObjectDetailType.PhoenixKeyword:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.radioOK.Text = SR.Import_NewKeywordsYes;
                            this.radioCancel.Text = SR.Import_NewKeywordsNo;
                            return;

                        case ImportPreviewType.Deleted:
                            this.radioOK.Text = SR.Import_DeleteKeywordsYes;
                            this.radioCancel.Text = SR.Import_DeleteKeywordsNo;
                            return;

                        case ImportPreviewType.Updated:
                            this.radioOK.Text = SR.Import_UpdateKeywordsYes;
                            this.radioCancel.Text = SR.Import_UpdateKeywordsNo;
                            return;

                        case ImportPreviewType.KRQueryResult:
                            this.radioOK.Text = SR.Import_KRQueryResultYes;
                            this.radioCancel.Text = SR.Import_KRQueryResultNo;
                            return;
                    }
                    return;

                case SEMObjectDetailType.PhoenixAd:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.radioOK.Text = SR.Import_NewIdeaYes;
                            this.radioCancel.Text = SR.Import_NewIdeaNo;
                            return;

                        case ImportPreviewType.Deleted:
                            this.radioOK.Text = SR.Import_DeleteIdeaYes;
                            this.radioCancel.Text = SR.Import_DeleteIdeaNo;
                            return;

                        case ImportPreviewType.Updated:
                            this.radioOK.Text = SR.Import_UpdateIdeaYes;
                            this.radioCancel.Text = SR.Import_UpdateIdeaNo;
                            return;
                    }
                    return;

                case SEMObjectDetailType.PhoenixSublinkAd:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.radioOK.Text = SR.Import_NewSublinkAdYes;
                            this.radioCancel.Text = SR.Import_NewSublinkAdNo;
                            return;

                        case ImportPreviewType.Deleted:
                            this.radioOK.Text = SR.Import_DeleteSublinkAdYes;
                            this.radioCancel.Text = SR.Import_DeleteSublinkAdNo;
                            return;

                        case ImportPreviewType.Updated:
                            this.radioOK.Text = SR.Import_UpdateSublinkAdYes;
                            this.radioCancel.Text = SR.Import_UpdateSublinkAdNo;
                            return;
                    }
                    return;
            }
        }

        /// <summary>
        /// Sets the title for each object type and preview type, with the count inserted. The back
        /// label is hidden for every listed combination except keyword query results, which use it
        /// for the checked count. Unlisted combinations leave the label texts unchanged.
        /// </summary>
        private void SetTitle(SEMObjectDetailType detailType, ImportPreviewType importType, int count)
        {
            switch (detailType)
            {
                case SEMObjectDetailType.PhoenixAdGroup:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.frontTitle = SR.Import_NewAdGroup(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Updated:
                            this.frontTitle = SR.Import_UpdateAdGroup(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Deleted:
                            this.frontTitle = SR.Import_DeletedAdGroup(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Ignored:
                            this.frontTitle = SR.Import_IgnoredAdGroup(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Converted:
                            this.frontTitle = SR.Import_RecoganizedAdGroup(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Unrecoganized:
                            this.frontTitle = SR.Import_UnrecoganizedAdGroup(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;
                    }
                    break;

                case SEMObjectDetailType.PhoenixKeyword:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.frontTitle = SR.Import_NewKeywords(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Updated:
                            this.frontTitle = SR.Import_UpdateKeywords(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        // The query title ignores count and shows CheckedKRResults instead. The
                        // back label stays visible.
                        case ImportPreviewType.KRQueryResult:
                            this.frontTitle = SR.ImportPreview_Title;
                            this.backTitle = SR.ImportBack_Title(this.CheckedKRResults);
                            break;

                        case ImportPreviewType.Deleted:
                            this.frontTitle = SR.Import_DeletedKeywords(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        // Ignored keywords use different wording when the current run deletes,
                        // which is decided by ReadExcelEngine's static OperateType.
                        case ImportPreviewType.Ignored:
                            if (ReadExcelEngine.OperateType == DestinationType.Delete)
                            {
                                this.frontTitle = SR.Import_IgnoredDeleteKeywords(count.ToString());
                            }
                            else
                            {
                                this.frontTitle = SR.Import_IgnoredKeywords(count.ToString());
                            }
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Unrecoganized:
                            this.frontTitle = SR.Import_UnrecoganizedKeywords(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Converted:
                            this.frontTitle = SR.Import_RecoganizedKeywords(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;
                    }
                    break;

                case SEMObjectDetailType.PhoenixAd:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.frontTitle = SR.Import_NewIdea(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Deleted:
                            this.frontTitle = SR.Import_DeletedIdea(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Ignored:
                            this.frontTitle = SR.Import_IgnoredIdea(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Updated:
                            this.frontTitle = SR.Import_UpdateIdea(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Unrecoganized:
                            this.frontTitle = SR.Import_UnrecoganizedIdea(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Converted:
                            this.frontTitle = SR.Import_RecoganizedIdea(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;
                    }
                    break;

                case SEMObjectDetailType.PhoenixSublinkAd:
                    switch (importType)
                    {
                        case ImportPreviewType.New:
                            this.frontTitle = SR.Import_NewSublinkAd(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Converted:
                            this.frontTitle = SR.Import_RecoganizedSublinkAd(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Deleted:
                            this.frontTitle = SR.Import_DeletedSublinkAd(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Ignored:
                            this.frontTitle = SR.Import_IgnoredSublinkAd(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Unrecoganized:
                            this.frontTitle = SR.Import_UnrecoganizedSublinkAd(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;

                        case ImportPreviewType.Updated:
                            this.frontTitle = SR.Import_UpdateSublinkAd(count.ToString());
                            this.labelBackTitle.Visible = false;
                            break;
                    }
                    break;
            }
            // The pre-scan title replaces whatever the switch set, for every object type.
            if (importType == ImportPreviewType.PreScanData)
            {
                this.frontTitle = SR.Import_PreView_Data(count.ToString());
                this.labelBackTitle.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the keyword query title from the current checked count. Called after every
        /// change to CheckedKRResults.
        /// </summary>
        private void RefreshTitle()
        {
            this.frontTitle = SR.ImportPreview_Title;
            this.backTitle = SR.ImportBack_Title(this.CheckedKRResults);
        }

        /// <summary>
        /// Text of the bold front label. The back label is placed after it by reading its Right
        /// edge.
        /// </summary>
        public string frontTitle
        {
            get
            {
                return this.labelFrontTitle.Text;
            }
            set
            {
                this.labelFrontTitle.Text = value;
            }
        }

        /// <summary>
        /// Text of the regular-weight back label, used for the checked-keyword count.
        /// </summary>
        public string backTitle
        {
            get
            {
                return this.labelBackTitle.Text;
            }
            set
            {
                this.labelBackTitle.Text = value;
            }
        }

        /// <summary>
        /// Lets the host override the accept text after SetRadioText has run.
        /// </summary>
        public string OkRadioText
        {
            set
            {
                this.radioOK.Text = value;
            }
        }

        public string CancelRadioText
        {
            set
            {
                this.radioCancel.Text = value;
            }
        }

        /// <summary>
        /// Locks the user's answer by disabling both radios and, if present, the keyword grid. It
        /// can be called from any thread, because a call off the UI thread is re-run on it through
        /// Invoke.
        /// </summary>
        public void SetRadioDisable()
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new Action(this.SetRadioDisable));
            }
            else
            {
                this.radioOK.Enabled = false;
                this.radioCancel.Enabled = false;
                if (this.krdataGridView != null)
                {
                    this.krdataGridView.Enabled = false;
                }
            }
        }

        /// <summary>
        /// True when the accept radio is selected. The designer starts it selected, so a section
        /// counts as confirmed until the user declines.
        /// </summary>
        public bool Confirm
        {
            get
            {
                return this.radioOK.Checked;
            }
        }

        /// <summary>
        /// Raises NeedImportCheck if anyone subscribed. For a keyword query result, an intent to
        /// import becomes true only when the result grid has at least one checked row. Accepting
        /// with nothing checked therefore reports false.
        /// </summary>
        private void OnNeedImportChecked(ImportPreviewType type, bool check)
        {
            if (this.needImportCheck != null)
            {
                if (check && (ImportPreviewType.KRQueryResult == type))
                {
                    check = this.krdataGridView.HasCheckedRows;
                }
                this.needImportCheck(this, new PreviewEvent(type, check));
            }
        }

        /// <summary>
        /// Only radioOK has this handler. The two radios share a panel, so choosing either one
        /// changes radioOK.Checked and raises it.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            this.OnNeedImportChecked(this.previewType, this.radioOK.Checked);
        }

        /// <summary>
        /// On first load, reports whether this section has anything to import. That is true only
        /// when previewObjects holds at least one element, which leaves it false for table and
        /// keyword previews.
        /// </summary>
        private void ImportPreview_Load(object sender, EventArgs e)
        {
            this.OnNeedImportChecked(this.previewType, (this.previewObjects != null) && (this.previewObjects.Count<SEMObjectBase>() != 0));
            // Done at load because the front label is auto-sized and its final width is known only
            // once it is laid out.
            this.labelBackTitle.Left = this.labelFrontTitle.Right;
        }

        /// <summary>
        /// Expands the detail area and sizes whatever it currently shows. The first non-null of
        /// query info, query failed and no-results wins. Otherwise it shows the main grid when no
        /// keyword grid exists, and the keyword grid when one does. It then marks the section
        /// expanded and notifies OnShowDetail.
        /// </summary>
        public void ShowDetail()
        {
            if (this.krQueryInfo != null)
            {
                this.krQueryInfo.Focus();
                this.pnlDetail.Visible = true;
                this.krQueryInfo.Visible = true;
                this.krQueryInfo.Height = this.GetKRQueryInfoHeight();
                this.krQueryInfo.SetLocation(730, this.krQueryInfo.Height / 2);
            }
            else if (this.krQueryFailed != null)
            {
                this.krQueryFailed.Focus();
                this.pnlDetail.Visible = true;
                this.krQueryFailed.Visible = true;
                this.krQueryFailed.Height = this.GetKRQueryInfoHeight();
                this.krQueryFailed.SetLocation(730, this.krQueryFailed.Height / 2);
            }
            else if (this.krQueryNoResults != null)
            {
                this.krQueryNoResults.Focus();
                this.pnlDetail.Visible = true;
                this.krQueryNoResults.Visible = true;
                this.krQueryNoResults.Height = this.GetKRQueryInfoHeight();
                this.krQueryNoResults.SetLocation(730, this.krQueryNoResults.Height / 2);
            }
            else if (this.krdataGridView == null)
            {
                // Plain object preview: the grid is sized to its rows, up to the available space.
                this.dataGridView.Focus();
                this.pnlDetail.Visible = true;
                this.dataGridView.Visible = true;
                this.SetGridViewHeight();
            }
            else
            {
                // Keyword query results: the result grid is sized from the result count.
                this.krdataGridView.Focus();
                this.pnlDetail.Visible = true;
                this.krdataGridView.Visible = true;
                this.SetKRQueryResultGridViewHeight();
            }
            // The marker matches the expanded state. HideDetail sets it back to "[+]".
            this.lblCollapseOrExpand.Text = "[-]";
            this.IsShowDetail = true;
            if (this.OnShowDetail != null)
            {
                this.OnShowDetail(this);
            }
        }

        /// <summary>
        /// Sizes the main grid to fit its rows, capped by the space the host allows. For example,
        /// with 400 available, a 30-pixel title and a visible 49-pixel confirm panel, the cap is
        /// 321. Ten rows need 25 + 22 × 10 = 245, so the grid is 245. Twenty rows need 465, so it
        /// is capped at 321.
        /// </summary>
        private void SetGridViewHeight()
        {
            int maxHeight = 0;
            if (this.GetMaxControlHeight != null)
            {
                maxHeight = this.GetMaxControlHeight();
            }
            // The title and, when shown, the confirm panel share the same space, so their heights
            // come out of the budget first.
            maxHeight -= this.pnlTitle.Height + (this.panelConfirm.Visible ? this.panelConfirm.Height : 0);
            // A missing callback starts from zero, and the subtraction then goes negative, so any
            // non-positive budget falls back to 200.
            if (0 >= maxHeight)
            {
                maxHeight = MAX_DATAGRIDVIEW_HEIGHT;
            }
            // Uses the grid's own header and row heights, not the fields of this class.
            int gridHeight = this.dataGridView.ColumnHeadersHeight + (this.dataGridView.RowHeight * this.dataGridView.RowCount);
            // A grid with horizontal scrolling needs room for the scrollbar plus 2 pixels, so the
            // last row is not covered.
            if (this.CheckDataGridViewNeedExtendedWidth(this.previewDetailType))
            {
                gridHeight += this.dataGridView.HorizontalScrollBar.Height + 2;
            }
            this.dataGridView.Height = (gridHeight > maxHeight) ? maxHeight : gridHeight;
        }

        /// <summary>
        /// Same budget as SetGridViewHeight, for the keyword grid, from the fixed 25-pixel header
        /// and 22-pixel rows. When the rows exceed the budget the grid is made one pixel shorter
        /// than it. For example, with a budget of 321, 5 results give 135 and 20 results give 320.
        /// </summary>
        private void SetKRQueryResultGridViewHeight()
        {
            int maxHeight = 0;
            if (this.GetMaxControlHeight != null)
            {
                maxHeight = this.GetMaxControlHeight();
            }
            maxHeight -= this.pnlTitle.Height + (this.panelConfirm.Visible ? this.panelConfirm.Height : 0);
            if (0 >= maxHeight)
            {
                maxHeight = MAX_DATAGRIDVIEW_HEIGHT;
            }
            // Reads KRQueryResult.Length, so results must have been stored before this runs.
            int gridHeight = this.ColumnHeadersHeight + (this.RowHeight * this.KRQueryResult.Length);
            this.krdataGridView.Height = (gridHeight > maxHeight) ? (maxHeight - 1) : gridHeight;
        }

        /// <summary>
        /// Height for the query info, failed and no-results controls. Only the title is subtracted,
        /// because the confirm panel is not shown alongside them, and then 60 more. For example,
        /// 400 available gives 400 − 30 − 60 = 310, and no callback gives 200 − 60 = 140.
        /// </summary>
        private int GetKRQueryInfoHeight()
        {
            int maxControlHeight = 0;
            if (this.GetMaxControlHeight != null)
            {
                maxControlHeight = this.GetMaxControlHeight();
            }
            maxControlHeight -= this.pnlTitle.Height;
            if (0 >= maxControlHeight)
            {
                maxControlHeight = MAX_DATAGRIDVIEW_HEIGHT;
            }
            return (maxControlHeight - 60);
        }

        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Collapses the section and marks it collapsed. It then repaints the control two levels
        /// up, so the surrounding layout redraws without the old detail area.
        /// </summary>
        public void HideDetail()
        {
            this.pnlDetail.Visible = false;
            this.lblCollapseOrExpand.Text = "[+]";
            this.IsShowDetail = false;
            if ((this.Parent != null) && (this.Parent.Parent != null))
            {
                this.Parent.Parent.Refresh();
            }
        }

        /// <summary>
        /// While collapsed, draws a one-pixel grey line along the bottom edge of the title panel to
        /// separate it from the next section. When expanded, the detail area below takes that role.
        /// </summary>
        private void pnlTitle_Paint(object sender, PaintEventArgs e)
        {
            if (!this.IsShowDetail)
            {
                Graphics graphics = e.Graphics;
                Control control = sender as Control;
                using (Pen pen = new Pen(Color.FromArgb(0xbb, 0xbb, 0xbb)))
                {
                    // Drawn at Height − 1 because the last visible pixel row is one less than the
                    // height.
                    graphics.DrawLine(pen, 0, control.Height - 1, control.Width, control.Height - 1);
                }
            }
        }

        /// <summary>
        /// Clicking anywhere on the title bar, either title label or the marker toggles the
        /// section.
        /// </summary>
        private void pnlTitle_Click(object sender, EventArgs e)
        {
            this.ToggleDetailInfo();
        }

        private void labelTital_Click(object sender, EventArgs e)
        {
            this.ToggleDetailInfo();
        }

        private void lblCollapseOrExpand_Click(object sender, EventArgs e)
        {
            this.ToggleDetailInfo();
        }

        /// <summary>
        /// Expanded state. Only ShowDetail and HideDetail set it, and the title paint handler reads
        /// it to decide whether to draw the separator.
        /// </summary>
        public bool IsShowDetail { get; private set; }

        private void ToggleDetailInfo()
        {
            if (this.IsShowDetail)
            {
                this.HideDetail();
            }
            else
            {
                this.ShowDetail();
            }
        }

        private void labelTital_MouseHover(object sender, EventArgs e)
        {
            this.SetTitlePanelMouseHoverColor(true);
        }

        private void lblCollapseOrExpand_MouseHover(object sender, EventArgs e)
        {
            this.SetTitlePanelMouseHoverColor(true);
        }

        private void pnlTitle_MouseHover(object sender, EventArgs e)
        {
            this.SetTitlePanelMouseHoverColor(true);
        }

        private void pnlTitle_MouseLeave(object sender, EventArgs e)
        {
            this.SetTitlePanelMouseHoverColor(false);
        }

        /// <summary>
        /// Highlights the title bar while the pointer is over it. Only the panel itself resets the
        /// color on leave, so hovering a label and leaving from it keeps the highlight until the
        /// panel's own leave event fires.
        /// </summary>
        private void SetTitlePanelMouseHoverColor(bool isMouseHover)
        {
            if (isMouseHover)
            {
                this.pnlTitle.BackColor = Color.FromArgb(0xdf, 230, 0xec);
            }
            else
            {
                this.pnlTitle.BackColor = Color.FromArgb(0xf5, 0xf5, 0xf5);
            }
        }

        /// <summary>
        /// Redraws the whole grid on horizontal scroll so that cells filled on demand are repainted
        /// at their new positions.
        /// </summary>
        private void dataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                this.dataGridView.Invalidate();
            }
        }

        /// <summary>
        /// Standard designer disposal. Container-owned components are disposed first, then the base
        /// class releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The detail panel docks the confirm panel above the grid panel, and the
        /// control docks the title above the detail panel. The later-added control of each pair
        /// docks first, which is why the title shows at y 30 and the grid panel at y 49.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFrontTitle = new System.Windows.Forms.Label();
            this.radioOK = new System.Windows.Forms.RadioButton();
            this.radioCancel = new System.Windows.Forms.RadioButton();
            this.panelConfirm = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.labelBackTitle = new System.Windows.Forms.Label();
            this.lblCollapseOrExpand = new System.Windows.Forms.Label();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.pnlGridView = new System.Windows.Forms.Panel();
            this.dataGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.panelConfirm.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.pnlGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFrontTitle
            // 
            this.labelFrontTitle.AccessibleName = "labelTital";
            this.labelFrontTitle.AutoSize = true;
            this.labelFrontTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelFrontTitle.Location = new System.Drawing.Point(28, 7);
            this.labelFrontTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelFrontTitle.Name = "labelFrontTitle";
            this.labelFrontTitle.Size = new System.Drawing.Size(67, 14);
            this.labelFrontTitle.TabIndex = 0;
            this.labelFrontTitle.Text = "operation";
            this.labelFrontTitle.Click += new System.EventHandler(this.labelTital_Click);
            this.labelFrontTitle.MouseHover += new System.EventHandler(this.labelTital_MouseHover);
            // 
            // radioOK
            // 
            this.radioOK.AccessibleName = "radioOK";
            this.radioOK.Checked = true;
            this.radioOK.Location = new System.Drawing.Point(5, 3);
            this.radioOK.Name = "radioOK";
            this.radioOK.Size = new System.Drawing.Size(611, 19);
            this.radioOK.TabIndex = 1;
            this.radioOK.TabStop = true;
            this.radioOK.Text = "radioButton1";
            this.radioOK.UseVisualStyleBackColor = true;
            this.radioOK.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioCancel
            // 
            this.radioCancel.AccessibleName = "radioCancel";
            this.radioCancel.Location = new System.Drawing.Point(5, 26);
            this.radioCancel.Name = "radioCancel";
            this.radioCancel.Size = new System.Drawing.Size(611, 19);
            this.radioCancel.TabIndex = 1;
            this.radioCancel.Text = "radioButton1";
            this.radioCancel.UseVisualStyleBackColor = true;
            // 
            // panelConfirm
            // 
            this.panelConfirm.AccessibleName = "panelConfirm";
            this.panelConfirm.AutoSize = true;
            this.panelConfirm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelConfirm.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelConfirm.Controls.Add(this.radioOK);
            this.panelConfirm.Controls.Add(this.radioCancel);
            this.panelConfirm.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConfirm.Location = new System.Drawing.Point(0, 0);
            this.panelConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.panelConfirm.MaximumSize = new System.Drawing.Size(730, 49);
            this.panelConfirm.MinimumSize = new System.Drawing.Size(726, 49);
            this.panelConfirm.Name = "panelConfirm";
            this.panelConfirm.Size = new System.Drawing.Size(726, 49);
            this.panelConfirm.TabIndex = 3;
            this.panelConfirm.Visible = false;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTitle.Controls.Add(this.labelBackTitle);
            this.pnlTitle.Controls.Add(this.lblCollapseOrExpand);
            this.pnlTitle.Controls.Add(this.labelFrontTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTitle.MinimumSize = new System.Drawing.Size(726, 30);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(726, 30);
            this.pnlTitle.TabIndex = 2;
            this.pnlTitle.MouseLeave += new System.EventHandler(this.pnlTitle_MouseLeave);
            this.pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTitle_Paint);
            this.pnlTitle.Click += new System.EventHandler(this.pnlTitle_Click);
            this.pnlTitle.MouseHover += new System.EventHandler(this.pnlTitle_MouseHover);
            // 
            // labelBackTitle
            // 
            this.labelBackTitle.AccessibleName = "labelTital";
            this.labelBackTitle.AutoSize = true;
            this.labelBackTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackTitle.Location = new System.Drawing.Point(109, 7);
            this.labelBackTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelBackTitle.Name = "labelBackTitle";
            this.labelBackTitle.Size = new System.Drawing.Size(59, 14);
            this.labelBackTitle.TabIndex = 1;
            this.labelBackTitle.Text = "operation";
            this.labelBackTitle.Click += new System.EventHandler(this.labelTital_Click);
            this.labelBackTitle.MouseHover += new System.EventHandler(this.labelTital_MouseHover);
            // 
            // lblCollapseOrExpand
            // 
            this.lblCollapseOrExpand.AutoSize = true;
            this.lblCollapseOrExpand.Location = new System.Drawing.Point(4, 7);
            this.lblCollapseOrExpand.Margin = new System.Windows.Forms.Padding(0);
            this.lblCollapseOrExpand.Name = "lblCollapseOrExpand";
            this.lblCollapseOrExpand.Size = new System.Drawing.Size(25, 14);
            this.lblCollapseOrExpand.TabIndex = 0;
            this.lblCollapseOrExpand.Text = "[+]";
            this.lblCollapseOrExpand.Click += new System.EventHandler(this.lblCollapseOrExpand_Click);
            this.lblCollapseOrExpand.MouseHover += new System.EventHandler(this.lblCollapseOrExpand_MouseHover);
            // 
            // pnlDetail
            // 
            this.pnlDetail.AutoSize = true;
            this.pnlDetail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDetail.Controls.Add(this.pnlGridView);
            this.pnlDetail.Controls.Add(this.panelConfirm);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.Location = new System.Drawing.Point(0, 30);
            this.pnlDetail.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDetail.MinimumSize = new System.Drawing.Size(726, 96);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(726, 96);
            this.pnlDetail.TabIndex = 4;
            // 
            // pnlGridView
            // 
            this.pnlGridView.AutoSize = true;
            this.pnlGridView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGridView.Controls.Add(this.dataGridView);
            this.pnlGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGridView.Location = new System.Drawing.Point(0, 49);
            this.pnlGridView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGridView.MinimumSize = new System.Drawing.Size(726, 47);
            this.pnlGridView.Name = "pnlGridView";
            this.pnlGridView.Size = new System.Drawing.Size(726, 47);
            this.pnlGridView.TabIndex = 4;
            // 
            // dataGridView
            // 
            this.dataGridView.AccessibleName = "dataGridView";
            this.dataGridView.AllowSelect = false;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView.FirstSelectRowIndex = -1;
            this.dataGridView.GroupRowFont = new System.Drawing.Font("Tahoma", 9F);
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridView.MinimumSize = new System.Drawing.Size(724, 47);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.PreviousSelectedRow = null;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeight = 22;
            this.dataGridView.Size = new System.Drawing.Size(726, 47);
            this.dataGridView.StyleName = "gridView";
            this.dataGridView.TabIndex = 2;
            this.dataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView_Scroll);
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            // 
            // ImportPreview
            // 
            this.AccessibleName = "ImportPreview";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlTitle);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(726, 30);
            this.Name = "ImportPreview";
            this.Size = new System.Drawing.Size(726, 126);
            this.Load += new System.EventHandler(this.ImportPreview_Load);
            this.panelConfirm.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            this.pnlGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Signature of NeedImportCheck. The sender is the raising ImportPreview, and PreviewEvent
        /// carries its preview type and whether it should be imported.
        /// </summary>
        public delegate void PreviewTypeHandle(object sender, PreviewEvent e);
    }
}
