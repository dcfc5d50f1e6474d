/*
 * Shows a running log of download progress messages in a grid and lets the user export it as a
 * text file. Worker progress events hook the dialog onto each report step, and each later step
 * event is routed through AppendMessage. AppendMessage records the message and its grid row in a
 * process-wide singleton view state, then adds the row to the grid on the UI thread. Because that
 * state outlives any one dialog, a reopened dialog rebuilds its grid from it, and only
 * ResteViewState clears it.
 */
using GarveRel.Search.Presentation.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Performance
{
    /// <summary>
    /// Message-log variant of the download dialog; its grid and export button are added on top of
    /// the base dialog's controls.
    /// </summary>
    public sealed class DownloadDialogSimpleMessage : DownloadDialogBase
    {
        /// <summary>
        /// Singleton store shared by every instance of this dialog, holding both the plain-text
        /// messages for export and the grid rows for redisplay.
        /// </summary>
        class SimpleMessageViewState : IViewState
        {
            class SimpleMessage
            {
                public bool IsError { get; set; }

                public string Message { get; set; }

                /// <summary>
                /// Error entries get the localized error title and a full-width colon as a prefix,
                /// so an error "timeout" exports as SR.TitleError + "：timeout"; other messages
                /// export unchanged.
                /// </summary>
                public override string ToString()
                {
                    if (!IsError)
                        return Message;
                    else
                        return SR.TitleError + "：" + Message;
                }
            }

            List<SimpleMessage> messages;

            public static SimpleMessageViewState Instance
            {
                get { return SimpleMessageViewState.instance; }
            }

            public bool AutoScroll { get; set; }

            public int RowCount { get; private set; }

            public List<DataGridViewRow> Rows { get; private set; }

            public void AddMessag(bool isError, string message)
            {
                this.messages.Add(new SimpleMessage { IsError = isError, Message = message });
            }

            public string[] AllMessageToArray()
            {
                return this.messages.ConvertAll<string>(item => { return item.ToString(); }).ToArray();
            }

            /// <summary>
            /// RowCount is kept by hand, so it only stays equal to Rows.Count while rows are added
            /// through this method and cleared through Reste.
            /// </summary>
            public void AddRow(DataGridViewRow row)
            {
                this.Rows.Add(row);
                this.RowCount += 1;

            }

            /// <summary>
            /// The private constructor leaves the static instance field as the only instance; both
            /// lists start with room for 64 entries and grow past that as needed.
            /// </summary>
            SimpleMessageViewState()
            {
                this.messages = new List<SimpleMessage>(64);
                this.Rows = new List<DataGridViewRow>(64);
            }

            /// <summary>
            /// Clears messages and rows together and sets RowCount back to zero, so the export text
            /// and the redisplayed grid stay in step.
            /// </summary>
            public void Reste()
            {
                this.messages.Clear();
                this.AutoScroll = false;
                this.RowCount = 0;
                this.Rows.Clear();
            }
            static SimpleMessageViewState instance = new SimpleMessageViewState();
        }

        #region 字段
        private System.ComponentModel.IContainer components;
        private GarveRel.Search.Presentation.Controls.SageGridView sageGridView;
        private System.Windows.Forms.DataGridViewImageColumn ColumnICO;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMessage;
        private System.Windows.Forms.CheckBox cbAutoScroll;
        private GarveRel.Search.Presentation.Controls.SageButton btnExportError;
        #endregion

        #region 构造
        public DownloadDialogSimpleMessage(GarveRel.SEMObjectManagement.ReportWorkerCondition condition)
            : base(condition)
        {
            this.InitializeComponent();
        }

        public DownloadDialogSimpleMessage(GarveRel.SEMObjects.SearchEngineType searchEngineType)
            : base(searchEngineType)
        {
            this.InitializeComponent();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Auto-scroll is forced on and the checkbox hidden, so newly appended rows always scroll
        /// into view; setting Checked also raises CheckedChanged, which copies the value into the
        /// shared state.
        /// </summary>
        protected override void DownloadDialog_Load(object sender, EventArgs e)
        {
            cbAutoScroll.Checked = true;
            cbAutoScroll.Visible = false;
            base.DownloadDialog_Load(sender, e);
        }

        protected override void RestoreViewByViewState()
        {
            // New rows are built from the kept cell values because each kept row object already
            // belongs to the grid it was first added to.
            Action action = () =>
            {
                // The values of rows kept in the shared view state are re-added when the dialog is
                // shown again, so a reopened dialog lists every message logged since the last reset.
                foreach (DataGridViewRow keptRow in DownloadDialogSimpleMessage.SimpleMessageViewState.Instance.Rows.ToArray())
                    this.sageGridView.Rows.Add(keptRow.Cells[0].Value, keptRow.Cells[1].Value);
            };
            this.UIProcedure(action);

            base.RestoreViewByViewState();
        }

        protected override void ResteViewState()
        {
            DownloadDialogSimpleMessage.SimpleMessageViewState.Instance.Reste();
            base.ResteViewState();
        }
        #endregion

        #region 界面
        /// <summary>
        /// The export button is enabled only once the download has ended, so the exported file
        /// holds the complete log.
        /// </summary>
        protected override void UpdateUIForDownloadEnd()
        {
            Action action = () =>
            {
                this.btnExportError.Enabled = true;
            };
            this.UIProcedure(action);
            base.UpdateUIForDownloadEnd();
        }
        #endregion

        #region 任务进度
        /// <summary>
        /// Only ReportWorkerChangedArgs carry a workgroup; it is cast directly, so a workgroup that
        /// is not an IReportStepable throws instead of being skipped.
        /// </summary>
        protected override void worker_ProcessChanged(object sender, GarveRel.SEMObjects.ProgressChangedArgs e)
        {
            GarveRel.SEMObjectManagement.ReportWorkerChangedArgs ev = e as GarveRel.SEMObjectManagement.ReportWorkerChangedArgs;
            if (ev != null)
            {
                this.HandlerReportStep((GarveRel.SEMObjects.IReportStepable)ev.Workgroup);
            }

            base.worker_ProcessChanged(sender, e);
        }

        /// <summary>
        /// Subscribes to a step's start, end and failure events; WorkgroupBase steps are not
        /// subscribed for ProcessChanged, so their intermediate progress is left out of the log.
        /// </summary>
        private void HandlerReportStep(GarveRel.SEMObjects.IReportStepable reportStep)
        {
            if (reportStep != null)
            {
                reportStep.ProcessFailed += new EventHandler<GarveRel.SEMObjects.ProgressFailedArgs>(reportStep_ProcessFailed);
                reportStep.ProcessEnded += new EventHandler<GarveRel.SEMObjects.ProgressEndedArgs>(reportStep_ProcessEnded);
                if (!(reportStep is GarveRel.SEMObjects.WorkgroupBase))
                    reportStep.ProcessChanged += new EventHandler<GarveRel.SEMObjects.ProgressChangedArgs>(reportStep_ProcessChanged);
                reportStep.ProcessStarted += new EventHandler<GarveRel.SEMObjects.ProgressStartedArgs>(reportStep_ProcessStarted);
            }
        }

        /// <summary>
        /// A null or empty sequence subscribes nothing; otherwise each step is passed to the
        /// single-step overload.
        /// </summary>
        private void HandlerReportStep(IEnumerable<GarveRel.SEMObjects.IReportStepable> reportSteps)
        {
            if (reportSteps != null && reportSteps.Count() > 0)
            {
                foreach (GarveRel.SEMObjects.IReportStepable step in reportSteps)
                {
                    this.HandlerReportStep(step);
                }
            }
        }

        /// <summary>
        /// Removing with a new delegate works because delegates compare equal by target and method,
        /// so this undoes exactly what HandlerReportStep added.
        /// </summary>
        private void ReleaseReportStepHandler(GarveRel.SEMObjects.IReportStepable reportStep)
        {
            if (reportStep != null)
            {
                reportStep.ProcessFailed -= new EventHandler<GarveRel.SEMObjects.ProgressFailedArgs>(reportStep_ProcessFailed);
                reportStep.ProcessEnded -= new EventHandler<GarveRel.SEMObjects.ProgressEndedArgs>(reportStep_ProcessEnded);
                if (!(reportStep is GarveRel.SEMObjects.WorkgroupBase))
                    reportStep.ProcessChanged -= new EventHandler<GarveRel.SEMObjects.ProgressChangedArgs>(reportStep_ProcessChanged);
                reportStep.ProcessStarted -= new EventHandler<GarveRel.SEMObjects.ProgressStartedArgs>(reportStep_ProcessStarted);
            }
        }

        /// <summary>
        /// Subscribing to the child steps when a step starts extends logging down a tree of nested
        /// steps as each level begins.
        /// </summary>
        void reportStep_ProcessStarted(object sender, GarveRel.SEMObjects.ProgressStartedArgs e)
        {
            this.AppendMessage(e.Message, false);
            this.HandlerReportStep(e.ChildStepObject);
        }

        void reportStep_ProcessChanged(object sender, GarveRel.SEMObjects.ProgressChangedArgs e)
        {
            this.AppendMessage(e.Message, false);
        }

        void reportStep_ProcessEnded(object sender, GarveRel.SEMObjects.ProgressEndedArgs e)
        {
            this.AppendMessage(e.Message, false);
        }

        /// <summary>
        /// Logs the failure as an error row, then detaches from the failed step so it adds no
        /// further messages.
        /// </summary>
        void reportStep_ProcessFailed(object sender, GarveRel.SEMObjects.ProgressFailedArgs e)
        {
            this.AppendMessage(e.Message,true);
            this.ReleaseReportStepHandler(sender as GarveRel.SEMObjects.IReportStepable);
        }
        #endregion

        private void cbAutoScroll_CheckedChanged(object sender, EventArgs e)
        {
            DownloadDialogSimpleMessage.SimpleMessageViewState.Instance.AutoScroll = cbAutoScroll.Checked;
        }

        /// <summary>
        /// Writes every logged message since the last reset, one per line in UTF-8, with errors
        /// prefixed as in SimpleMessage.ToString; nothing is written if the dialog is cancelled.
        /// </summary>
        private void btnExportError_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = SR.ExportErrorFile_Filter;
                sfd.FileName = string.Empty;
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.File.WriteAllLines(sfd.FileName, DownloadDialogSimpleMessage.SimpleMessageViewState.Instance.AllMessageToArray(), System.Text.Encoding.UTF8);
                    SageMessageBox.Show(SR.DownlaodPerformanceErrorInfoExportSuccess, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Locking on syncRoot keeps the message list and row list in the same order when step
        /// events arrive on several threads; the grid update is handed to UIProcedure because the
        /// caller may not be on the UI thread.
        /// </summary>
        private void AppendMessage(string message, bool isError)
        {
            lock (this.syncRoot)
            {
                DownloadDialogSimpleMessage.SimpleMessageViewState.Instance.AddMessag(isError, message);
                // Column 0 holds the icon chosen by GetImage for errors or normal messages, column
                // 1 the text, matching ColumnICO and ColumnMessage.
                DataGridViewRow row = new DataGridViewRow();
                row.Cells.AddRange(new DataGridViewCell[] { 
                    new DataGridViewImageCell() { Value = this.GetImage(isError) },
                    new DataGridViewTextBoxCell() { Value = message }
                });
                DownloadDialogSimpleMessage.SimpleMessageViewState.Instance.AddRow(row);

                Action action = () =>
                {
                    this.sageGridView.Rows.Add(row);
                    // Scrolling uses row.Index, which is only valid after the row has been added
                    // to the grid on the line above.
                    if (this.cbAutoScroll.Checked)
                        this.sageGridView.FirstDisplayedScrollingRowIndex = row.Index;
                };

                this.UIProcedure(action);
            }
        }
        /// <summary>
        /// Disposes the designer component container before the base dialog releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器代码

        /// <summary>
        /// Designer layout: the grid is read-only, its headers are hidden and the icon column is
        /// frozen; spbMain gets a maximum of 1000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadDialogSimpleMessage));
            this.sageGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.ColumnICO = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbAutoScroll = new System.Windows.Forms.CheckBox();
            this.btnExportError = new GarveRel.Search.Presentation.Controls.SageButton();
            ((System.ComponentModel.ISupportInitialize)(this.sageGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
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
            this.sageGridView.MultiSelect = false;
            this.sageGridView.Name = "sageGridView";
            this.sageGridView.ReadOnly = true;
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExportError);
            this.Controls.Add(this.sageGridView);
            this.Controls.Add(this.cbAutoScroll);
            this.Name = "DownloadDialogSimpleMessage";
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

        #endregion
    }
}
