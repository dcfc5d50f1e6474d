/*
 * Runs the validation step of an import wizard: on entry it reads the sheet and template inputs,
 * optionally validates the read objects on a BackgroundWorker, and binds the result to the preview
 * control. Engine progress events arrive on the worker thread and are marshalled onto the status
 * row through Invoke. Two flags, canImport and isValidationComplete, drive the Next and Finish
 * buttons. Engine event handlers are attached on entry and detached on leave or handle
 * destruction. Cancelling blocks until the worker stops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.WizardFramework;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    /// <summary>
    /// Second step of the Phoenix import wizard, the twin of BeidouImportValidationWizardPage:
    /// validates the pre-scanned objects in the background, then shows the new, updated, deleted
    /// and ignored objects in the preview. Next and Finish stay off until validation leaves
    /// something to import, update or delete.
    /// </summary>
    public class ImportValidationWizardPage : WizardPage, IImportDisposableDelegate, IImportWizardPageCancel
    {
        /// <summary>
        /// Set only when validation completes without a user cancel, or by a later ValidatyChanged
        /// event, so it starts false until a run succeeds.
        /// </summary>
        bool canImport = false; // 是否可以导入

        /// <summary>
        /// False from construction and whenever a run starts, true once a run completes or when
        /// entry skips validation; Finish stays off while it is false.
        /// </summary>
        bool isValidationComplete;

        #region Public property
        /// <summary>
        /// Filled on entry with an as-cast of Wizard.Inputs["Source"]; its SheetType decides
        /// whether the unrecognized rows are restored after validation.
        /// </summary>
        public SheetParameter SheetParameter { get; set; }

        /// <summary>
        /// 当前的模板参数
        /// </summary>
        public TemplateParameter TemplateParameter { get; set; }
        #endregion

        /// <summary>
        /// Chains to the wizard constructor with a null wizard.
        /// </summary>
        public ImportValidationWizardPage()
            : this(null)
        {
        }

        /// <summary>
        /// The page starts with validation marked incomplete, so Finish is off until a run
        /// finishes.
        /// </summary>
        public ImportValidationWizardPage(WizardFrameForm wizard)
            : base(wizard)
        {
            InitializeComponent();
            isValidationComplete = false;
        }

        /// <summary>
        /// Each entry re-reads the inputs and reattaches the progress handler through Initialized
        /// before any validation starts.
        /// </summary>
        public override void OnEnterWizardPage()
        {
            base.OnEnterWizardPage();
            Initialized();
            // Gray while validating. The design-time green is restored on leave.
            this.progressBar.BarColor = Color.Gray;
            this.SheetParameter = Wizard.Inputs["Source"] as SheetParameter;
            this.TemplateParameter = Wizard.Inputs["TemplateParameter"] as TemplateParameter;
            // The title uses the display text of the template's object type, so TemplateParameter
            // must be present in the inputs.
            base.PageTitle = SR.Import_ValidatePageTitle(SEMObjectUtils.GetObjectTypeText(TemplateParameter.ObjectType));

            bool needValidation = (bool)Wizard.Inputs["NeedValidation"];
            if (needValidation)
            {
                isValidationComplete = false;
                // RunWorkerAsync throws while the worker is busy, so a run still in progress is
                // left to finish.
                if (!backgroundWorkerValidate.IsBusy)
                {
                    // The flag is cleared before a new run because NextCanBeEnabled and the
                    // completion handler both read it, and a stale cancel would otherwise suppress
                    // the new results.
                    ReadExcelEngine.UserCancel = false;
                    backgroundWorkerValidate.RunWorkerAsync();
                }
            }
            else
            {
                // No validation run means the earlier results stand.
                isValidationComplete = true;
                SetFinishButtonEnable(FinishCanBeEnabled());
            }
            Wizard.SetCurrentPageInfo(1);
        }

        /// <summary>
        /// The bar colour and handlers are reset on every leave, in either direction.
        /// </summary>
        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            this.progressBar.BarColor = Color.FromArgb(0, 211, 40);
            // Detaches engine events so progress from later steps does not reach this page.
            Release();
            base.OnLeaveWizardPage(e, isForward);
            // Going back disables Finish.
            if (!isForward)
            {
                SetFinishButtonEnable(false);
            }
        }

        /// <summary>
        /// Both flags must hold: for example, a finished run that found zero objects leaves
        /// canImport false, so Finish stays off.
        /// </summary>
        public override bool FinishCanBeEnabled()
        {
            return isValidationComplete && canImport;
        }

        /// <summary>
        /// Unlike Finish, this does not wait for isValidationComplete; any user cancel turns Next
        /// off until the next run clears the flag.
        /// </summary>
        public override bool NextCanBeEnabled()
        {
            return !ReadExcelEngine.UserCancel && canImport;
        }

        /// <summary>
        /// Handlers are detached here too, because the engine's event lists would otherwise keep
        /// referencing this page.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Release();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The progress bar is shown for every event; only InvalidDate hides it again. Error and
        /// start-of-operation events update just the message text.
        /// </summary>
        private void ReadExcelEngine_ReadProcessChanged(ImportProcess process, int currentIndex, int total)
        {
            ReportProcess(ImportWizardHelper.GetProcess(process));
            ShowProgressBar(true);
            switch (process)
            {
                case ImportProcess.PreScanStart:
                case ImportProcess.ValidateStart:
                    ReportProcess(0, 0);
                    break;
                case ImportProcess.PreScanEnd:
                case ImportProcess.ValidateEnd:
                case ImportProcess.OperationEnd:
                case ImportProcess.ValidateProcess:
                case ImportProcess.CreatingParent:
                case ImportProcess.Creating:
                case ImportProcess.Deleting:
                case ImportProcess.Updating:
                    ReportProcess(currentIndex, total);
                    break;
                case ImportProcess.ValidateError:
                case ImportProcess.OperationError:
                case ImportProcess.OperationStart:
                    break;
                case ImportProcess.InvalidDate:
                    ShowProgressBar(false);
                    break;
            }
        }

        /// <summary>
        /// The work runs on a pool thread, and any exception it throws reaches RunWorkerCompleted
        /// as e.Error.
        /// </summary>
        private void backgroundWorkerValidate_DoWork(object sender, DoWorkEventArgs e)
        {
            // The pool thread does not take the UI thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            ImportWizardHelper.ShowWaitCursor(Wizard);
            SetFinishButtonEnable(false);
            var tempTable = ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable;
            // Import and Both validate for import; every other operation type validates for
            // delete.
            if (ReadExcelEngine.OperateType == DestinationType.Import ||
                ReadExcelEngine.OperateType == DestinationType.Both)
            {
                ReadExcelEngine.ValidateForImport();
            }
            else
            {
                ReadExcelEngine.ValidateForDelete();
            }
            // Validation may replace UnRecognizedTable; table sheets keep the rows that were read.
            if (SheetParameter.SheetType == SourceType.Table)
            {
                ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable = tempTable;
            }
        }

        /// <summary>
        /// When the worker was started from the UI thread, this handler runs on that thread. An
        /// error is reported, but unless the user cancelled, the preview is still bound and
        /// canImport recomputed.
        /// </summary>
        private void backgroundWorkerValidate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ImportWizardHelper.DisposeWaitCursor(Wizard);
            if (e.Error != null)
            {
                ReportProcess(ImportWizardHelper.GetProcess(ImportProcess.ValidateError));
                ReportProcess(0, 0);
                SageMessageBox.Show(this, ImportWizardHelper.GetProcess(ImportProcess.OperationError) + e.Error.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Nothing is applied after a user cancel, so canImport keeps its previous value.
            if (!ReadExcelEngine.UserCancel)
            {
                // The message handed to RevertIgnoredObject depends on whether this is a
                // delete-only run.
                if (ReadExcelEngine.OperateType == DestinationType.Delete)
                {
                    ReadExcelEngine.ImportManager.RevertIgnoredObject(SR.Import_Delete_NoDuplicated_Message);
                }
                else
                {
                    ReadExcelEngine.ImportManager.RevertIgnoredObject(SR.Import_DuplicateInLocal);
                }
                // The manager must be set before the object: PreviewObject splits the new parents
                // into the manager's lists.
                previewRead.ImportManager = ReadExcelEngine.ImportManager;
                previewRead.PreviewObject = ReadExcelEngine.ImportManager.ReadObject;
                // Cleared so coming back to this page does not rerun validation.
                Wizard.Inputs["NeedValidation"] = false;
                ReadObject readObject = ReadExcelEngine.ImportManager.ReadObject;
                // Any pending change counts: for example 0 new, 2 updated, 0 deleted and 0 changed
                // gives canImport true, while all zeros give false.
                canImport = readObject.NewObjects.Count + readObject.UpdateObjects.Count +
                            readObject.DeleteObjects.Count + readObject.ChangedObjects.Count > 0;
                // Later validity changes (the user unticking a group) override the count.
                readObject.ValidatyChanged += ReadObject_ValidatyChanged;
            }
            isValidationComplete = true;
            SetFinishButtonEnable(FinishCanBeEnabled());
        }

        /// <summary>
        /// The event's Enabled value replaces canImport outright, without recounting the objects.
        /// </summary>
        void ReadObject_ValidatyChanged(object sender, ValidatyEventArgs e)
        {
            canImport = e.Enabled;
            SetFinishButtonEnable(FinishCanBeEnabled());
        }

        /// <summary>
        /// Updates are dropped while the page is hidden. Invoke blocks the calling worker until the
        /// UI thread has set the label.
        /// </summary>
        void ReportProcess(string message)
        {
            if (!Visible) return;
            Action<string> setMessage = msg =>
            {
                labelMessage.Text = msg;
            };
            if (statusStrip.InvokeRequired)
            {
                Invoke(setMessage, new object[] { message });
            }
            else
            {
                setMessage(message);
            }
        }

        /// <summary>
        /// For example, current 3 and total 8 show "3/8" and set the bar to 300 / 8 = 37. A total
        /// of 0 shows 0 instead of dividing by zero.
        /// </summary>
        void ReportProcess(int current, int total)
        {
            if (!Visible) return;
            Action<int, int> setValidatingProcess = (i, j) =>
                {
                    labelProcess.Text = string.Format("{0}/{1}", i, j);
                    progressBar.Value = j == 0 ? 0 : (i * 100) / j;
                };
            if (statusStrip.InvokeRequired)
            {
                Invoke(setValidatingProcess, new object[] { current, total });
            }
            else
            {
                setValidatingProcess(current, total);
            }
        }

        /// <summary>
        /// Hiding the bar also blanks the count label, so a stale "n/m" is not left beside an empty
        /// bar.
        /// </summary>
        void ShowProgressBar(bool visible)
        {
            Action action = () =>
                {
                    progressBar.Visible = visible;
                    if (!visible) labelProcess.Text = string.Empty;
                };
            if (statusStrip.InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        #region IImportDisposableDelegate Members

        /// <summary>
        /// Paired with Release; entry calls this and leave or handle destruction undoes it.
        /// </summary>
        public void Initialized()
        {
            ReadExcelEngine.ReadProcessChanged += ReadExcelEngine_ReadProcessChanged;
        }

        /// <summary>
        /// The null checks cover leaving before any validation has produced a manager or read
        /// object.
        /// </summary>
        public void Release()
        {
            ReadExcelEngine.ReadProcessChanged -= ReadExcelEngine_ReadProcessChanged;
            if (ReadExcelEngine.ImportManager != null && ReadExcelEngine.ImportManager.ReadObject != null)
            {
                ReadExcelEngine.ImportManager.ReadObject.ValidatyChanged -= ReadObject_ValidatyChanged;
            }
        }

        #endregion

        #region IImportWizardPageCancel Members

        /// <summary>
        /// When no worker is running, e is left untouched and the cancel goes ahead at once.
        /// </summary>
        public void OnCancel(CancelEventArgs e)
        {
            if (backgroundWorkerValidate.IsBusy)
            {
                // Hold the cancel while the worker winds down; pump messages because the worker
                // reports through Invoke.
                e.Cancel = true;
                ImportWizardHelper.ShowWaitCursor(Wizard);
                ReportProcess(SR.Import_Canceling);
                // Setting this flag also makes the completion handler skip binding results and
                // turns Next off.
                ReadExcelEngine.UserCancel = true;
                // Polls every 100 ms until the worker has finished, then clears e.Cancel so the
                // wizard's cancel proceeds.
                while (backgroundWorkerValidate.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Reports whether a validation run is still in progress.
        /// </summary>
        public bool IsBusy()
        {
            return backgroundWorkerValidate.IsBusy;
        }

        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; engine handlers are detached
            // separately through Release.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar = new GarveRel.Search.Presentation.Controls.CustomProgressBar();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelProcess = new System.Windows.Forms.Label();
            this.panelPrescan = new System.Windows.Forms.Panel();
            this.previewRead = new GarveRel.Search.AdManagement.PreviewRead();
            this.backgroundWorkerValidate = new System.ComponentModel.BackgroundWorker();
            this.panelBottom.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panelPrescan.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.AccessibleName = "panelBottom";
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelBottom.AutoSize = true;
            this.panelBottom.Controls.Add(this.statusStrip);
            this.panelBottom.Location = new System.Drawing.Point(0, 448);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(600, 24);
            this.panelBottom.TabIndex = 4;
            // 
            // statusStrip
            // 
            this.statusStrip.AccessibleName = "statusStrip";
            this.statusStrip.AutoSize = true;
            this.statusStrip.ColumnCount = 3;
            this.statusStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusStrip.Controls.Add(this.progressBar, 1, 0);
            this.statusStrip.Controls.Add(this.labelMessage, 0, 0);
            this.statusStrip.Controls.Add(this.labelProcess, 2, 0);
            this.statusStrip.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.statusStrip.Location = new System.Drawing.Point(4, 2);
            this.statusStrip.Margin = new System.Windows.Forms.Padding(0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RowCount = 1;
            this.statusStrip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusStrip.Size = new System.Drawing.Size(433, 22);
            this.statusStrip.TabIndex = 18;
            // 
            // progressBar
            // 
            this.progressBar.AccessibleDescription = "progressBar";
            this.progressBar.AccessibleName = "progressBar";
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.progressBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBar.Location = new System.Drawing.Point(54, 2);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(280, 18);
            this.progressBar.TabIndex = 1;
            // 
            // labelMessage
            // 
            this.labelMessage.AccessibleDescription = "labelMessage";
            this.labelMessage.AccessibleName = "labelMessage";
            this.labelMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelMessage.AutoSize = true;
            this.labelMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelMessage.Location = new System.Drawing.Point(0, 4);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(54, 14);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "message";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelProcess
            // 
            this.labelProcess.AccessibleDescription = "labelProcess";
            this.labelProcess.AccessibleName = "labelProcess";
            this.labelProcess.AutoEllipsis = true;
            this.labelProcess.AutoSize = true;
            this.labelProcess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelProcess.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProcess.Location = new System.Drawing.Point(334, 4);
            this.labelProcess.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.labelProcess.Name = "labelProcess";
            this.labelProcess.Size = new System.Drawing.Size(26, 14);
            this.labelProcess.TabIndex = 3;
            this.labelProcess.Text = "0/0";
            this.labelProcess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPrescan
            // 
            this.panelPrescan.AutoScroll = true;
            this.panelPrescan.Controls.Add(this.previewRead);
            this.panelPrescan.Location = new System.Drawing.Point(0, 0);
            this.panelPrescan.Margin = new System.Windows.Forms.Padding(0);
            this.panelPrescan.MaximumSize = new System.Drawing.Size(730, 447);
            this.panelPrescan.MinimumSize = new System.Drawing.Size(730, 447);
            this.panelPrescan.Name = "panelPrescan";
            this.panelPrescan.Size = new System.Drawing.Size(730, 447);
            this.panelPrescan.TabIndex = 5;
            // 
            // previewRead
            // 
            this.previewRead.AccessibleName = "previewRead";
            this.previewRead.AutoScroll = true;
            this.previewRead.AutoSize = true;
            this.previewRead.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.previewRead.BackColor = System.Drawing.Color.White;
            this.previewRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewRead.Font = new System.Drawing.Font("Tahoma", 9F);
            this.previewRead.Location = new System.Drawing.Point(0, 0);
            this.previewRead.Margin = new System.Windows.Forms.Padding(0);
            this.previewRead.MinimumSize = new System.Drawing.Size(730, 447);
            this.previewRead.Name = "previewRead";
            this.previewRead.Size = new System.Drawing.Size(730, 447);
            this.previewRead.TabIndex = 1;
            // 
            // backgroundWorkerValidate
            // 
            this.backgroundWorkerValidate.WorkerSupportsCancellation = true;
            this.backgroundWorkerValidate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerValidate_DoWork);
            this.backgroundWorkerValidate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerValidate_RunWorkerCompleted);
            // 
            // ImportValidationWizardPage
            // 
            this.AccessibleName = "ImportFromSheet";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPrescan);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "ImportValidationWizardPage";
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panelPrescan.ResumeLayout(false);
            this.panelPrescan.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Panel panelBottom;
        private Panel panelPrescan;
        /// <summary>
        /// Shows the validated objects once the completion handler assigns its ImportManager and
        /// then its PreviewObject.
        /// </summary>
        private PreviewRead previewRead;
        /// <summary>
        /// Runs the validation; its DoWork and RunWorkerCompleted handlers are wired in
        /// InitializeComponent.
        /// </summary>
        private BackgroundWorker backgroundWorkerValidate;
        /// <summary>
        /// A table layout used as the status row, and the control whose InvokeRequired decides
        /// whether updates are marshalled.
        /// </summary>
        private TableLayoutPanel statusStrip;
        /// <summary>
        /// Gray during validation and green again after leave; its value is the integer percent
        /// computed in ReportProcess.
        /// </summary>
        private CustomProgressBar progressBar;
        private Label labelMessage;
        /// <summary>
        /// Shows the "current/total" count, and is cleared whenever the progress bar is hidden.
        /// </summary>
        private Label labelProcess;
        #endregion
    }
}
