/*
 * Shows a dialog that can first download performance data and then writes a Beidou export to the
 * chosen file, logging each step's messages as icon-and-text rows in a grid. With no worker
 * condition the Shown handler goes straight to ExportReport; otherwise the base download flow
 * runs, and worker_ProcessEnded refreshes the performance-order caches and then calls
 * ExportReport. Download progress is scaled into the first 80% of the bar, and the export then
 * fills it. Every logged message is also kept in the shared SimpleMessageViewState singleton,
 * which the error-export button writes out and ResteViewState clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.Export.Beidou;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.SEMObjectManagement.Report.PerfOrder;
using GarveRel.Shared;
using System.IO;

namespace GarveRel.Search.AdManagement.Performance
{
    /// <summary>
    /// 绩效与导出数据datagrid
    /// </summary>
    public sealed class DownloadWithExportDialog : DownloadDialogBase
    {
        /// <summary>
        /// Share of the progress bar given to the download; UpdateProgress multiplies it in, so
        /// CurrentProgress 5 of MaximumProgress 10 becomes 400 of 1000.
        /// </summary>
        private const double DOWNLOAD_PERCENT = 0.8;
        /// <summary>
        /// Both the scale factor UpdateProgress applies to download progress and the value
        /// ExportReport passes as a full bar.
        /// </summary>
        private const int MaxProgress = 100;

        /// <summary>
        /// 本次报告导出所选择的父节点集合
        /// </summary>
        private IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectParents;
        /// <summary>
        /// Export arguments from the constructor, passed unchanged to BeidouExportManagement.Run;
        /// objectType also decides which files go into a zip.
        /// </summary>
        private SEMObjectDetailType objectType;
        private DateTime exportBeginTime;
        private DateTime exportEndTime;
        private ExportOptions option;
        /// <summary>
        /// Its extension picks the output form in ExportReport: a single text file when it contains
        /// ExportUtility.DefaultExtention, otherwise a zip archive.
        /// </summary>
        private string filename;

        private System.ComponentModel.IContainer components = null;
        private SageGridView sageGridView;
        private System.Windows.Forms.DataGridViewImageColumn ColumnICO;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMessage;
        private System.Windows.Forms.CheckBox cbAutoScroll;
        private SageButton btnExportError;

        /// <summary>
        /// condition may be null, meaning nothing is downloaded and only the export runs once the
        /// dialog is shown.
        /// </summary>
        public DownloadWithExportDialog(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> selectParents
            , SEMObjectDetailType objectType, DateTime dtBegin, DateTime dtEnd, ReportWorkerCondition condition, ExportOptions option, string filename)
            : base(condition)
        {
            InitializeComponent();
            this.selectParents = selectParents;
            this.objectType = objectType;
            this.exportBeginTime = dtBegin;
            this.exportEndTime = dtEnd;
            this.option = option;
            this.filename = filename;

            // The export-only path is started from Shown rather than the constructor or Load, so
            // the dialog is visible while it runs.
            this.Shown += new EventHandler(DownloadWithExportDialog_Shown);
        }

        /// <summary>
        /// Only acts when there is no download condition: the base timer is disposed and the export
        /// runs at once on the UI thread.
        /// </summary>
        void DownloadWithExportDialog_Shown(object sender, EventArgs e)
        {
            if (workerCond == null)
            {
                //没有在线下载数据，直接运行导出
                DisposeTimer();
                ExportReport();
            }
        }

        /// <summary>
        /// The base load is skipped without a condition, so no download is started for an
        /// export-only run.
        /// </summary>
        protected override void DownloadDialog_Load(object sender, EventArgs e)
        {
            if (workerCond != null)
                base.DownloadDialog_Load(sender, e);

            // Checking before hiding raises CheckedChanged, which turns on the singleton's
            // AutoScroll; hiding the box then keeps auto-scroll on for the whole run.
            this.cbAutoScroll.Checked = true;
            this.cbAutoScroll.Visible = false;
        }

        /// <summary>
        /// Left empty, so the grid starts blank and rows kept in SimpleMessageViewState are not put
        /// back.
        /// </summary>
        protected override void RestoreViewByViewState()
        {
        }

        protected override void ResteViewState()
        {
            // The singleton outlives this dialog, so its messages and rows are cleared here;
            // otherwise a later error export would also contain lines from an earlier run.
            SimpleMessageViewState.Instance.Reste();
            base.ResteViewState();
        }

        protected override void UpdateUIForDownloadEnd()
        {
            // The error-export button is only enabled once the download has ended.
            UIProcedure(new Action(() => 
            {
                this.btnExportError.Enabled = true;
            }));

            base.UpdateUIForDownloadEnd();
        }

        protected override void UpdateProgress(ProgressEventArgs e)
        {
            // An empty name is used when no account is current.
            string accountName = SEMObjectManagementManager.Manager.CurrentAccount == null ? string.Empty : SEMObjectManagementManager.Manager.CurrentAccount.Name;
            // Rescales to the 80% share: new ProgressEventArgs(100, 100) from ExportReport becomes
            // (int)(100 × 0.8 × 100) = 8000 of 10000, leaving 20% for the export.
            ProgressEventArgs newProgress = new ProgressEventArgs((int)(e.CurrentProgress * DOWNLOAD_PERCENT * MaxProgress), e.MaximumProgress * MaxProgress, SR.DownloadAndExportPerformance(accountName));
            base.UpdateProgress(newProgress);
        }

        protected override void worker_ProcessChanged(object sender, ProgressChangedArgs e)
        {
            // Only ReportWorkerChangedArgs carry a workgroup; its step events are subscribed so
            // their messages reach the grid.
            ReportWorkerChangedArgs changedArgs = e as ReportWorkerChangedArgs;
            if (changedArgs != null)
            {
                HandlerReportStep(changedArgs.Workgroup);
            }

            base.worker_ProcessChanged(sender, e);
        }

        protected override void worker_ProcessEnded(object sender, ProgressEndedArgs e)
        {
            // When the finished download was for an account other than the current one, its date
            // range is marked complete through PerformanceManagement.
            if (SEMObjectManagementManager.Manager.CurrentAccount.AccountId !=
                workerCond.Account.AccountId)
            {
                PerformanceManagement.Instance.CompleteDownload(workerCond.Account.AccountId, 
                    workerCond.StartDate, workerCond.EndDate);
            }

            // Keyword downloads make the dashboard order manager rebuild its data; group reports
            // instead refresh the report order manager for the downloaded groups.
            if (workerCond.TaskType == WorkgroupType.KeywordPerformance)
            {
                GarveRel.SEMObjectManagement.Dashboard.PerfOrder.DataPerfOrderManager.Manager.PrepareData();
            }
            else if (workerCond.TaskType == WorkgroupType.PerfGroupReport)
            {
                // One key per group, except MatchType, which yields two (PerfPhoenixAdgroup and
                // Consumption); group IDs {7, 9} with MatchType give four keys.
                List<DataPerfOrderKey> removePerfKeys = new List<DataPerfOrderKey>();
                foreach (long key in workerCond.GroupIDs)
                {
                    if (workerCond.PerfType != SEMObjectPerformanceType.MatchType)
                    {
                        DataPerfOrderKey dataPerfKey = DataPerfOrderKey.CreateKey(key, workerCond.PerfType);
                        removePerfKeys.Add(dataPerfKey);
                    }
                    else
                    {
                        removePerfKeys.Add(DataPerfOrderKey.CreateKey(key, SEMObjectPerformanceType.PerfPhoenixAdgroup));
                        removePerfKeys.Add(DataPerfOrderKey.CreateKey(key, SEMObjectPerformanceType.Consumption));
                    }
                }
                GarveRel.SEMObjectManagement.Report.PerfOrder.DataPerfOrderManager.Manager.RefreshPerfData(removePerfKeys);
            }

            // Closes any open message box with the question caption before the export, which may
            // show its own boxes.
            ExternUtils.KillMessageBox(SR.MessageBox_Caption_Question);
            ExportReport();
        }

        /// <summary>
        /// Subscribes to a step's lifecycle events so each message is logged; ProcessChanged is not
        /// subscribed for WorkgroupBase steps, so a workgroup's progress changes add no rows here.
        /// </summary>
        private void HandlerReportStep(IReportStepable reportStep)
        {
            if (reportStep != null)
            {
                reportStep.ProcessFailed += new EventHandler<ProgressFailedArgs>(reportStep_ProcessFailed);
                reportStep.ProcessEnded += new EventHandler<ProgressEndedArgs>(reportStep_ProcessEnded);
                if (!(reportStep is WorkgroupBase))
                {
                    reportStep.ProcessChanged += new EventHandler<ProgressChangedArgs>(reportStep_ProcessChanged);
                }
                reportStep.ProcessStarted += new EventHandler<ProgressStartedArgs>(reportStep_ProcessStarted);
            }
        }

        private void HandlerReportStep(IEnumerable<IReportStepable> reportSteps)
        {
            // Null or empty sequences are ignored.
            if (reportSteps != null && reportSteps.Count() > 0)
            {
                foreach (IReportStepable stepable in reportSteps)
                {
                    HandlerReportStep(stepable);
                }
            }
        }

        /// <summary>
        /// Mirrors HandlerReportStep exactly; removing with a new delegate works because delegates
        /// compare equal by target and method.
        /// </summary>
        private void ReleaseReportStepHandler(IReportStepable reportStep)
        {
            if (reportStep != null)
            {
                reportStep.ProcessFailed -= new EventHandler<ProgressFailedArgs>(reportStep_ProcessFailed);
                reportStep.ProcessEnded -= new EventHandler<ProgressEndedArgs>(reportStep_ProcessEnded);
                if (!(reportStep is WorkgroupBase))
                {
                    reportStep.ProcessChanged -= new EventHandler<ProgressChangedArgs>(reportStep_ProcessChanged);
                }
                reportStep.ProcessStarted -= new EventHandler<ProgressStartedArgs>(reportStep_ProcessStarted);
            }
        }

        /// <summary>
        /// Subscribing to the child step here extends logging down nested steps as each one starts.
        /// </summary>
        private void reportStep_ProcessStarted(object sender, ProgressStartedArgs e)
        {
            AppendMessage(e.Message, false);
            HandlerReportStep(e.ChildStepObject);
        }

        private void reportStep_ProcessChanged(object sender, ProgressChangedArgs e)
        {
            AppendMessage(e.Message, false);
        }

        private void reportStep_ProcessEnded(object sender, ProgressEndedArgs e)
        {
            AppendMessage(e.Message, false);
        }

        /// <summary>
        /// Logs an error row, then unsubscribes from the failed step so it adds no more messages.
        /// </summary>
        private void reportStep_ProcessFailed(object sender, ProgressFailedArgs e)
        {
            AppendMessage(e.Message, true);

            ReleaseReportStepHandler(sender as IReportStepable);
        }

        private void cbAutoScroll_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the singleton's AutoScroll in step with the checkbox.
            SimpleMessageViewState.Instance.AutoScroll = cbAutoScroll.Checked;
        }

        private void btnExportError_Click(object sender, EventArgs e)
        {
            // Writes every kept message, one per line in UTF-8; error lines carry the
            // SR.TitleError prefix from SimpleMessage.ToString.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = SR.ExportErrorFile_Filter;
                dialog.FileName = string.Empty;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllLines(dialog.FileName, SimpleMessageViewState.Instance.AllMessageToArray(), Encoding.UTF8);
                    SageMessageBox.Show(SR.DownlaodPerformanceErrorInfoExportSuccess, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Can run on worker threads and the UI thread; syncRoot keeps the singleton's lists and
        /// row order consistent, while the grid insert itself goes through UIProcedure.
        /// </summary>
        private void AppendMessage(string message, bool isError)
        {
            lock (syncRoot)
            {
                SimpleMessageViewState.Instance.AddMessag(isError, message);

                DataGridViewRow row = new DataGridViewRow();
                row.Cells.AddRange(
                    new DataGridViewImageCell() { Value = GetImage(isError) },
                    new DataGridViewTextBoxCell() { Value = message }
                    );

                SimpleMessageViewState.Instance.AddRow(row);
                    
                Action addRow = () =>
                {
                    this.sageGridView.Rows.Add(row);
                    // Scrolls so the newest row is the first one shown.
                    if (cbAutoScroll.Checked)
                        this.sageGridView.FirstDisplayedScrollingRowIndex = row.Index;
                };
                UIProcedure(addRow);
            }
        }

        /// <summary>
        /// Runs synchronously: writes the export, then either reports an error and closes, or shows
        /// the completed message, sets dialogResult to Yes and closes.
        /// </summary>
        private void ExportReport()
        {
            // Goes through the scaling override, so the bar moves to 80% as the export starts.
            UpdateProgress(new ProgressEventArgs(MaxProgress, MaxProgress, string.Empty));

            AppendMessage("开始导出统计报告", false);
            string accountName = string.Empty;
            string errorMessage = null;
            bool exported = false;

            try
            {
                // Path.GetExtension keeps the leading dot, so Contains rather than equality is
                // used against the extension.
                if (Path.GetExtension(filename).Contains(ExportUtility.DefaultExtention))
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                    {
                        if (fs.CanWrite)
                        {
                            // Encoding.Unicode writes UTF-16 text.
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                            {
                                BeidouExportManagement.Instance.Run(sw, selectParents, option, objectType, exportBeginTime, exportEndTime, false);
                            }
                        }
                    }
                }
                else
                {
                    // The current account's name becomes part of each file name inside the zip.
                    accountName = SEMObjectManagementManager.Manager.CurrentAccount.Name;
                    Dictionary<SEMObjectDetailType, string> objTypeFileNameMapping = new Dictionary<SEMObjectDetailType, string>();
                    // Ad groups give two files and campaigns three; any other type leaves the
                    // mapping empty and yields a zip with no entries.
                    switch (objectType)
                    {
                        case SEMObjectDetailType.BeidouAdGroup:
                            objTypeFileNameMapping.Add(SEMObjectDetailType.BeidouUnitPerformance, BeidouExportManagement.GetBeidouExportFileName(accountName, SEMObjectDetailType.BeidouUnitPerformance, exportBeginTime, exportEndTime));
                            objTypeFileNameMapping.Add(SEMObjectDetailType.BeidouUnitSchedule, BeidouExportManagement.GetBeidouExportFileName(accountName, SEMObjectDetailType.BeidouUnitSchedule, exportBeginTime, exportEndTime));
                            break;
                        case SEMObjectDetailType.BeidouCampaign:
                            objTypeFileNameMapping.Add(SEMObjectDetailType.BeidouProjectPerformance, BeidouExportManagement.GetBeidouExportFileName(accountName, SEMObjectDetailType.BeidouProjectPerformance, exportBeginTime, exportEndTime));
                            objTypeFileNameMapping.Add(SEMObjectDetailType.BeidouProjectSchedule, BeidouExportManagement.GetBeidouExportFileName(accountName, SEMObjectDetailType.BeidouProjectSchedule, exportBeginTime, exportEndTime));
                            objTypeFileNameMapping.Add(SEMObjectDetailType.BeidouProjectRegionalArea, BeidouExportManagement.GetBeidouExportFileName(accountName, SEMObjectDetailType.BeidouProjectRegionalArea, exportBeginTime, exportEndTime));
                            break;
                    }

                    // EncodeUTF8 makes entry names be stored as UTF-8.
                    ZipStorer zipFile = ZipStorer.Create(filename, string.Empty);
                    zipFile.EncodeUTF8 = true;
                    foreach (SEMObjectDetailType objType in objTypeFileNameMapping.Keys)
                    {
                        // Each part is first written as a temporary file named after its type and
                        // the date range.
                        string singleFileName = Path.Combine(BeidouExportManagement.BeidouExportTempPath, objTypeFileNameMapping[objType] + "." + ExportUtility.DefaultExtention);

                        using (FileStream fs = new FileStream(singleFileName, FileMode.Create, FileAccess.Write))
                        {
                            if (fs.CanWrite)
                            {
                                using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                                {
                                    BeidouExportManagement.Instance.Run(sw, selectParents, option, objType, exportBeginTime, exportEndTime, false);
                                }
                            }
                        }

                        // Added after the using block has closed the writer, so the file is
                        // flushed before it is compressed.
                        zipFile.AddFile(ZipStorer.Compression.Deflate, singleFileName, Path.GetFileName(singleFileName), string.Empty);
                    }
                    zipFile.Close();
                }
                // Set before the temp directory is deleted, so an exception from Directory.Delete
                // (a missing or non-empty directory raises an IOException) is only logged and does
                // not count as a failed export.
                exported = true;
                Directory.Delete(BeidouExportManagement.BeidouExportTempPath);
            }
            catch (IOException ex)
            {
                // A failure before export finished is reported with a message naming the target
                // file rather than the exception text.
                ExceptionHandler.LogError(ex);
                if (!exported)
                    errorMessage = SR.CreateFileError(filename);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                if (!exported)
                    errorMessage = ex.Message;
            }

            // On error the dialog shows the message, closes, and skips the completion steps, so
            // dialogResult is not set to Yes.
            if (errorMessage != null)
            {
                AppendMessage(errorMessage, true);
                Action showError = () =>
                {
                    SageMessageBox.Show(this, errorMessage, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                };
                UIProcedure(showError);
                return;
            }

            string completedMessage = SR.ExportPerformanceCompleted(
                exportBeginTime.ToShortDateString(), exportEndTime.ToShortDateString());
            // Calls the base method directly, bypassing the 80% scaling, so the bar reads 100 of
            // 100.
            base.UpdateProgress(new ProgressEventArgs(MaxProgress, MaxProgress, completedMessage));

            AppendMessage(completedMessage, false);

            Action showMessage = () =>
            {
                SageMessageBox.Show(this, completedMessage, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Yes is set only on the success path.
                this.dialogResult = DialogResult.Yes;
                this.Close();
            };
            UIProcedure(showMessage);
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
        /// Builds a read-only, header-less grid with an icon column and a fill-width message
        /// column, plus the auto-scroll box and error-export button; texts and positions come from
        /// the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadWithExportDialog));
            this.sageGridView = new SageGridView();
            this.ColumnICO = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbAutoScroll = new System.Windows.Forms.CheckBox();
            this.btnExportError = new SageButton();
            ((System.ComponentModel.ISupportInitialize)(this.sageGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.btCancel, "btCancel");
            // 
            // lbMessage
            // 
            resources.ApplyResources(this.lbMessage, "lbMessage");
            // 
            // spbMain
            // 
            resources.ApplyResources(this.spbMain, "spbMain");
            this.spbMain.Maximum = 1000;
            // 
            // btnOpenOtherAccount
            // 
            resources.ApplyResources(this.btnOpenOtherAccount, "btnOpenOtherAccount");
            // 
            // sageGridView
            // 
            this.sageGridView.AllowUserToAddRows = false;
            this.sageGridView.AllowUserToDeleteRows = false;
            this.sageGridView.AllowUserToOrderColumns = true;
            this.sageGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.sageGridView, "sageGridView");
            this.sageGridView.ColumnHeadersVisible = false;
            this.sageGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnICO,
            this.ColumnMessage});
            this.sageGridView.FirstSelectRowIndex = -1;
            this.sageGridView.MultiSelect = false;
            this.sageGridView.Name = "sageGridView";
            this.sageGridView.PreviousSelectedRow = null;
            this.sageGridView.ReadOnly = true;
            this.sageGridView.RowHeight = 22;
            // 
            // ColumnICO
            // 
            this.ColumnICO.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnICO.FillWeight = 20F;
            this.ColumnICO.Frozen = true;
            resources.ApplyResources(this.ColumnICO, "ColumnICO");
            this.ColumnICO.Name = "ColumnICO";
            this.ColumnICO.ReadOnly = true;
            // 
            // ColumnMessage
            // 
            this.ColumnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnMessage, "ColumnMessage");
            this.ColumnMessage.Name = "ColumnMessage";
            this.ColumnMessage.ReadOnly = true;
            // 
            // cbAutoScroll
            // 
            resources.ApplyResources(this.cbAutoScroll, "cbAutoScroll");
            this.cbAutoScroll.Name = "cbAutoScroll";
            this.cbAutoScroll.UseVisualStyleBackColor = true;
            this.cbAutoScroll.CheckedChanged += new System.EventHandler(this.cbAutoScroll_CheckedChanged);
            // 
            // btnExportError
            // 
            resources.ApplyResources(this.btnExportError, "btnExportError");
            this.btnExportError.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportError.Name = "btnExportError";
            this.btnExportError.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportError.UseVisualStyleBackColor = true;
            this.btnExportError.Click += new System.EventHandler(this.btnExportError_Click);
            // 
            // DownloadWithExportDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExportError);
            this.Controls.Add(this.sageGridView);
            this.Controls.Add(this.cbAutoScroll);
            this.Name = "DownloadWithExportDialog";
            this.Controls.SetChildIndex(this.btnOpenOtherAccount, 0);
            this.Controls.SetChildIndex(this.cbAutoScroll, 0);
            this.Controls.SetChildIndex(this.sageGridView, 0);
            this.Controls.SetChildIndex(this.btCancel, 0);
            this.Controls.SetChildIndex(this.spbMain, 0);
            this.Controls.SetChildIndex(this.lbMessage, 0);
            this.Controls.SetChildIndex(this.btnExportError, 0);
            ((System.ComponentModel.ISupportInitialize)(this.sageGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Process-wide store for the dialog's log: messages for the error export and grid rows
        /// with a count; it does no locking itself and relies on AppendMessage's lock.
        /// </summary>
        class SimpleMessageViewState : IViewState
        {
            /// <summary>
            /// One logged line; ToString prefixes errors with the error title and a full-width
            /// colon.
            /// </summary>
            class SimpleMessage
            {
                public bool IsError { get; set; }
                public string Message { get; set; }

                public override string ToString()
                {
                    if (!IsError)
                        return Message;
                    return SR.TitleError + "：" + Message;
                }
            }

            /// <summary>
            /// Created once with the type, so every dialog instance shares the same lists until
            /// Reste clears them.
            /// </summary>
            private static SimpleMessageViewState instance = new SimpleMessageViewState();

            private List<SimpleMessage> messages;

            public static SimpleMessageViewState Instance { get { return instance; } }
            public bool AutoScroll { get; set; }
            /// <summary>
            /// Incremented in AddRow and zeroed in Reste, so it matches Rows.Count as long as rows
            /// are only added through AddRow.
            /// </summary>
            public int RowCount { get; private set; }
            public List<DataGridViewRow> Rows { get; private set; }
            

            public void AddMessag(bool isError, string message)
            {
                messages.Add(new SimpleMessage { IsError = isError, Message = message });
            }

            public string[] AllMessageToArray()
            {
                return messages.ConvertAll<string>(item => item.ToString()).ToArray();
            }

            public void AddRow(DataGridViewRow row)
            {
                Rows.Add(row);
                this.RowCount += 1;
            }

            /// <summary>
            /// Private so Instance is the only way in; both lists start with room for 64 entries.
            /// </summary>
            private SimpleMessageViewState()
            {
                messages = new List<SimpleMessage>(64);
                Rows = new List<DataGridViewRow>(64);
            }

            /// <summary>
            /// Clears messages, rows and the count and turns AutoScroll off.
            /// </summary>
            public void Reste()
            {
                messages.Clear();
                AutoScroll = false;
                RowCount = 0;
                Rows.Clear();
            }
            
        }
    }
}
