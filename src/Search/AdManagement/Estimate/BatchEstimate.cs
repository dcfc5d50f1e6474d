/*
 * A Windows Forms dialog for estimating a batch of selected keywords and merging the edits back.
 * The constructor fills the shared EstimateKeywordManagement singleton from the selection, capped
 * at EstimateConstants.MaximumEditNumber. It then builds the grid and the editor and estimates
 * once the form is first shown. Edits from the grid or the editor go into the singleton through
 * UpdateObjects, and the singleton's UpdateSEMObject event forwards single-property updates to
 * SEMObjectManagementManager. Merge sends only the fields that differ from the original keywords,
 * removes the merged keywords from the singleton, and closes the form. Closing with unmerged
 * changes asks for confirmation.
 */
namespace GarveRel.Search.AdManagement.Estimate
{
    using GarveRel.PhoenixManagementObjects;
    using GarveRel.PhoenixManagementObjects.Design.Estimate;
    using GarveRel.Search.AdManagement.Properties;
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using GarveRel.Shared;
    using static GarveRel.Shared.TaskRunner;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using GarveRel.PhoenixManagementObjects.Estimate;
    using GarveRel.PhoenixManagementObjects.Design;
    using com.phoenix.v2;

    /// <summary>
    /// The form keeps no keyword data of its own; the keyword list lives in the singleton, and
    /// selectedObject only tracks what the editor currently shows.
    /// </summary>
    public class BatchEstimate : GarveRel.Search.Presentation.Controls.SageForm
    {
        /// <summary>
        /// Height in pixels of the white label that separates the shrink button from the editor.
        /// </summary>
        private const int StandardPadding = 8;
        private GarveRel.Search.Presentation.Controls.SageButton btShrink;
        private System.Windows.Forms.Label labEditorPadding;
        private Image imageArrowUp;
        private Image imageArrowDown;
        /// <summary>
        /// Starts true and is flipped by btShrink_Click; it decides whether the editor and its
        /// padding label are visible and which arrow image the shrink button shows.
        /// </summary>
        private bool showEditor;
        /// <summary>
        /// Holds the selection passed to the constructor until the grid reports a new selection,
        /// which then replaces it.
        /// </summary>
        private SelectedObject selectedObject;
        private QuickEditorSourceObject sourceObject;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.Panel panelBottom;
        private GarveRel.Search.Presentation.Controls.SageButton btnClose;
        private GarveRel.Search.Presentation.Controls.SageButton btnMerge;
        private GarveRel.Search.Presentation.Controls.SageButton btnEstimateKeyword;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labHelperMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Raised after a successful merge; OnEstimateKeywordChanged also resets the grid selection
        /// only when this event has subscribers.
        /// </summary>
        public event Action EstimateKeywordChanged;

        public BatchEstimate(SelectedObject selectedObj, QuickEditorSourceObject sourceObj)
        {
            this.showEditor = true;
            this.selectedObject = selectedObj;
            this.sourceObject = sourceObj;
            // The singleton outlives the form, so this subscription is removed again in Dispose.
            EstimateKeywordManagement.Instance.UpdateSEMObject += new Action<GarveRel.SEMObjects.SEMObjectBase, string, object>(this.Instance_UpdateSEMObject);
            // The singleton is shared, so Clear discards whatever an earlier dialog left in it
            // before this selection is loaded.
            EstimateKeywordManagement.Instance.Clear();
            foreach (SEMObjectBase semObject in this.selectedObject.SEMObjects)
            {
                EstimateKeywordManagement.Instance.AddEstimateKeyword(semObject);
                // The view count is checked after each add, so with a limit of N the loop stops
                // once the view holds N or more entries and the remaining selected objects are
                // never loaded.
                if (EstimateKeywordManagement.Instance.EstimateKeywordsView.Count<SEMObjectBase>() >= EstimateConstants.MaximumEditNumber)
                {
                    break;
                }
            }
            // The order matters: InitializeComponent creates btnMerge, which InitControl disables.
            // InitControl creates the grid, the editor, the padding label and the shrink button
            // that InitLayOut docks. InitData and InitEvent then use the grid and the editor.
            this.InitializeComponent();
            this.InitControl();
            this.InitLayOut();
            this.InitData();
            this.InitEvent();
            base.Text = GarveRel.Search.AdManagement.SR.EstimateSelectedKeyword;
        }

