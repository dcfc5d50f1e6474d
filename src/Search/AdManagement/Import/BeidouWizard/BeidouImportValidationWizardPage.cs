/*
 * Runs validation of the sheet data that earlier wizard steps read, on a background worker, and
 * shows its progress in a status strip below a preview panel. On entry the page reads the source,
 * template and NeedValidation flag from Wizard.Inputs, subscribes to the engine's progress event
 * and starts the worker. When the worker completes, the completion handler reverts ignored objects
 * and settles conflicts with existing exclude sites or words. It then fills the preview, works out
 * whether anything can be imported, and subscribes to later validity changes. The canImport and
 * isValidationComplete fields decide whether Next and Finish are allowed. Release removes both
 * event handlers when the page is left or its handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.TabPages.GroupMarketPages;
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Import.Wizard;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.WizardFramework;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    /// <summary>
    /// Wizard page that validates the read objects, previews them and gates the Next and Finish
    /// buttons on the result.
    /// </summary>
    public class BeidouImportValidationWizardPage : WizardPage, IImportDisposableDelegate, IImportWizardPageCancel
    {
        /// <summary>
        /// True when at least one new, update, delete or changed object remains; it is set after
        /// validation, after conflict handling and by ValidatyChanged events.
        /// </summary>
        bool canImport = false; // 是否可以导入

        private ConvertSheetlUtils convertUtils;

        /// <summary>
        /// False while a validation run is pending, true once it completes or when entry skips
        /// validation; Finish needs it together with canImport.
        /// </summary>
        bool isValidationComplete;

        #region Public property
        /// <summary>
        /// Filled from Wizard.Inputs["Source"] on entry; its SheetType decides whether the
        /// unrecognized table is put back after validation.
        /// </summary>
        public SheetParameter SheetParameter { get; set; }

        public TitleObject SheetTitle { get; set; }

        /// <summary>
        /// 当前的模板参数
        /// </summary>
        public TemplateParameter TemplateParameter { get; set; }
        #endregion

        /// <summary>
        /// Parameterless constructor, passing a null wizard to the main constructor.
        /// </summary>
        public BeidouImportValidationWizardPage()
            : this(null)
        {
        }

        public BeidouImportValidationWizardPage(WizardFrameForm wizard)
            : base(wizard)
        {
            InitializeComponent();
            convertUtils = new ConvertSheetlUtils();
            isValidationComplete = false;
        }

        /// <summary>
        /// Sets up the page each time it is shown and either starts validation or restores the
        /// stored Finish state.
        /// </summary>
        public override void OnEnterWizardPage()
        {
            base.OnEnterWizardPage();
            // Subscribes to progress before the worker starts, so the first events of the run
            // reach the labels.
            Initialized();
            // The bar is gray while this page is shown; leaving the page restores the green set in
            // the designer.
            this.progressBar.BarColor = Color.Gray;
            this.SheetParameter = Wizard.Inputs["Source"] as SheetParameter;
            this.TemplateParameter = Wizard.Inputs["TemplateParameter"] as TemplateParameter;
            // Expects a TemplateParameter in the inputs, because its ObjectType is read here at
            // once.
            base.PageTitle = SR.Import_ValidatePageTitle(SEMObjectUtils.GetObjectTypeText(TemplateParameter.ObjectType));

            // The flag is unboxed directly, so it must be stored as a bool. A finished run sets it
            // to false, which makes later visits skip revalidation.
            bool needValidation = (bool)Wizard.Inputs["NeedValidation"];
            if (needValidation)
            {
                isValidationComplete = false;
                // RunWorkerAsync throws if the worker is already running, so a busy worker is left
                // alone.
                if (!backgroundWorkerValidate.IsBusy)
                {
                    // Clears any earlier cancel request so it does not stop this run;
                    // NextCanBeEnabled also reads this flag.
                    ReadExcelEngine.UserCancel = false;
                  
                    backgroundWorkerValidate.RunWorkerAsync();
                }
            }
            else
            {
                // 贴回finish按钮的能否用的状态
                // 因为在不能读取到内容时, remark页面也无法读取到正确的entities, convert也不能在表头前添加remark, 此时文件最上方为备注行
                // 没有备注行的情况下，前面步骤不会禁用Finish按钮，当余
                if (Wizard.Inputs.ContainsKey("FinishButtonEnable"))
                {
                    // Only a stored false is copied back; a stored true leaves the wizard's
                    // current Finish state as it is.
                    bool finishButtonEnable = (bool)Wizard.Inputs["FinishButtonEnable"];
                    if (finishButtonEnable == false)
                    {
                        Wizard.FinishEnabled = finishButtonEnable; // 设置remark选择界面的
                    }
                }

                // With validation skipped, the page counts as complete, and canImport keeps the
                // value from the earlier run.
                isValidationComplete = true;
            }
            Wizard.SetCurrentPageInfo(1);
        }

        /// <summary>
        /// Restores the bar colour, drops the event handlers and stores a disabled Finish state
        /// before handing over to the base class.
        /// </summary>
        public override void OnLeaveWizardPage(System.ComponentModel.CancelEventArgs e, bool isForward)
        {
            this.progressBar.BarColor = Color.FromArgb(0, 211, 40);
            // Re-entry subscribes the progress handler again through Initialized, but
            // ValidatyChanged is only subscribed again after a new validation run.
            Release();

            // 记录Finish按钮的状态
            if (!Wizard.FinishEnabled)
            {
                // 表格中有备注行，isRemarkValid为False, remark步骤完成时会禁用Finish按钮，上一步时是禁用Finish，但下一步时应该是不禁用Finish，
                // 如果用户从remark选择步聚点击到最后一步，则不应该设置FinishEnabled为false。（否则上一步时，remark条数区域会出错）
                Wizard.Inputs["FinishButtonEnable"] = false;
            }
            base.OnLeaveWizardPage(e, isForward);
            // Going back to an earlier step always disables Finish.
            if (!isForward)
            {
                SetFinishButtonEnable(false);
            }
        }

        public override bool FinishCanBeEnabled()
        {
            return isValidationComplete && canImport;
        }

        /// <summary>
        /// Next needs no cancel request and at least one importable object; unlike Finish, it does
        /// not check isValidationComplete.
        /// </summary>
        public override bool NextCanBeEnabled()
        {
            return !ReadExcelEngine.UserCancel && canImport;
        }

        /// <summary>
        /// Detaches from the engine's events so they no longer hold this page once its window is
        /// gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Release();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Progress callback from the engine, which may arrive on the worker thread; the helper
        /// methods it calls marshal to the UI thread themselves.
        /// </summary>
        private void ReadExcelEngine_ReadProcessChanged(ImportProcess process, int currentIndex, int total)
        {
            // Every process stage first updates the message text and shows the bar; the switch
            // then decides the count.
            ReportProcess(ImportWizardHelper.GetProcess(process));
            ShowProgressBar(true);
            switch (process)
            {
                case ImportProcess.PreScanStart:
                case ImportProcess.ValidateStart:
                    // Start stages reset the count to "0/0" and empty the bar.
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
                    // Counting stages show the engine's figures, e.g. currentIndex 30 of total 120
                    // shows "30/120" and fills the bar to 25.
                    ReportProcess(currentIndex, total);
                    break;
                // These stages change the message only and leave the count as it was.
                case ImportProcess.ValidateError:
                case ImportProcess.OperationError:
                case ImportProcess.OperationStart:
                    break;
                case ImportProcess.InvalidDate:
                    // InvalidDate hides the bar and clears the count label again.
                    ShowProgressBar(false);
                    break;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so any UI access goes through the marshalling helpers.
        /// </summary>
        private void backgroundWorkerValidate_DoWork(object sender, DoWorkEventArgs e)
        {
            // Copies the UI culture to the worker thread, so resource strings and formatting
            // during validation match the rest of the wizard.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            ImportWizardHelper.ShowWaitCursor(Wizard);
            // Finish stays disabled until validation completes.
            SetFinishButtonEnable(false);
            // The unrecognized table is saved before validation; for table sources it is written
            // back afterwards, overwriting whatever validation left there.
            var tempTable = ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable;
            // Import and Both validate for import; any other type validates for delete.
            if (ReadExcelEngine.OperateType == DestinationType.Import ||
                ReadExcelEngine.OperateType == DestinationType.Both)
            {
                ReadExcelEngine.ValidateForImport();
            }
            else
            {
                ReadExcelEngine.ValidateForDelete();
            }
            if (SheetParameter.SheetType == SourceType.Table)
            {
                ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable = tempTable;
            }
        }

        /// <summary>
        /// Finishes a run: reports any error, then does the post-validation work inside Invoke on
        /// the page's thread.
        /// </summary>
        private void backgroundWorkerValidate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ImportWizardHelper.DisposeWaitCursor(Wizard);
            ExternUtils.KillMessageBox(SR.TitleQuesion);
            // Shows the error stage with a 0/0 count and an information box holding the given
            // text.
            Action<string> setCancel = str =>
            {
                ReportProcess(ImportWizardHelper.GetProcess(ImportProcess.ValidateError));
                ReportProcess(0, 0);
                SageMessageBox.Show(this, str, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            };

            // After an error message the method still goes on to the action below.
            if (e.Error != null)
            {
                Invoke(setCancel, new object[] { ImportWizardHelper.GetProcess(ImportProcess.OperationError) + e.Error.Message });
            }
            Action action = () =>
            {
                // A cancelled run skips all post-processing, so canImport and the preview stay as
                // they were, though the page is still marked complete below.
                if (ReadExcelEngine.UserCancel)
                {
                    return;
                }
                // Ignored objects are reverted with the delete message in delete mode and with the
                // local-duplicate message otherwise.
                if (ReadExcelEngine.OperateType == DestinationType.Delete) // 删除方式下选中的全部为删除对象。
                {
                    ReadExcelEngine.ImportManager.RevertIgnoredObject(SR.Import_Delete_NoDuplicated_Message);
                }
                else // 后面全部为导入的的逻辑。
                {
                    ReadExcelEngine.ImportManager.RevertIgnoredObject(SR.Import_DuplicateInLocal);
                }
                // syncRoot is static, so this block is serialized across every instance of the
                // page.
                lock (syncRoot)
                {
                    var title = Wizard.Inputs["TitleObject"] as TitleObject;
                    // Only SiteDel titles run the site conflict check and only QtWordDel titles
                    // run the word check; other titles skip both.
                    if (title != null && title.ObjectType == GarveRel.SEMObjects.SEMObjectType.SiteDel)
                    {
                        DealWithSiteInExclude();
                    }
                    else if (title != null && title.ObjectType == GarveRel.SEMObjects.SEMObjectType.QtWordDel)
                    {
                        DealWithWordInExclude();
                    }

                    // The preview gets the same manager and read object that the rest of this
                    // method works on.
                    previewRead.ImportManager = ReadExcelEngine.ImportManager;
                    previewRead.PreviewObject = ReadExcelEngine.ImportManager.ReadObject;
                }
                // Marks validation as done, so re-entering the page does not run it again.
                Wizard.Inputs["NeedValidation"] = false;
                // 可导入的对象数>0的情况下，设置可以导入
                canImport = ReadExcelEngine.ImportManager.ReadObject.NewObjects.Count + ReadExcelEngine.ImportManager.ReadObject.UpdateObjects.Count +
                            ReadExcelEngine.ImportManager.ReadObject.DeleteObjects.Count +
                            ReadExcelEngine.ImportManager.ReadObject.ChangedObjects.Count > 0;
                // The preview is only made visible when it has child controls to show.
                if (previewRead.Controls.Count > 0) previewRead.Visible = true;
            };
            Invoke(action);
            // Subscribes after the counts are set, so later validity changes can override
            // canImport and refresh Finish.
            ReadExcelEngine.ImportManager.ReadObject.ValidatyChanged += ReadObject_ValidatyChanged;
            isValidationComplete = true;
            SetFinishButtonEnable(FinishCanBeEnabled());
        }
        /// <summary>
        /// 根据用户对已存在的排除站点的选择结果进行处理
        /// </summary>
        private void DealWithSiteInExclude()
        {
            /*
             * 已存在站点-已存在站点:数据库中存在的，而sheet中也存在相同的站点
            */
            List<SEMObjectBase> toDealSites = new List<SEMObjectBase>();
            // The imported sites that clash with an existing active exclude site, gathered across
            // all groups.
            List<SEMObjectBase> toDealSitesObj = new List<SEMObjectBase>();
            //记录通过每个组筛选到的冲突的站点，有可能站点的URL相同，而父组ID不同
            Dictionary<long, List<SEMObjectBase>> conflictGroup = new Dictionary<long, List<SEMObjectBase>>();
            // Each group has one conflict list; the lists are kept in conflictGroup by group ID.
            List<SEMObjectBase> conflictSite = new List<SEMObjectBase>();
            //对sheet中一部分状态为可以导入的站点，其父排除词组不是本地缓存中的排除词组，
            //此时需通过筛选剔除状态为删除的怕排除站点中之外的站点
            foreach (BeidouAdGroup group in ReadExcelEngine.ImportManager.ReadObject.NewObjects.Keys)
            {
                // Example: the local sites are a.com (active) and b.com (status Delete), and the
                // imported sites are a.com and c.com. The conflict is then the imported a.com, and
                // the local a.com is added to toDealSites, since deleted local sites never count.
                var localSites = group.AdgroupExcludeSite;
                var newSitesObj = ReadExcelEngine.ImportManager.ReadObject.NewObjects[group];
                //已排除站点的Url
                var exUrls = localSites.Where(r => r.LocalStatus != SEMObjectStatus.Delete).Select(j => j.URL).ToList();
                //导入的排除站点的Url
                var newUrls = newSitesObj.Select(
                    j => (j as BeidouSite).URL).ToList();
                //取出存在于要导入列表的已有排除站点Url
                conflictSite = newSitesObj.Where(j => exUrls.Contains((j as BeidouSite).URL)).ToList();
                toDealSites.AddRange(localSites.Where(j => j.LocalStatus != SEMObjectStatus.Delete && newUrls.Contains(j.URL)).Cast<SEMObjectBase>().ToList());
                toDealSitesObj.AddRange(conflictSite);
                // Add throws on a repeated key, so every group in NewObjects must have a distinct
                // ID.
                conflictGroup.Add(group.ID, conflictSite);
            }
            // With no clashes the dialog is skipped and canImport is not recounted.
            if (toDealSites.Count > 0)
            {
                // Shows the existing local sites that clash in a modal HellForm dialog.
                HellForm form = new HellForm(toDealSites);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // With OK, the clashing local sites go into ToBeDelSite and the imported
                    // duplicates stay in NewObjects.
                    ReadExcelEngine.ImportManager.ReadObject.ToBeDelSite = toDealSites;
                }
                else
                {
                    // Otherwise the imported duplicates go into both ignore lists and are then
                    // removed from their groups.
                    ReadExcelEngine.ImportManager.ReadObject.IgnorObjects.AddRange(toDealSitesObj);
                    ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreObjects.AddRange(toDealSitesObj);
                    foreach (SEMObjectBase site in toDealSitesObj)
                    {
                        // One reason is added per ignored site, keyed by the current count, so
                        // keys continue from the existing ones.
                        ReadExcelEngine.ImportManager.InvalidReasons.Add(ReadExcelEngine.ImportManager.InvalidReasons.Count, "已存在于过滤列表");
                    }
                    // Emptied groups are collected here and removed after the loop, because the
                    // loop is enumerating NewObjects.Keys.
                    var toRemove = new List<SEMObjectBase>();
                    foreach (SEMObjectBase group in ReadExcelEngine.ImportManager.ReadObject.NewObjects.Keys)
                    {
                        foreach (SEMObjectBase item in conflictGroup[group.ID])
                        {
                            ReadExcelEngine.ImportManager.ReadObject.NewObjects[group].Remove(item);
                        }
                        // A group whose every new site was a duplicate is dropped, so it no longer
                        // adds to the NewObjects count.
                        if (ReadExcelEngine.ImportManager.ReadObject.NewObjects[group].Count <= 0)
                        {
                            toRemove.Add(group);
                        }
                    }
                    foreach (var item in toRemove)
                    {
                        ReadExcelEngine.ImportManager.ReadObject.NewObjects.Remove(item);
                    }
                }
                // Recounts canImport, because removals can bring the total down to zero.
                updateCanImport();
            }
        }
        /// <summary>
        /// 排除词处理
        /// </summary>
        private void DealWithWordInExclude()
        {
            /*
                    * 已存在排除词-已存在排除词:数据库中存在的，而sheet中也存在相同的排除词
                   */
            List<SEMObjectBase> toDealSites = new List<SEMObjectBase>();
            // Same scheme as the site check, but words are matched by Name against each group's
            // exclude words.
            List<SEMObjectBase> toDealSitesObj = new List<SEMObjectBase>();//记录通过每个组筛选到的冲突的词，有可能词组的NAME相同，而父组ID不同
            Dictionary<long, List<SEMObjectBase>> conflictGroup = new Dictionary<long, List<SEMObjectBase>>();//记录冲突词
            List<SEMObjectBase> conflictSite = new List<SEMObjectBase>();
            //对sheet中一部分状态为可以导入的词，其父排除词组不是本地缓存中的排除词组，
            //此时需通过筛选剔除状态为删除的怕排除词组中之外的排除词
            foreach (BeidouAdGroup group in ReadExcelEngine.ImportManager.ReadObject.NewObjects.Keys)
            {
                // Only exclude words whose status is not Delete count as existing ones.
                var localSites = group.AdGroupExWordTarget;
                var newSitesObj = ReadExcelEngine.ImportManager.ReadObject.NewObjects[group];
                var exUrls = localSites.Where(r => r.LocalStatus != SEMObjectStatus.Delete).Select(j => j.Name).ToList();
                var newUrls = newSitesObj.Select(
                    j => (j as SEMObjectBase).Name).ToList();
                // An imported word clashes when its Name equals the Name of an active local
                // exclude word in the same group.
                conflictSite = newSitesObj.Where(j => exUrls.Contains(j.Name)).ToList();
                toDealSites.AddRange(localSites.Where(j => j.LocalStatus != SEMObjectStatus.Delete && newUrls.Contains(j.Name)).Cast<SEMObjectBase>().ToList());
                toDealSitesObj.AddRange(conflictSite);
                conflictGroup.Add(group.ID, conflictSite);
            }
            if (toDealSites.Count > 0)
            {
                // The same HellForm dialog lists the clashing local words.
                GarveRel.Beidou.Design.TabPages.GroupMarketPages.HellForm form = new GarveRel.Beidou.Design.TabPages.GroupMarketPages.HellForm(toDealSites);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Confirmed word clashes are stored in the same ToBeDelSite list that the site
                    // check uses.
                    ReadExcelEngine.ImportManager.ReadObject.ToBeDelSite = toDealSites;
                }
                else
                {
                    // On refusal the imported duplicate words are ignored, each with its own
                    // reason, and removed from NewObjects.
                    ReadExcelEngine.ImportManager.ReadObject.IgnorObjects.AddRange(toDealSitesObj);
                    ReadExcelEngine.ImportManager.ReadObject.BeidouIgnoreObjects.AddRange(toDealSitesObj);
                    foreach (SEMObjectBase site in toDealSitesObj)
                    {
                        ReadExcelEngine.ImportManager.InvalidReasons.Add(ReadExcelEngine.ImportManager.InvalidReasons.Count, "已存在于排除列表");
                    }
                    var toRemove = new List<SEMObjectBase>();
                    // Emptied groups are removed after this loop, as in the site check.
                    foreach (SEMObjectBase group in ReadExcelEngine.ImportManager.ReadObject.NewObjects.Keys)
                    {
                        foreach (SEMObjectBase item in conflictGroup[group.ID])
                        {
                            ReadExcelEngine.ImportManager.ReadObject.NewObjects[group].Remove(item);
                        }
                        if (ReadExcelEngine.ImportManager.ReadObject.NewObjects[group].Count <= 0)
                        {
                            toRemove.Add(group);
                        }
                    }
                    foreach (var item in toRemove)
                    {
                        ReadExcelEngine.ImportManager.ReadObject.NewObjects.Remove(item);
                    }
                }
                // Recounts importable objects after any removals.
                updateCanImport();
            }
        }
        /// <summary>
        /// 根据导入对象更新可导入状态
        /// </summary>
        private void updateCanImport()
        {
            // 可导入的对象数>0的情况下，设置可以导入
            canImport = ReadExcelEngine.ImportManager.ReadObject.NewObjects.Count + ReadExcelEngine.ImportManager.ReadObject.UpdateObjects.Count +
                            ReadExcelEngine.ImportManager.ReadObject.DeleteObjects.Count +
                            ReadExcelEngine.ImportManager.ReadObject.ChangedObjects.Count > 0;
        }

        /// <summary>
        /// The event's Enabled value replaces the count-based canImport, and Finish is reevaluated
        /// at once.
        /// </summary>
        void ReadObject_ValidatyChanged(object sender, ValidatyEventArgs e)
        {
            canImport = e.Enabled;
            SetFinishButtonEnable(FinishCanBeEnabled());
        }

        /// <summary>
        /// Updates the message label, but only while the page is visible; off the UI thread it goes
        /// through Invoke.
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
                labelMessage.Text = message;
            }
        }

        /// <summary>
        /// Shows "current/total" and a percentage, e.g. 3 of 8 gives "3/8" and (3*100)/8 = 37 by
        /// integer division. A total of 0 sets the bar to 0 and avoids dividing by zero.
        /// </summary>
        void ReportProcess(int current, int total)
        {
            if (!Visible) return;
            Action<int, int> setValidatingProcess = (i, j) =>
                {
                    labelProcess.Text = string.Format("{0}/{1}", i, j);
                    if (j == 0)
                    {
                        progressBar.Value = 0;
                    }
                    else
                    {
                        progressBar.Value = (i * 100) / j;
                    }
                };
            if (statusStrip.InvokeRequired)
            {
                Invoke(setValidatingProcess, new object[] { current, total });
            }
            else
            {
                labelProcess.Text = string.Format("{0}/{1}", current, total);
                if (total == 0)
                {
                    progressBar.Value = 0;
                }
                else
                {
                    progressBar.Value = (current * 100) / total;
                }
            }
        }

        /// <summary>
        /// Shows or hides the bar and clears the count label when hiding, on the UI thread.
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
        /// Subscribes the progress handler; Release must undo this to avoid duplicate updates on
        /// the next entry.
        /// </summary>
        public void Initialized()
        {
            ReadExcelEngine.ReadProcessChanged += ReadExcelEngine_ReadProcessChanged;
        }

        /// <summary>
        /// Removes both handlers; removing a handler that is not subscribed does nothing.
        /// </summary>
        public void Release()
        {
            ReadExcelEngine.ReadProcessChanged -= ReadExcelEngine_ReadProcessChanged;
            ReadExcelEngine.ImportManager.ReadObject.ValidatyChanged -= ReadObject_ValidatyChanged;
        }

        #endregion

        #region IImportWizardPageCancel Members

        /// <summary>
        /// If validation is running, this asks the engine to stop and blocks here until the worker
        /// finishes. It then lets the wizard's cancel go ahead; when the worker is idle, e is left
        /// untouched.
        /// </summary>
        public void OnCancel(CancelEventArgs e)
        {
            if (backgroundWorkerValidate.IsBusy)
            {
                // Holds the cancel while the worker is still running.
                e.Cancel = true;
                ImportWizardHelper.ShowWaitCursor(Wizard);
                ReportProcess(SR.Import_Canceling);
                ReadExcelEngine.UserCancel = true;
                // Pumps messages every 100 ms, so the UI stays responsive and the completion's
                // Invoke call can run while this waits.
                while (backgroundWorkerValidate.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Lets the wizard ask whether validation is still running.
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
            this.previewRead = new GarveRel.Search.AdManagement.Import.BeidouWizard.BeidouPreviewRead();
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
            this.previewRead.ImportManager = null;
            this.previewRead.Location = new System.Drawing.Point(0, 0);
            this.previewRead.Margin = new System.Windows.Forms.Padding(0);
            this.previewRead.MinimumSize = new System.Drawing.Size(730, 447);
            this.previewRead.Name = "previewRead";
            this.previewRead.PreviewObject = null;
            this.previewRead.Size = new System.Drawing.Size(730, 447);
            this.previewRead.TabIndex = 1;
            // 
            // backgroundWorkerValidate
            // 
            this.backgroundWorkerValidate.WorkerSupportsCancellation = true;
            this.backgroundWorkerValidate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerValidate_DoWork);
            this.backgroundWorkerValidate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerValidate_RunWorkerCompleted);
            // 
            // BeidouImportValidationWizardPage
            // 
            this.AccessibleName = "ImportFromSheet";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPrescan);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "BeidouImportValidationWizardPage";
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
        private BeidouPreviewRead previewRead;
        private BackgroundWorker backgroundWorkerValidate;
        private TableLayoutPanel statusStrip;
        private CustomProgressBar progressBar;
        private Label labelMessage;
        private Label labelProcess;
        #endregion
        /// <summary>
        /// Shared lock for every instance; it guards the conflict handling and the preview
        /// assignment in the completion handler.
        /// </summary>
        private static object syncRoot = new object();

    }
}
