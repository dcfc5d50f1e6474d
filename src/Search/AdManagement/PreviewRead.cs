/*
 * Shows an import preview as a stack of collapsible sections, one per kind of change: new,
 * deleted, updated, unrecognized or ignored rows, plus optional keyword-query results. It can also
 * show a top grid listing new campaigns and ad groups. Setting ImportManager and then
 * PreviewObject drives everything. PreviewObject splits the new parents, fills the top panel, and
 * then builds the sections. Checkbox events from the sections write the user's choices back into
 * the shared ReadObject. Only one section is expanded at a time, and it is re-expanded whenever
 * the layout shifts.
 */
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Data;

using ImportPreview = GarveRel.Search.AdManagement.Controls.ImportPreview;
using MaxControlHeightHandler = GarveRel.Search.AdManagement.Controls.MaxControlHeightHandler;

using GarveRel.Search.AdManagement.Controls;
using System;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.Search.AdManagement
{
    public partial class PreviewRead : UserControl
    {
        #region {Property}

        /// <summary>
        /// Raised when the prescan section raises its own ResetControlStatus; it is forwarded
        /// through OnResetControlStatus.
        /// </summary>
        public event Action ResetControlStatus;

        /// <summary>
        /// Re-entry guard so that ShowDetail, which can move panelBrowsing, does not retrigger
        /// panelBrowsing_LocationChanged or the initial expansion while one is in progress.
        /// </summary>
        private bool ignoreEvent;
        /// <summary>
        /// The section whose detail is expanded; it is re-expanded after layout changes and is the
        /// target of SetRadioDisable.
        /// </summary>
        private ImportPreview currentCollapsedPreview;
        private ImportPreview newPreview;
        private ImportPreview deletePreview;
        private ImportPreview ignorePreview;
        private ImportPreview unrecognizePreview;
        private ImportPreview updatePreview;
        private ImportPreview KRQueryPreview;
        /// <summary>
        /// Set through SetKRQueryFlag before PreviewObject is assigned; AnalyzeImportObject reads
        /// these to decide whether and how to build the keyword-query section.
        /// </summary>
        private bool hasKRQuery;
        private bool hasFinish;
        private KRQueryResultType krQueryResultType;
        private ReadObject previewObject;
        private ReadExcelManagerBase importManager;

        /// <summary>
        /// Initial column names only; GetNewParentsTable overwrites both fields with the localized
        /// object-type text.
        /// </summary>
        private string CampaignName = "Campaign";
        private string AdgroupName = "AdGroup";

        private object instanceLock = new object();
        /// <summary>
        /// Passed to the new, delete and update sections; the ignore section is always built with
        /// false.
        /// </summary>
        private bool isNeedShowConfirm = true;

        #region Prescan

        private ImportPreview preScanDataPreview;

        #endregion

        #endregion

        public PreviewRead()
        {
            InitializeComponent();
            this.AutoScroll = true;
            this.VerticalScroll.Enabled = true;
            // When panelTop is shown or hidden, panelBrowsing (Dock Fill) moves, and the expanded
            // section must be resized to match.
            this.panelBrowsing.LocationChanged += new EventHandler(panelBrowsing_LocationChanged);
        }

        /// <summary>
        /// fix hidden contents
        /// </summary>
        void panelBrowsing_LocationChanged(object sender, EventArgs e)
        {
            // Checked again inside the lock so that a second caller that was waiting does not
            // repeat the work.
            if (!this.ignoreEvent)
            {
                lock (instanceLock)
                {
                    if (!this.ignoreEvent)
                    {
                        this.ignoreEvent = true;
                        // Only a section that is already showing its detail is refreshed; a
                        // collapsed one stays collapsed.
                        if (this.currentCollapsedPreview != null && this.currentCollapsedPreview.IsShowDetail)
                        {
                            this.currentCollapsedPreview.ShowDetail();
                        }

                        this.ignoreEvent = false;
                    }
                }
            }
        }

        /// <summary>
        /// Must be assigned before PreviewObject, because SplitNewParent, ShowImportNew and
        /// AnalyzeImportObject all dereference it. A null assignment is ignored and keeps the
        /// previous manager.
        /// </summary>
        public ReadExcelManagerBase ImportManager
        {
            get { return this.importManager; }
            set
            {
                if (value == null)
                {
                    return;
                }

                this.importManager = value;
            }
        }

        /// <summary>
        /// The setter is the entry point and its order matters. SplitNewParent fills the manager's
        /// new-parent lists, ShowImportNew reads those lists, and AnalyzeImportObject then rebuilds
        /// the sections. A null value is ignored.
        /// </summary>
        public ReadObject PreviewObject
        {
            get { return this.previewObject; }
            set
            {
                if (value == null)
                {
                    return;
                }

                this.previewObject = value;
                List<SEMObjectBase> parents = new List<SEMObjectBase>(this.previewObject.NewObjects.Keys);
                this.SplitNewParent(parents);

                this.ShowImportNew();

                this.AnalyzeImportObject(this.previewObject);
            }
        }

        /// <summary>
        /// Treats an ID of 0 or -1 as an object not yet in the account. Example: an ad group with
        /// ID 0 under a campaign with ID -1 adds the ad group to NewAdGroups and its parent
        /// campaign to NewCampaigns. Campaigns are de-duplicated; ad groups are not.
        /// </summary>
        public void SplitNewParent(List<SEMObjectBase> parents)
        {
            List<SEMObjectBase> newCampaigns = new List<SEMObjectBase>();
            List<SEMObjectBase> newAdgroups = new List<SEMObjectBase>();

            foreach (SEMObjectBase obj in parents)
            {
                if (obj is SEMAdGroupBase)
                {
                    if (obj.ID == 0 || obj.ID == -1)
                    {
                        newAdgroups.Add(obj);
                    }

                    // A new ad group may sit under a campaign that also does not exist yet, so
                    // that parent is listed as a new campaign even if it is not itself a key.
                    if (obj.ParentID == 0 || obj.ParentID == -1)
                    {
                        if (!newCampaigns.Contains(obj.Parent))
                        {
                            newCampaigns.Add(obj.Parent);
                        }
                    }
                }

                if (obj is SEMCampaignBase)
                {
                    if (obj.ID == 0 || obj.ID == -1)
                    {
                        if (!newCampaigns.Contains(obj))
                        {
                            newCampaigns.Add(obj);
                        }
                    }
                }
            }

            // Replaces, rather than appends to, the manager's lists, so each call reflects only
            // the given parents.
            importManager.NewCampaigns = newCampaigns;
            importManager.NewAdGroups = newAdgroups;
        }

        /// <summary>
        /// Builds one row per new campaign with only the campaign cell filled. Unless the
        /// template's object type is AdGroup, it adds an ad-group column and one row per new ad
        /// group, whose campaign cell holds the parent's name.
        /// </summary>
        private DataTable GetNewParentsTable()
        {
            DataTable dt = new DataTable("Parents");
            DataColumn campaignColumn = new DataColumn(CampaignName);
            campaignColumn.ColumnName = campaignColumn.Caption = CampaignName = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Campaign);
            dt.Columns.Add(campaignColumn);

            foreach (SEMObjectBase campaign in this.importManager.NewCampaigns)
            {
                DataRow dr = dt.NewRow();
                dr[campaignColumn] = campaign.Name;
                dt.Rows.Add(dr);
            }

            if (this.importManager.TemplateParameter.ObjectType != SEMObjectType.AdGroup)
            {
                DataColumn adgroupColumn = new DataColumn(AdgroupName);
                adgroupColumn.ColumnName = adgroupColumn.Caption = AdgroupName = SEMObjectUtils.GetObjectTypeText(SEMObjectType.AdGroup);
                dt.Columns.Add(adgroupColumn);
                foreach (SEMObjectBase adGroup in this.importManager.NewAdGroups)
                {
                    DataRow dr = dt.NewRow();
                    dr[campaignColumn] = adGroup.Parent.Name;
                    dr[adgroupColumn] = adGroup.Name;
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        private string GetNewParentTitle(SearchEngineType engineType)
        {
            return SR.Import_NewParent_Phoenix_Title;
        }

        /// <summary>
        /// Shows panelTop only when there is at least one new campaign or ad group. The label is
        /// the title followed by whichever count phrases are non-zero; Phoenix uses its own format
        /// strings. The grid is bound to GetNewParentsTable.
        /// </summary>
        private void ShowImportNew()
        {
            int campaignCount = this.importManager.NewCampaigns.Count;
            int adgroupCount = this.importManager.NewAdGroups.Count;

            StringBuilder sb = new StringBuilder();
            if (campaignCount != 0 || adgroupCount != 0)
            {
                this.panelTop.Visible = true;

                sb.Append(GetNewParentTitle(this.importManager.TemplateParameter.DestParent.SearchEngineID));
                if (campaignCount != 0)
                {
                    switch (this.importManager.TemplateParameter.DestParent.SearchEngineID)
                    {
                        case SearchEngineType.Phoenix:
                            sb.Append(string.Format(SR.Import_NewCampaigns_Phoenix_Title, campaignCount));
                            break;
                        default:
                            sb.Append(string.Format(SR.Import_NewCampaigns_Title, campaignCount));
                            break;
                    }
                }

                if (adgroupCount != 0)
                {
                    switch (this.importManager.TemplateParameter.DestParent.SearchEngineID)
                    {
                        case SearchEngineType.Phoenix:
                            sb.Append(string.Format(SR.Import_NewAdgroups_Phoenix_Title, adgroupCount));
                            break;
                        default:
                            sb.Append(string.Format(SR.Import_NewAdgroups_Title, adgroupCount));
                            break;
                    }
                }

                this.newParentLabel.Text = sb.ToString();

                this.sageGridViewParent.RowsDefaultCellStyle.ForeColor = Color.Black;
                this.sageGridViewParent.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                this.sageGridViewParent.DataSource = GetNewParentsTable();
            }
            else
            {
                this.panelTop.Visible = false;
            }

            // Showing or hiding panelTop changes the space left for the sections, so the expanded
            // one is redrawn.
            if (this.currentCollapsedPreview != null && this.currentCollapsedPreview.IsShowDetail)
            {
                this.currentCollapsedPreview.ShowDetail();
            }
        }

        /// <summary>
        /// Flattens every parent's list of new objects into one list and records the total as
        /// FinalNewCount; for example, two parents with 3 and 4 children give 7.
        /// </summary>
        public List<SEMObjectBase> GetNewObjects(ReadObject importObject)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>();
            foreach (SEMObjectBase parent in importObject.NewObjects.Keys)
            {
                objectList.AddRange(importObject.NewObjects[parent]);
            }

            importObject.FinalNewCount = objectList.Count;
            return objectList;
        }

        /// <summary>
        /// Copies DeleteObjects into a new list and records its size as FinalDeleteCount.
        /// </summary>
        public List<SEMObjectBase> GetDeleteObjects(ReadObject importObject)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>(importObject.DeleteObjects);

            importObject.FinalDeleteCount = objectList.Count;
            return objectList;
        }

        /// <summary>
        /// The freshly created list is replaced by ChangedObjects itself, so the returned list is
        /// that same instance and FinalUpdateCount is its size.
        /// </summary>
        public List<UpdateObject> GetUpdateObjects(ReadObject importObject)
        {
            List<UpdateObject> objectList = new List<UpdateObject>();
            objectList = importObject.ChangedObjects;

            importObject.FinalUpdateCount = objectList.Count;
            return objectList;
        }

        /// <summary>
        /// Only objects duplicated in the account count as ignored; their number is stored as
        /// FinalIgnoreCount.
        /// </summary>
        private List<SEMObjectBase> GetIgnoreObjects(ReadObject importObject)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>();
            objectList.AddRange(importObject.DuplicateInAccount);

            importObject.FinalIgnoreCount = objectList.Count;
            return objectList;
        }

        public void SetKRQueryFlag(bool hasKRQuery, bool hasFinish, KRQueryResultType krQueryResultType)
        {
            this.hasKRQuery = hasKRQuery;
            this.hasFinish = hasFinish;
            this.krQueryResultType = krQueryResultType;
        }

        /// <summary>
        /// Can be called from a worker thread, in which case it re-posts itself to the UI thread
        /// through Invoke. It does nothing until AnalyzeImportObject has built KRQueryPreview.
        /// </summary>
        public void UpdateKRQueryPreview(KRQueryResultType krQueryResultType)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<KRQueryResultType>(this.UpdateKRQueryPreview), new object[] { krQueryResultType });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                if (KRQueryPreview == null) return;
                var krresults = GetKRQueryResultObjects(previewObject);
                // Success with at least one result shows the results. Success with a null or empty
                // array, or NoResult, shows the no-results state. Every other result type shows
                // the failed state.
                if (krQueryResultType == KRQueryResultType.Successed && krresults != null && krresults.Length > 0)
                {
                    KRQueryPreview.UpdateUIWithQuerySuccessed(krresults);
                }
                else if (krQueryResultType == KRQueryResultType.Successed || KRQueryResultType.NoResult == krQueryResultType)
                {
                    KRQueryPreview.UpdateUIWithQueryNoResults();
                }
                else
                {
                    KRQueryPreview.UpdateUIWithQueryFailed();
                }
            }
        }

        private KRUserResult[] GetKRQueryResultObjects(ReadObject importObject)
        {
            return importObject.KRQueryResult;
        }

        /// <summary>
        /// Row checkbox handler: keeps CheckedKRResults in step with the keyword's checked state.
        /// </summary>
        private void AddOrSubCheckedKRResults(string keyword, bool addOrSub)
        {
            if (addOrSub)
                this.previewObject.CheckedKRResults.Add(keyword);
            else
                this.previewObject.CheckedKRResults.Remove(keyword);
        }

        /// <summary>
        /// Header checkbox handler: clears the list first, so checking all yields exactly one entry
        /// per query result and unchecking leaves it empty.
        /// </summary>
        private void AddAllOrRemoveKRResults(bool addOrRemove)
        {
            this.previewObject.CheckedKRResults.Clear();
            if (addOrRemove)
            {
                foreach (var kr in this.previewObject.KRQueryResult)
                {
                    this.previewObject.CheckedKRResults.Add(kr.Word);
                }
            }
        }

        /// <summary>
        /// Rebuilds panelBrowsing from scratch. A section is added only when it has content, in the
        /// order new, delete, update, then unrecognized or ignore, then keyword results. The
        /// Get*Objects calls also set the Final*Count values on importObject as a side effect.
        /// </summary>
        private void AnalyzeImportObject(ReadObject importObject)
        {
            this.panelBrowsing.Controls.Clear();
            List<ImportPreview> controls = new List<ImportPreview>();

            #region New
            List<SEMObjectBase> newObjectList = this.GetNewObjects(importObject);
            if (newObjectList.Count > 0)
            {
                this.newPreview = new ImportPreview(newObjectList, this.importManager.TemplateParameter.DetailType,
                                                    ImportPreviewType.New, this.importManager.TemplateParameter.Expara.Negative,
                                                    this.importManager.NeedColumns, isNeedShowConfirm);

                this.newPreview.NeedImportCheck += new ImportPreview.PreviewTypeHandle(this.newPreview_NeedImportCheck);
                this.newPreview.Dock = DockStyle.Top;
                controls.Add(this.newPreview);
            }
            #endregion

            #region Delete
            List<SEMObjectBase> deleteObjectList = this.GetDeleteObjects(importObject);
            if (deleteObjectList.Count > 0)
            {
                this.deletePreview = new ImportPreview(deleteObjectList, this.importManager.TemplateParameter.DetailType,
                                                       ImportPreviewType.Deleted, this.importManager.TemplateParameter.Expara.Negative,
                                                       this.importManager.NeedColumns,isNeedShowConfirm);

                this.deletePreview.NeedImportCheck += new ImportPreview.PreviewTypeHandle(this.deletePreview_NeedImportCheck);
                this.deletePreview.Dock = DockStyle.Top;
                controls.Add(this.deletePreview);
            }
            #endregion

            #region Update
            List<UpdateObject> updateObjectList = this.GetUpdateObjects(importObject);
            if (updateObjectList.Count > 0)
            {
                this.updatePreview = new ImportPreview(updateObjectList, this.importManager.TemplateParameter.DetailType,
                                                       ImportPreviewType.Updated, this.importManager.TemplateParameter.Expara.Negative,
                                                       this.importManager.NeedColumns,isNeedShowConfirm);

                this.updatePreview.NeedImportCheck += new ImportPreview.PreviewTypeHandle(this.updatePreview_NeedImportCheck);
                this.updatePreview.Dock = DockStyle.Top;
                controls.Add(this.updatePreview);
            }
            #endregion

            // When rows were not recognized, that section replaces the ignore section, and
            // GetIgnoreObjects is not called, so FinalIgnoreCount is not set on this path.
            if (importObject.UnRecognizedTable != null && importObject.UnRecognizedTable.Columns.Count > 0
                && importObject.UnRecognizedTable.Rows.Count > 0)
            {
                //the lefted rows
                this.unrecognizePreview = new ImportPreview(importObject.UnRecognizedTable, this.importManager.TemplateParameter.DetailType,
                                                            this.importManager.TemplateParameter.ValidDataCount, ImportPreviewType.Unrecoganized);
                this.unrecognizePreview.Dock = DockStyle.Top;
                controls.Add(this.unrecognizePreview);
            }
            else
            {
                #region Ignore
                List<SEMObjectBase> ignoreObjectList = this.GetIgnoreObjects(importObject);
                if (ignoreObjectList.Count > 0)
                {
                    this.ignorePreview = new ImportPreview(ignoreObjectList, this.importManager.TemplateParameter.DetailType,
                                                           ImportPreviewType.Ignored, this.importManager.TemplateParameter.Expara.Negative,
                                                           this.importManager.IgnoreViewColumns, false);

                    this.ignorePreview.Dock = DockStyle.Top;
                    controls.Add(this.ignorePreview);
                }
                #endregion
            }

            #region KR
            // Before the query finishes, the section is built without results and is filled later
            // by UpdateKRQueryPreview.
            if (this.hasKRQuery)
            {
                var krresults = GetKRQueryResultObjects(importObject);
                if (this.hasFinish)
                {
                    KRQueryPreview = new ImportPreview(krresults, this.importManager.TemplateParameter.DetailType, ImportPreviewType.KRQueryResult, this.krQueryResultType);
                }
                else
                {
                    KRQueryPreview = new ImportPreview(this.importManager.TemplateParameter.DetailType, ImportPreviewType.KRQueryResult);
                }
                KRQueryPreview.NeedImportCheck += new ImportPreview.PreviewTypeHandle(KRQueryPreview_NeedImportCheck);
                KRQueryPreview.OnRowCheckChanged += this.AddOrSubCheckedKRResults;
                KRQueryPreview.OnColumnHeaderCheckChanged += this.AddAllOrRemoveKRResults;
                KRQueryPreview.Dock = DockStyle.Top;
                controls.Add(this.KRQueryPreview);
            }
            #endregion

            // Controls docked Top stack with the last-added one topmost, so adding in reverse puts
            // controls[0] at the top and keeps list order from top to bottom.
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                this.panelBrowsing.Controls.Add(controls[i]);

                ImportPreview section = controls[i];
                // Height available to an expanded section. 447 and 123 are the control and
                // panelTop heights from the designer, minus 3, minus 30 for each other section's
                // collapsed header. Example: panelTop visible with 3 sections gives 447 - 123 - 3
                // - 2 * 30 = 261.
                section.GetMaxControlHeight += () =>
                {
                    int max = this.panelTop.Visible ? (447 - 123) : (447);
                    max = max - 3;
                    return max - (controls.Count - 1) * 30;
                };

                // Accordion behaviour: expanding one section records it as current and collapses
                // all the others.
                section.OnShowDetail += (control) =>
                {
                    this.currentCollapsedPreview = control;

                    foreach (ImportPreview preview in controls)
                    {
                        if (!preview.Equals(control))
                        {
                            preview.HideDetail();
                        }
                    }
                };
            }

            // Initially expands the keyword-query section when there is one, otherwise the topmost
            // section, under the same guard as the LocationChanged handler.
            if (0 < controls.Count)
            {
                if (!this.ignoreEvent)
                {
                    lock (instanceLock)
                    {
                        if (!this.ignoreEvent)
                        {
                            this.ignoreEvent = true;

                            if (this.hasKRQuery)
                            {
                                this.currentCollapsedPreview = this.KRQueryPreview;
                                this.KRQueryPreview.ShowDetail();
                            }
                            else
                            {
                                this.currentCollapsedPreview = controls[0];
                                controls[0].ShowDetail();
                            }

                            this.ignoreEvent = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Affects only the currently expanded section; nothing happens before any section has been
        /// expanded.
        /// </summary>
        public void SetRadioDisable()
        {
            if (this.currentCollapsedPreview != null)
                this.currentCollapsedPreview.SetRadioDisable();
        }

        /// <summary>
        /// Replaces all sections with a single prescan section; null data leaves the panel empty.
        /// Layout is suspended so that the clear and the add apply as one pass.
        /// </summary>
        public void PrescanDataView(DataTable data)
        {
            this.SuspendLayout();
            this.panelBrowsing.Controls.Clear();
            if (data != null)
            {
                this.preScanDataPreview = new ImportPreview(data, this.importManager.TemplateParameter.DetailType,
                                                                        this.importManager.TemplateParameter.ValidDataCount, ImportPreviewType.PreScanData);

                this.preScanDataPreview.ResetControlStatus += this.OnResetControlStatus;
                this.panelBrowsing.Controls.Add(this.preScanDataPreview);
            }
            this.ResumeLayout(false);
        }

        private void OnResetControlStatus()
        {
            if (this.ResetControlStatus != null)
            {
                this.ResetControlStatus();
            }
        }

        #region UpdatePreview_NeedImportCheck

        /// <summary>
        /// event on Update field changed
        /// </summary>
        private void updatePreview_NeedImportCheck(object sender, PreviewEvent e)
        {
            // Records whether the user chose to apply updates.
            this.previewObject.Update = e.Enable;
        }

        #endregion

        #region NewPreview_NeedImportCheck

        /// <summary>
        /// event on New field changed
        /// </summary>
        private void newPreview_NeedImportCheck(object sender, PreviewEvent e)
        {
            // Unchecking New hides the new-parents panel, since those parents would not be
            // created; checking it again rebuilds the panel.
            this.previewObject.New = e.Enable;
            this.panelTop.Visible = e.Enable;
            if (this.panelTop.Visible)
            {
                ShowImportNew();
            }
        }

        #endregion

        #region DeletePreview_NeedImportCheck

        /// <summary>
        /// event on the Delete field changed
        /// </summary>
        private void deletePreview_NeedImportCheck(object sender, PreviewEvent e)
        {
            // Records whether the user chose to apply deletions.
            this.previewObject.Delete = e.Enable;
        }

        #endregion

        private void KRQueryPreview_NeedImportCheck(object sender, PreviewEvent e)
        {
            // Records whether the query results section is checked for import.
            this.previewObject.KRResults = e.Enable;
        }

        /// <summary>
        /// Keeps the ignore section's title up to the first "(" and appends the given text. For
        /// example, "Ignored (5)" with "(3)" becomes "Ignored (3)". A title without "(" or a
        /// missing ignore section is left unchanged.
        /// </summary>
        public void ResetIgnoreViewTitle(string title)
        {
            if (this.ignorePreview != null)
            {
                int index = this.ignorePreview.frontTitle.IndexOf("(", StringComparison.CurrentCultureIgnoreCase);
                if (index >= 0)
                {
                    this.ignorePreview.frontTitle = this.ignorePreview.frontTitle.Remove(index) + title;
                }
            }
        }
    }
}

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// Event data raised by a preview section's checkbox: which section it came from and whether
    /// that kind of change should be imported.
    /// </summary>
    public class PreviewEvent : EventArgs
    {
        public ImportPreviewType PreviewType { get; private set; }

        public bool Enable { get; private set; }

        public PreviewEvent(ImportPreviewType type, bool enable)
        {
            this.PreviewType = type;
            this.Enable = enable;
        }
    }
}