        /// <summary>
        /// Forwards a single-property update raised by the singleton to the management manager.
        /// </summary>
        private void Instance_UpdateSEMObject(SEMObjectBase semObject, string propertyName, object propertyValue)
        {
            SEMObjectManagementManager.Manager.UpdateObject(semObject, propertyName, propertyValue);
        }

        private void InitData()
        {
            // Fills the grid from the source object, then lets RefreshGridView set the button
            // states from the loaded data.
            this.PageGridView.ShowSEMObjectsByNewGridView(this.sourceObject);
            this.RefreshGridView();
        }

        private void InitEvent()
        {
            this.PageGridView.ChangedEstimateKeyword += new Action<IEnumerable<SEMObjectBase>, string, object>(this.PageGridView_ChangedEstimateKeyword);
            this.PageGridView.SelectObjectsChanged += new Action<GarveRel.SEMObjects.Design.SelectedObject>(this.PageGridView_SelectObjectsChanged);
            this.PageEditor.ChangedEstimateKeyword += new Action<IEnumerable<SEMObjectBase>, string, object>(this.PageEditor_ChangedEstimateKeyword);
            this.PageEditor.SEMObjectPropertyChanged += new Action(this.PageEditor_SEMObjectPropertyChanged);
            base.Shown += new EventHandler(this.BatchEstimate_Shown);
        }

        /// <summary>
        /// Runs an estimate right away through the same handler as the estimate button, so the user
        /// sees estimated values without clicking, then selects the first grid row.
        /// </summary>
        private void BatchEstimate_Shown(object sender, EventArgs e)
        {
            this.PageEditor.RefreshControl(this.selectedObject);
            this.btnEstimateKeyword_Click(sender, e);
            this.PageGridView.SelecFirstRow();
        }

        /// <summary>
        /// Editor edits only update the singleton; the grid is refreshed separately when the editor
        /// raises SEMObjectPropertyChanged.
        /// </summary>
        private void PageEditor_ChangedEstimateKeyword(IEnumerable<SEMObjectBase> objs, string propertyName, object propertyValue)
        {
            EstimateKeywordManagement.Instance.UpdateObjects(objs, propertyName, propertyValue);
        }

        /// <summary>
        /// Grid edits update the singleton and refresh the grid in one step, because nothing else
        /// triggers a refresh for them.
        /// </summary>
        private void PageGridView_ChangedEstimateKeyword(IEnumerable<SEMObjectBase> objs, string propertyName, object propertyValue)
        {
            EstimateKeywordManagement.Instance.UpdateObjects(objs, propertyName, propertyValue);
            this.RefreshGridView();
        }

        /// <summary>
        /// Replaces the tracked selection so the editor always shows the rows currently selected in
        /// the grid.
        /// </summary>
        private void PageGridView_SelectObjectsChanged(GarveRel.SEMObjects.Design.SelectedObject obj)
        {
            this.selectedObject = obj;
            this.PageEditor.RefreshControl(this.selectedObject);
        }

        private void PageEditor_SEMObjectPropertyChanged()
        {
            this.RefreshGridView();
        }

