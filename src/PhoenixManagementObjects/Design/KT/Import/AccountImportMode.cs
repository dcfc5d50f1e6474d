/*
 * Lets the user choose how an account is imported: its whole structure, or a single campaign, ad
 * group and target categories picked in a ComboSelectionCtrl, with data fetched locally or from
 * the server. Choosing keyword mode loads the account's campaigns on the TaskRunner, caches them
 * by account ID, and builds the selection control. OnImport picks an IImport from the current mode
 * and selection, then starts a background worker that waits on an AutoResetEvent handed to
 * Monitor.Start before running the import. SetAccount must be called first, since the loading and
 * import paths use the current account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.Shared.CultureChanger;
using Monitor = GarveRel.SEMObjectManagement.KT.Monitor.Monitor;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    public class AccountImportMode : UserControl
    {
        /// <summary>
        /// Set by OnImport and read on the worker thread; when it is null the worker does nothing.
        /// </summary>
        private IImport importService;
        /// <summary>
        /// Written by the worker thread with the result of Import and returned by OnImport.
        /// </summary>
        private bool importSuccessful;
        private BackgroundWorker worker;
        /// <summary>
        /// Called with +80 when the selection control is added and -80 when it is removed, so the
        /// host can grow and shrink by the same amount.
        /// </summary>
        public Action<int> AdjustSize;
        public Action RefreshUI;

        private SEMAccountBase currentAccount;
        private ComboSelectionCtrl cbSelCtrl;
        /// <summary>
        /// The worker blocks on this event before importing; the same event is passed to
        /// Monitor.Start, so the import begins only once it is set.
        /// </summary>
        AutoResetEvent autoMonitorEvent = new AutoResetEvent(false);
        /// <summary>
        /// Campaigns already loaded, keyed by account ID, so switching back to keyword mode does
        /// not fetch them again.
        /// </summary>
        Dictionary<long, IEnumerable<SEMObjectBase>> hasLoadedAccountDataMap = new Dictionary<long, IEnumerable<SEMObjectBase>>();
        /// <summary>
        /// True while combo index 0 (local fetch) is selected; passed to both the data service and
        /// the import providers.
        /// </summary>
        private bool preferNative = true;

        private IContainer components;
        private Label accountLable;
        private ComboBox fetchModeCombobox;
        private RadioButton importByStructRadioBtn;
        private RadioButton importByKeywordRadioBtn;
        private Label accountNameLable;

        public AccountImportMode()
        {
            InitializeComponent();

            // Double buffering and user painting keep the separator lines drawn in OnPaint free of
            // flicker on resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // InitControl uses the child controls, so it must run after InitializeComponent.
            InitControl();
            InitBackWorker();
        }

        private void InitControl()
        {
            // Item order matters because preferNative is derived from index 0 being the local
            // fetch.
            fetchModeCombobox.Items.Add(SR.KT_Local_Fetch);
            fetchModeCombobox.Items.Add(SR.KT_Server_Fetch);
            // Set before the SelectedIndexChanged handler is attached, so preferNative keeps its
            // initial true and the cache is not cleared here.
            fetchModeCombobox.SelectedIndex = 0;

            importByStructRadioBtn.Checked = true;
            importByStructRadioBtn.Click += new EventHandler(importByStructRadioBtn_Click);
            importByKeywordRadioBtn.Click += new EventHandler(importByKeywordRadioBtn_Click);

            // Cached campaigns came from the other source, so a fetch mode change discards them.
            fetchModeCombobox.SelectedIndexChanged += (a, c) =>
            {
                preferNative = fetchModeCombobox.SelectedIndex == 0;
                hasLoadedAccountDataMap.Clear();
            };
        }

        private void InitBackWorker()
        {
            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += (a, c) =>
                {
                    // The background thread copies the app culture so localized strings and
                    // messages match the UI.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                    autoMonitorEvent.WaitOne();
                    if (importService != null)
                    {
                        importSuccessful = importService.Import();
                    }
                };
            // Raised after DoWork finishes, including when it throws, so the monitor is stopped on
            // both paths.
            worker.RunWorkerCompleted += (a, c) =>
            {
                Monitor.MonitorInstance.Stop();
            };
        }

        /// <summary>
        /// Structure mode is always ready; keyword mode is ready only once a selection control
        /// exists and reports itself ready.
        /// </summary>
        public bool ReadyForImport
        {
            get
            {
                if (importByStructRadioBtn.Checked)
                {
                    return true;
                }

                if (importByKeywordRadioBtn.Checked && cbSelCtrl != null && cbSelCtrl.ReadyForImport)
                {
                    return true;
                }

                return false;
            }
        }

        void importByKeywordRadioBtn_Click(object sender, System.EventArgs e)
        {
            // Click can fire without the button becoming checked, so only a checked button
            // triggers loading.
            if (!importByKeywordRadioBtn.Checked)
            {
                return;
            }
            if (currentAccount == null)
            {
                return;
            }

            IEnumerable<SEMObjectBase> camps = null;
            // On a cache miss the campaigns are loaded on the TaskRunner while this thread waits
            // on autoLoadEvent for the result.
            if (!hasLoadedAccountDataMap.ContainsKey(currentAccount.ID))
            {
                bool hasError = false;
                AutoResetEvent autoLoadEvent = new AutoResetEvent(false);
                Action task = () =>
                {
                    try
                    {
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                        TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                        TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                        // The 0.3 progress step is ended at once, so only the 0.7 step spans the
                        // campaign fetch.
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.3));

                        var loadcampTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.7);
                        EditorDataService service = new EditorDataService(currentAccount, preferNative);
                        camps = service.GetAllCampaigns(false);
                        // Checked again before Add because Dictionary.Add throws on a duplicate
                        // key.
                        if (!hasLoadedAccountDataMap.ContainsKey(currentAccount.ID))
                        {
                            hasLoadedAccountDataMap.Add(currentAccount.ID, camps);
                        }
                        TaskRunner.TaskRunnerInstance.EndProgressTask(loadcampTask);

                        TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                        TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                    }
                    catch (Exception ex)
                    {
                        camps = null;
                        string msg = ex.Message;
                        // Keeps only the text after the marker: "x_code123 bad" becomes "123 bad",
                        // since 5 is the length of "_code".
                        if (msg.Contains("_code"))
                        {
                            int pos = msg.IndexOf("_code");
                            msg = msg.Substring(pos + 5);
                        }
                        SafeDialogService.ShowDialog(msg, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        hasError = true;
                    }
                    finally
                    {
                        // Set in finally so the waiting thread is released even when loading
                        // fails.
                        autoLoadEvent.Set();
                    }
                };
                TaskRunner.TaskRunnerInstance.RunAction2(task, false, true, SR.KT_Getting_Account_Details, 0, true);
                // camps and hasError are read only after this wait, once the task has written
                // them.
                autoLoadEvent.WaitOne();
                // On failure no selection control is built; the UI is just refreshed.
                if (hasError)
                {
                    OnRefreshUI();
                    return;
                }
            }
            else
            {
                camps = hasLoadedAccountDataMap[currentAccount.ID];
            }

            LoadComboSelectionControl(camps);
            OnRefreshUI();
        }

        void importByStructRadioBtn_Click(object sender, System.EventArgs e)
        {
            UnloadComboSelectionControl();
            OnRefreshUI();
        }

        private void OnRefreshUI()
        {
            if (RefreshUI != null)
            {
                RefreshUI();
            }
        }

        private void LoadComboSelectionControl(IEnumerable<SEMObjectBase> camps)
        {
            // A missing or empty campaign list shows a warning and leaves no selection control.
            if (camps == null || 0 >= camps.Count())
            {
                SageMessageBox.Show(SR.KT_Account_Empty_Info, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Only one selection control exists at a time; an existing one is kept as is.
            if (cbSelCtrl == null)
            {
                Cursor old = Cursor;
                Cursor = Cursors.WaitCursor;
                cbSelCtrl = new ComboSelectionCtrl(currentAccount, camps);
                // Placed below the dotted separators that OnPaint draws at y 70 and 106.
                cbSelCtrl.Location = new System.Drawing.Point(25, 140);
                cbSelCtrl.NeedRefreshUI = this.OnRefreshUI;
                Controls.Add(cbSelCtrl);
                if (AdjustSize != null)
                {
                    AdjustSize(80);
                }
                Cursor = old;
            }
        }

        private void UnloadComboSelectionControl()
        {
            if (cbSelCtrl != null)
            {
                Controls.Remove(cbSelCtrl);
                // Clearing the reference lets the next keyword click build a fresh control for the
                // current account.
                cbSelCtrl = null;
                if (AdjustSize != null)
                {
                    AdjustSize(-80);
                }
            }
        }

        public bool OnImport()
        {
            if (importByStructRadioBtn.Checked)
            {
                importService = ImportModeObjectProvider.GetImport(currentAccount, preferNative);
            }

            // In keyword mode a campaign alone gives a campaign import; a campaign plus an ad
            // group also needs both target categories; any other selection leaves importService
            // null and nothing runs.
            if (importByKeywordRadioBtn.Checked)
            {
                importService = null;
                if (cbSelCtrl.SelectedCampaign != null && cbSelCtrl.SelectedAdGroup == null)
                {
                    importService = ImportModeObjectProvider.GetImport(currentAccount, cbSelCtrl.SelectedCampaign, preferNative);
                }

                if (cbSelCtrl.SelectedCampaign != null && cbSelCtrl.SelectedAdGroup != null)
                {
                    SEMCategoryBase targetPlatformCategory = null;
                    SEMCategoryBase targetDeviceCategory = null;
                    cbSelCtrl.GetTargetCategory(out targetPlatformCategory, out targetDeviceCategory);
                    if (targetPlatformCategory != null && targetDeviceCategory != null)
                    {
                        importService = ImportModeObjectProvider.GetImport(currentAccount,
                            cbSelCtrl.SelectedCampaign, cbSelCtrl.SelectedAdGroup,
                            targetPlatformCategory, targetDeviceCategory, preferNative);
                    }
                }
            }

            if (importService != null)
            {
                // Waits for a previous run to finish, pumping messages with DoEvents so the UI
                // keeps responding, with a wait cursor while busy.
                Cursor old = Cursor;
                if (worker.IsBusy)
                {
                    Cursor = Cursors.WaitCursor;
                }
                while (worker.IsBusy)
                {
                    Application.DoEvents();
                }
                Cursor = old;

                // The worker starts before Monitor.Start, but it blocks on autoMonitorEvent, so
                // Import cannot begin early.
                worker.RunWorkerAsync();
                Monitor.MonitorInstance.Cancel += OnCancel;
                Monitor.MonitorInstance.Start(SR.KT_Wait, SR.KT_Import_To_Lexicon, autoMonitorEvent);
            }

            // Disposes the worker and empties the campaign cache, then returns whatever
            // importSuccessful holds at this point.
            ReleaseResource();
            return importSuccessful;
        }

        public void SetAccount(SEMAccountBase account)
        {
            // A null account is ignored, and the previous account and label stay in place.
            if (account == null)
            {
                return;
            }

            accountNameLable.Text = account.Name;
            currentAccount = account;

            // Setting Checked in code does not raise Click, so the selection control is unloaded
            // explicitly.
            importByStructRadioBtn.Checked = true;
            if (cbSelCtrl != null)
            {
                UnloadComboSelectionControl();
            }
        }

        public void ReleaseResource()
        {
            if (worker != null)
            {
                worker.Dispose();
            }
            hasLoadedAccountDataMap.Clear();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Draws a solid blue line under the header at y 30 and dotted grey separators at y 70
            // and 106, inset 10 pixels from each side.
            Pen blueLine = new Pen(new SolidBrush(Color.FromArgb(168, 204, 237)));
            Pen greyLine = new Pen(Color.FromArgb(204, 204, 204), 1);
            greyLine.DashStyle = DashStyle.Dot;
            g.DrawLine(blueLine, new Point(0, 30), new Point(this.Width, 30));
            g.DrawLine(greyLine, new Point(10, 70), new Point(this.Width - 10, 70));
            g.DrawLine(greyLine, new Point(10, 106), new Point(this.Width - 10, 106));
            base.OnPaint(e);
        }

        private void OnCancel()
        {
            // Only sets the shared cancel flag; nothing here stops the worker.
            ImportTaskResult.Instance.IsCancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and applies localized text and layout from the resource file;
        /// InitControl depends on these controls existing.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountImportMode));
            this.accountLable = new Label();
            this.fetchModeCombobox = new ComboBox();
            this.importByStructRadioBtn = new RadioButton();
            this.importByKeywordRadioBtn = new RadioButton();
            this.accountNameLable = new Label();
            this.SuspendLayout();
            // 
            // accountLable
            // 
            this.accountLable.AccessibleDescription = null;
            this.accountLable.AccessibleName = null;
            resources.ApplyResources(this.accountLable, "accountLable");
            this.accountLable.Font = null;
            this.accountLable.Name = "accountLable";
            // 
            // fetchModeCombobox
            // 
            this.fetchModeCombobox.AccessibleDescription = null;
            this.fetchModeCombobox.AccessibleName = null;
            resources.ApplyResources(this.fetchModeCombobox, "fetchModeCombobox");
            this.fetchModeCombobox.BackgroundImage = null;
            this.fetchModeCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fetchModeCombobox.Font = null;
            this.fetchModeCombobox.FormattingEnabled = true;
            this.fetchModeCombobox.Name = "fetchModeCombobox";
            // 
            // importByStructRadioBtn
            // 
            this.importByStructRadioBtn.AccessibleDescription = null;
            this.importByStructRadioBtn.AccessibleName = null;
            resources.ApplyResources(this.importByStructRadioBtn, "importByStructRadioBtn");
            this.importByStructRadioBtn.BackgroundImage = null;
            this.importByStructRadioBtn.Font = null;
            this.importByStructRadioBtn.Name = "importByStructRadioBtn";
            this.importByStructRadioBtn.TabStop = true;
            this.importByStructRadioBtn.UseVisualStyleBackColor = true;
            // 
            // importByKeywordRadioBtn
            // 
            this.importByKeywordRadioBtn.AccessibleDescription = null;
            this.importByKeywordRadioBtn.AccessibleName = null;
            resources.ApplyResources(this.importByKeywordRadioBtn, "importByKeywordRadioBtn");
            this.importByKeywordRadioBtn.BackgroundImage = null;
            this.importByKeywordRadioBtn.Font = null;
            this.importByKeywordRadioBtn.Name = "importByKeywordRadioBtn";
            this.importByKeywordRadioBtn.TabStop = true;
            this.importByKeywordRadioBtn.UseVisualStyleBackColor = true;
            // 
            // accountNameLable
            // 
            this.accountNameLable.AccessibleDescription = null;
            this.accountNameLable.AccessibleName = null;
            resources.ApplyResources(this.accountNameLable, "accountNameLable");
            this.accountNameLable.Name = "accountNameLable";
            // 
            // AccountImportMode
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.accountNameLable);
            this.Controls.Add(this.importByKeywordRadioBtn);
            this.Controls.Add(this.importByStructRadioBtn);
            this.Controls.Add(this.fetchModeCombobox);
            this.Controls.Add(this.accountLable);
            this.Font = null;
            this.Name = "AccountImportMode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