        /// <summary>
        /// Can be called from any thread: the update is marshalled to the UI thread through Invoke
        /// when the caller is not on it. Merge is enabled only while the singleton reports
        /// IsChanged. With an empty grid (TotalCount of zero or less), the estimate button is
        /// disabled and the editor is cleared by passing null.
        /// </summary>
        private void RefreshGridView()
        {
            Action action = delegate
            {
                this.btnMerge.Enabled = GarveRel.PhoenixManagementObjects.Estimate.EstimateKeywordManagement.Instance.IsChanged;
                if (this.PageGridView.TotalCount <= 0)
                {
                    this.btnEstimateKeyword.Enabled = false;
                    this.PageEditor.RefreshControl((object)null);
                }
                else
                {
                    this.btnEstimateKeyword.Enabled = true;
                }
                this.PageGridView.BindingGridView();
                this.PageGridView.GridRefresh();
            };
            if (base.InvokeRequired)
            {
                base.Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void InitLayOut()
        {
            // WinForms docks controls in reverse order of addition, so the editor added last takes
            // the very bottom. Above it come the padding label, then the shrink button, and the
            // grid added first fills what remains above them.
            this.PageGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labEditorPadding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PageEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMiddle.Controls.Add(this.PageGridView);
            this.panelMiddle.Controls.Add(this.btShrink);
            this.panelMiddle.Controls.Add(this.labEditorPadding);
            this.panelMiddle.Controls.Add(this.PageEditor);
        }

        private void InitShrinkControl()
        {
            // Builds the 12-pixel bar that collapses and expands the editor; the down arrow is
            // shown while the editor is visible.
            this.imageArrowUp = Resources.SplitArrowUp;
            this.imageArrowDown = Resources.SplitArrowDown;
            this.btShrink = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btShrink.Image = this.imageArrowDown;
            this.btShrink.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btShrink.Height = 12;
            this.btShrink.Click += new EventHandler(this.btShrink_Click);
        }

        private void btShrink_Click(object sender, EventArgs e)
        {
            // The editor and its padding label are hidden together, so that the grid fills the
            // freed space with no stray white strip.
            this.showEditor = !this.showEditor;
            this.PageEditor.Visible = this.showEditor;
            this.labEditorPadding.Visible = this.showEditor;
            this.btShrink.Image = this.showEditor ? this.imageArrowDown : this.imageArrowUp;
        }

        /// <summary>
        /// Merge starts disabled until RefreshGridView finds the singleton changed. The editor is
        /// created with the constructor's selection, which BatchEstimate_Shown shows again once the
        /// form appears.
        /// </summary>
        private void InitControl()
        {
            this.btnMerge.Enabled = false;
            this.labEditorPadding = new System.Windows.Forms.Label();
            this.labEditorPadding.BackColor = System.Drawing.Color.White;
            this.labEditorPadding.AutoSize = false;
            this.labEditorPadding.Height = StandardPadding;
            this.PageGridView = new EstimateKeywordGridView();
            this.PageEditor = new EstimateKeywordEditor(this.selectedObject);
            this.InitShrinkControl();
        }

        public EstimateKeywordGridView PageGridView
        {
            get;
            private set;
        }

        public EstimateKeywordEditor PageEditor
        {
            get;
            private set;
        }

        /// <summary>
        /// When nobody listens, neither the selection reset nor the event happens.
        /// </summary>
        private void OnEstimateKeywordChanged()
        {
            if (this.EstimateKeywordChanged != null)
            {
                this.PageGridView.GridView.ClearSelection();
                this.PageGridView.SelecFirstRow();
                this.EstimateKeywordChanged();
            }
        }

        /// <summary>
        /// Estimates all keywords in the singleton against the manager's current account, showing a
        /// wait cursor, and then refreshes the grid and button states.
        /// </summary>
        private void btnEstimateKeyword_Click(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                EstimateKeywordManagement.Instance.Estimate(GarveRel.SEMObjectManagement.SEMObjectManagementManager.Manager.CurrentAccount);
                this.RefreshGridView();
            }
        }

        /// <summary>
        /// The merge runs through the task runner, and the UI thread blocks on the event until
        /// MergeKeywords returns or throws; a failure is thrown again here.
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            Exception failure = null;
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.RunAction(delegate
            {
                try
                {
                    GarveRel.Shared.TaskRunner.TaskRunnerInstance.ReportMessage(null, GarveRel.Search.AdManagement.SR.MergeKeywordMessage);
                    // Only keywords whose LocalStatus is Changed are passed; the filter is lazy,
                    // so each enumeration inside MergeKeywords runs it again.
                    this.MergeKeywords(EstimateKeywordManagement.Instance.AllEstimateKeywords.Where<SEMObjectBase>(keyword => (keyword.LocalStatus == SEMObjectStatus.Changed)));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    resetEvent.Set();
                }
            }, false, true, true);
            // Blocks the UI thread until the finally block above signals, whether the merge
            // succeeded or failed.
            resetEvent.WaitOne();
            if (failure != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the stack trace from the worker.
                // The refresh, message and close below are skipped, so the form stays open.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            }
            // Merged keywords were removed from the singleton, so the grid's row count is taken
            // again from the view before it is rebound.
            this.PageGridView.TotalCount = EstimateKeywordManagement.Instance.EstimateKeywordsView.Count<SEMObjectBase>();
            this.PageGridView.GridView.SetRowCount(this.PageGridView.TotalCount);
            this.RefreshGridView();
            this.OnEstimateKeywordChanged();
            GarveRel.Search.Presentation.Controls.SageMessageBox.Show(GarveRel.Search.AdManagement.SR.MergeKeywordSucceed, GarveRel.Search.AdManagement.SR.MessageBox_Caption_Information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            base.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// If the singleton still holds unmerged changes, an OK/Cancel warning is shown. Cancel
        /// keeps the form open, while OK closes it without merging.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (EstimateKeywordManagement.Instance.IsChanged && (GarveRel.Search.Presentation.Controls.SageMessageBox.Show(GarveRel.Search.AdManagement.SR.BatchEstimateNotMegerMessage, GarveRel.Search.AdManagement.SR.MessageBox_Caption_Warning, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Cancel))
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Compares each edited keyword with its original, matched by ID, and sends only the fields
        /// that differ. Each object list is index-aligned with the value list that follows it, so
        /// element i of newPrices is the new price for priceChangedKeywords[i].
        /// </summary>
        private void MergeKeywords(IEnumerable<SEMObjectBase> updateKeywords)
        {
            // count sizes the lists and is the progress total; updateKeywords is enumerated three
            // times in this method, for Count, the loop, and the copy passed to Remove.
            int count = updateKeywords.Count<SEMObjectBase>();
            IList<SEMObjectBase> allEstimateKeywords = EstimateKeywordManagement.Instance.OriginalKeywords;
            List<SEMObjectBase> priceChangedKeywords = new List<SEMObjectBase>(count);
            List<double?> newPrices = new List<double?>(count);
            List<SEMObjectBase> pcLinkUrlChangedKeywords = new List<SEMObjectBase>(count);
            List<string> newPCLinkUrls = new List<string>(count);
            List<SEMObjectBase> mobileLinkUrlChangedKeywords = new List<SEMObjectBase>(count);
            List<string> newMobileLinkUrls = new List<string>(count);
            List<SEMObjectBase> pauseChangedKeywords = new List<SEMObjectBase>(count);
            List<bool?> newPauses = new List<bool?>(count);
            List<SEMObjectBase> matchTypeChangedKeywords = new List<SEMObjectBase>(count);
            List<KeywordTypeMatchType?> newMatchTypes = new List<KeywordTypeMatchType?>(count);
            using (IEnumerator<SEMObjectBase> enumerator = updateKeywords.GetEnumerator())
            {
                // The lambda is built once but captures updateKeyword, which is declared outside the loop
                // and reassigned on each pass. It therefore always matches the current keyword.
                Func<SEMObjectBase, bool> evaluator = null;
                SEMObjectBase updateKeyword;
                while (enumerator.MoveNext())
                {
                    double? originalPrice;
                    updateKeyword = enumerator.Current;
                    PhoenixOrderItem editedItem = updateKeyword as PhoenixOrderItem;
                    if (evaluator == null)
                    {
                        evaluator = keyword => (keyword.ID == updateKeyword.ID);
                    }
                    // Keywords whose edited or original copy is not a PhoenixOrderItem get no
                    // field comparisons, so nothing of theirs is sent, but they are still removed
                    // from the singleton at the end.
                    PhoenixOrderItem originalItem = allEstimateKeywords.FirstOrDefault<SEMObjectBase>(evaluator) as PhoenixOrderItem;
                    if ((editedItem != null) && (originalItem != null))
                    {
                        originalPrice = originalItem.Price;
                        double? newPrice = editedItem.Price;
                        // A nullable value counts as changed when the values differ or exactly one
                        // side is null. For example, null against 0 gives 0 from GetValueOrDefault
                        // on both sides but differs in HasValue, so it counts as a change.
                        if ((originalPrice.GetValueOrDefault() != newPrice.GetValueOrDefault()) || (originalPrice.HasValue != newPrice.HasValue))
                        {
                            // The original object is the one queued, paired at the same index with
                            // the edited value, so the update is applied to the original keyword.
                            priceChangedKeywords.Add(originalItem);
                            newPrices.Add(editedItem.Price);
                        }
                        // String inequality in C# compares by value, so two equal URLs count as
                        // unchanged, and null against an empty string counts as changed.
                        if (originalItem.PCLinkUrl != editedItem.PCLinkUrl)
                        {
                            pcLinkUrlChangedKeywords.Add(originalItem);
                            newPCLinkUrls.Add(editedItem.PCLinkUrl);
                        }
                        if (originalItem.MobileLinkUrl != editedItem.MobileLinkUrl)
                        {
                            mobileLinkUrlChangedKeywords.Add(originalItem);
                            newMobileLinkUrls.Add(editedItem.MobileLinkUrl);
                        }
                        bool? originalPause = originalItem.Pause;
                        bool? newPause = editedItem.Pause;
                        if ((originalPause.GetValueOrDefault() != newPause.GetValueOrDefault()) || (originalPause.HasValue != newPause.HasValue))
                        {
                            pauseChangedKeywords.Add(originalItem);
                            newPauses.Add(editedItem.Pause);
                        }
                        KeywordTypeMatchType? originalMatchType = originalItem.MatchType;
                        KeywordTypeMatchType? newMatchType = editedItem.MatchType;
                        if ((originalMatchType.GetValueOrDefault() != newMatchType.GetValueOrDefault()) || (originalMatchType.HasValue != newMatchType.HasValue))
                        {
                            matchTypeChangedKeywords.Add(originalItem);
                            newMatchTypes.Add(editedItem.MatchType);
                        }
                    }
                }
            }
            // Progress uses integer division. With count 10 the steps report 2, 2, 3, 5 and then
            // 10; with count 3 they report 0, 0, 1, 1 and then 3.
            TaskRunnerInstance.ReportProgress(null, count / 5, count);
            if (priceChangedKeywords.Count > 0)
            {
                // Each property is sent as one batch call, and only when at least one keyword
                // changed it; price, pause and match type go through the manager.
                SEMObjectManagementManager.Manager.UpdateObjects(priceChangedKeywords, PhoenixKeywordProperty.Price.ToString(), newPrices);
            }
            TaskRunnerInstance.ReportProgress(null, count / 4, count);
            if (pcLinkUrlChangedKeywords.Count > 0)
            {
                // URL changes go through MobilePhoenixUrlUtility rather than the manager, and the
                // PC and mobile URLs are sent as separate batches.
                MobilePhoenixUrlUtility.UpdateKeywordsUrl(pcLinkUrlChangedKeywords, PhoenixKeywordProperty.PCLinkUrl.ToString(), newPCLinkUrls);
            }
            if (mobileLinkUrlChangedKeywords.Count > 0)
            {
                MobilePhoenixUrlUtility.UpdateKeywordsUrl(mobileLinkUrlChangedKeywords, PhoenixKeywordProperty.MobileLinkUrl.ToString(), newMobileLinkUrls);
            }
            TaskRunnerInstance.ReportProgress(null, count / 3, count);
            if (pauseChangedKeywords.Count > 0)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(pauseChangedKeywords, PhoenixKeywordProperty.Pause.ToString(), newPauses);
            }
            TaskRunnerInstance.ReportProgress(null, count / 2, count);
            if (matchTypeChangedKeywords.Count > 0)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(matchTypeChangedKeywords, PhoenixKeywordProperty.MatchType.ToString(), newMatchTypes);
            }
            // The merged keywords are dropped from the singleton, so the view count read in
            // btnMerge_Click afterwards reflects only what remains.
            EstimateKeywordManagement.Instance.Remove(new List<SEMObjectBase>(updateKeywords));
            TaskRunnerInstance.ReportProgress(null, count, count);
        }

        /// <summary>
        /// Detaching from the singleton here lets the form be collected even though the singleton
        /// lives on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EstimateKeywordManagement.Instance.UpdateSEMObject -= new Action<GarveRel.SEMObjects.SEMObjectBase, string, object>(this.Instance_UpdateSEMObject);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls. Sizes, text and docking come from the form's resources
        /// through ApplyResources, and the buttons' Click handlers are wired here instead of in
        /// InitEvent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchEstimate));
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnClose = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnMerge = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnEstimateKeyword = new GarveRel.Search.Presentation.Controls.SageButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.labHelperMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // panelMiddle
            this.panelMiddle.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // panelBottom
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Controls.Add(this.btnMerge);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // btnClose
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // btnMerge
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnMerge.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnMerge.UseVisualStyleBackColor = true;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // btnEstimateKeyword
            this.btnEstimateKeyword.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEstimateKeyword.ExtraTextSize = new System.Drawing.Size(4, 0);
            resources.ApplyResources(this.btnEstimateKeyword, "btnEstimateKeyword");
            this.btnEstimateKeyword.Name = "btnEstimateKeyword";
            this.btnEstimateKeyword.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEstimateKeyword.UseVisualStyleBackColor = true;
            this.btnEstimateKeyword.Click += new System.EventHandler(this.btnEstimateKeyword_Click);
            // panelTop
            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.labHelperMessage);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.btnEstimateKeyword);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // label2
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(232)))), ((int)(((byte)(237)))));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // labHelperMessage
            this.labHelperMessage.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.labHelperMessage, "labHelperMessage");
            this.labHelperMessage.Name = "labHelperMessage";
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Name = "label1";
            // BatchEstimate
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "BatchEstimate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
