/*
 * Wires the Phoenix editor panel's menu and ribbon commands to modal tool dialogs: bid estimate,
 * keyword recommendation (single and bulk), search term reports, keyword assembly, and the quick
 * account-build wizard. Most handlers first call AccountConfirmManagement.ConfirmAccount and
 * return true even when it fails. After a dialog closes they usually refresh the keyword page or
 * the tree. Quick campaign creation first reads the account's EOS schema task state; it may load
 * or discard a finished schema, then runs the wizard. RefreshEOSSchema gathers the resulting
 * campaigns, ad groups, keywords and ads into a cache filter. The handlers share
 * sourceObject.CurrentParent, editorPane and the ignoreEvent flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.DataAccess;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.AO;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.AO;
using GarveRel.Search.AdManagement.EditorPanel;
using GarveRel.Search.AdManagement.Estimate;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.KR;
using GarveRel.Search.AdManagement.KeywordsAssemble;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.AdManagement.SearchTermReport;
using GarveRel.Search.AdManagement.Utils;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.MenuManage;
using MenuCommandService = GarveRel.Shared.MenuManage.MenuCommandService;
using GarveRel.Search.Presentation.Ribbon;
using System.Collections;
using System.Drawing;
using System.ComponentModel.Design;
using System.Threading;
using System.Data;
using GarveRel.PhoenixManagementObjects.AO.Online;
 





namespace GarveRel.Search.AdManagement
{
 public partial class PhoenixEditorPanel : MainEditorPanel
    {
        //************************************************
        #region filed
        private int MAX_SPLITTER_DISTANCE = 300;
        #endregion
        //**********************************
        #region event handler
        private bool End_EstimateMonitor(System.ComponentModel.Design.MenuCommand command)
        {
            //登陆才能使用工具
            if (!AccountConfirmManagement.ConfirmAccount())
                return true;

            // The dialog is shown modally inside a using block, so it is disposed as soon as it
            // closes.
            using (EstimateTool estimateToolForm = new EstimateTool())
            {
               
                // The handler is attached before ShowDialog, so keywords added while the estimate
                // dialog is open reach estimateToolDialog_OnAddKeywords. The subscription belongs
                // to this one dialog instance.
                estimateToolForm.OnAddKeywords += new Action<SEMObjects.SEMObjectBase>(estimateToolDialog_OnAddKeywords); 
                estimateToolForm.ShowDialog();
            }

            // Every path returns true, including a failed login check, so a refused login just
            // ends the command.
            return true;
        }

        private bool Begin_KeywordRecommend(System.ComponentModel.Design.MenuCommand command)
        {
            //登陆才能使用工具
            if (!AccountConfirmManagement.ConfirmAccount())
                return true;

            // The wait cursor stays on through the view switch, the dialog, the page refresh and
            // any chained keyword assembly.
            using (new WaitCursor(this))
            {
                // Keyword recommendation always starts from the general view; a quick-view session
                // is switched before the dialog opens.
                if (QuickEditorSourceObject.Instance.CurrentViewMode == SEMViewMode.QuickView)
                {
                    SwitchMode(SEMViewMode.GeneralView);
                }

                // The dialog is built for the tree node that is current at this moment, which
                // becomes the parent of any keywords it adds.
                using (KeywordRecommendForm dialog = new KeywordRecommendForm(this.sourceObject.CurrentParent, false))
                {
                    dialog.ShowDialog();
                    // The refresh runs whatever the dialog returned, so keywords added inside it
                    // show up in the grid.
                    RefreshKeywordPage();

                    // The dialog can ask to chain into keyword assembly. RunKeywordsAssemble
                    // checks the login again and refreshes the keyword page a second time.
                    if (dialog.NeedBeginKeywordsAssemble)
                        RunKeywordsAssemble();
                }
            }

            return true;
        }

        private bool Begin_SearchTermReportMenu(MenuCommand command)
        {
            // Account-wide report: only the current account is passed, with no parent or object
            // list.
            if (!AccountConfirmManagement.ConfirmAccount())
                return true;
            
            using (var dialog = new SearchTermReportForm(SEMObjectManagementManager.Manager.CurrentAccount))
            {
                // Only the dialog result is checked; nothing from the report is read back into the
                // panel.
                if (DialogResult.Yes == dialog.ShowDialog())
                    dialog.Close();
            } 
            return true;
        }

        private bool Begin_SearchTermReportTab(MenuCommand command)
        {
            if (!AccountConfirmManagement.ConfirmAccount())
                return true;

            // Starts from the objects selected on the current generic tab page.
            var objectList = this.editorPane.CurrentGenericTabPage.SelectedObject.SEMObjects;

            // On folder pages the selection becomes the keyword objects linked to the selected
            // folders. On monitor pages it becomes the objects the selected monitors point at. On
            // other pages the report gets the selection as it is.
            if (editorPane.CurrentGenericTabPage.PageDetailType == SEMObjectDetailType.PhoenixFolder)
                objectList = PhoenixObjectUtils.GetFoldersLinkedKeywordObjects(editorPane.CurrentGenericTabPage.SelectedObject);
            else if (editorPane.CurrentGenericTabPage.PageDetailType == SEMObjectDetailType.PhoenixMonitor)
                objectList = PhoenixObjectUtils.GetLinkedMonitorObjects(editorPane.CurrentGenericTabPage.SelectedObject).SEMObjects;
            
            // Objects marked for local deletion are removed before the report opens. A null or
            // empty list is passed on unchanged.
            if (objectList != null && 0 < objectList.Count)
            {
                objectList.RemoveAll(x => x.LocalStatus == SEMObjectStatus.Delete);
            }

            // This overload scopes the report to the current account, the current tree parent and
            // the filtered object list.
            using (var dialog = new SearchTermReportForm(SEMObjectManagementManager.Manager.CurrentAccount, this.sourceObject.CurrentParent, objectList))
            {
                if (DialogResult.Yes == dialog.ShowDialog())
                    dialog.Close();
            } 
            return true;
        }

        private bool Begin_KeywordOptimize(MenuCommand command)
        {
            return MaterialOptimize();
        }

        private bool Begin_CreativeOptimize(MenuCommand command)
        {
            return true;
        }

        private bool Begin_AdgroupOptimize(MenuCommand command)
        {
            return MaterialOptimize();
        }

        private bool Begin_CampaignOptimize(MenuCommand command)
        {
            return MaterialOptimize();
        }

        private bool MaterialOptimize()
        {
            return true;
        }

        private bool Begin_QuickNewCampaign(MenuCommand command)
        {
            // Two guards apply: a failed login check, or login succeeding without a current
            // account, both end the command quietly.
            if (!AccountConfirmManagement.ConfirmAccount())
                return true;

            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return true;

            try
            {
                // The EOS task state is only examined when the status is OK. Any other status
                // skips the state handling and goes straight to the wizard.
                EosTaskStateResult getState = EosDataManager.Instance.GetTaskState(SEMObjectManagementManager.Manager.CurrentAccount);
                if (getState.Status == EosResStatus.OK)
                {
                    EosSchemaStatus schemaStatus = getState.State.SchemaStatus;
                    // While a schema task is Running or NotReady, the user only gets an
                    // information message, and the wizard is not opened.
                    if (schemaStatus == EosSchemaStatus.Running || schemaStatus == EosSchemaStatus.NotReady)//计划进行中
                    {
                        SageMessageBox.Show(SR.EOS_Schema_Running, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    else if (schemaStatus == EosSchemaStatus.Ready)//评分已完成
                    {//获取评分结果
                        // When a schema is Ready, the user chooses whether to load it. On OK, a
                        // LoadingForm fetches it. The task is finished and the tree refreshed only
                        // if loading returns OK and campaigns were produced. The method then
                        // returns, so the wizard is not shown in this case.
                        DialogResult dialogResult = SageMessageBox.Show(SR.EOS_Schama_Ready, SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.OK)
                        {//获取账户
                            using (LoadingForm dialog = new LoadingForm(FetchOperationType.Schema))
                            {
                                dialog.SchemaStatus = EosSchemaStatus.Ready;
                                dialogResult = dialog.ShowDialog();
                                if (dialogResult == DialogResult.OK && EosQueyController.Controller.Campaigns != null)
                                {
                                    EosDataManager.Instance.FinishTask(SEMObjectManagementManager.Manager.CurrentAccount);
                                    //刷新节点
                                    this.RefreshEOSSchema();
                                }
                            }
                            return true;
                        }
                        else
                        {//放弃评分结果
                            // Declining the ready schema finishes the task to discard it, and
                            // control falls through to the wizard.
                            EosDataManager.Instance.FinishTask(SEMObjectManagementManager.Manager.CurrentAccount);
                        }
                    }
                    else if (schemaStatus == EosSchemaStatus.NoTask || schemaStatus == EosSchemaStatus.Failed //无任务 || 评分失败
                        || schemaStatus == EosSchemaStatus.NoProfile || schemaStatus == EosSchemaStatus.Timeout)//无资源位 || 评分超时失败
                    {
                        // NoTask, Failed, NoProfile and Timeout all clear the task before the
                        // wizard opens. States not listed in any branch fall through without
                        // FinishTask.
                        EosDataManager.Instance.FinishTask(SEMObjectManagementManager.Manager.CurrentAccount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the state check are only logged. Flow continues to the wizard, so a
                // failing state query does not block a new build.
                LogUtil.Error(ex.Message);
            }

            //提交任务
            using (QuickAccountBuildWizard wizard = new QuickAccountBuildWizard())
            {
                // The tree is refreshed only when the wizard returns OK and EosQueyController
                // holds at least one campaign. This non-null check is also what RefreshEOSSchema
                // relies on.
                if (DialogResult.OK == wizard.ShowDialog())
                {
                    if (DialogResult.OK == wizard.DialogResult
                        && EosQueyController.Controller.Campaigns != null
                        && EosQueyController.Controller.Campaigns.Count > 0)
                    {
                        this.RefreshEOSSchema();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 刷新EOS建账的节点
        /// </summary>
        public void RefreshEOSSchema()
        {
            //刷新树节点
            List<SEMObjectBase> dataObject = new List<SEMObjectBase>();
            // Records whether any new ad group carries ads, which decides whether the ad hint is
            // shown at the end.
            bool hasAds = false;
            // Campaigns is enumerated without a null check. Both callers test it for null before
            // calling.
            foreach (SEMObjectBase newCampaign in EosQueyController.Controller.Campaigns)
            {
                dataObject.Add(newCampaign);

                // Each campaign contributes itself, its child ad groups, and for Phoenix ad groups
                // their keywords and ads. Example: one campaign with two ad groups, each with 3
                // keywords and 1 ad, gives 1 + 2 + 6 + 2 = 11 objects, and hasAds becomes true.
                foreach (SEMObjectBase adGroup in newCampaign.Children)
                {
                    dataObject.Add(adGroup);
                    // Children that are not PhoenixAdGroup are still added, but contribute no
                    // keywords or ads.
                    PhoenixAdGroup phoenixAdGroup = adGroup as PhoenixAdGroup;
                    if (null != phoenixAdGroup)
                    {
                        dataObject.AddRange(phoenixAdGroup.Keywords.Cast<SEMObjectBase>());

                        if (0 < phoenixAdGroup.Ads.Count)
                        {
                            dataObject.AddRange(phoenixAdGroup.Ads.Cast<SEMObjectBase>());
                            hasAds = true;
                        }
                    }
                }
            }

            // Without an editor pane, the collected objects are built but nothing is shown or
            // filtered.
            if (this.editorPane != null)
            {
                //将关键词节点置顶
                this.editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);

                //添加过滤器
                int filterCount = SEMObjectCacheFilterUtil.SetCacheFilterNumber(dataObject);
                // The filter count comes from SetCacheFilterNumber over the collected objects. The
                // name is passed as the GetEOSFilterName method rather than a fixed string.
                FilterManager.Instance.SetCacheFilter(GetEOSFilterName, filterCount, null);

                // The middle panel is reset for the account after the filter is in place.
                phoenixMiddlePanel.setAccount();

                // 提示需要继续建创意
                if (hasAds)
                {
                    // The hint float form is anchored at the ad tab's screen location, pointing
                    // the user to the ads still to be built.
                    Point adTabLocation = this.EditorPanel.GetAdControlTabLocation();
                    FloatFormManager.Instance.OpenNewFloatForm(FloatFormType.NotifyFloatForm, adTabLocation, SR.EOS_ADS_HINT, MainWindowEventUtils.MainWindow);
                }
            }
        }

        private string GetEOSFilterName()
        {
            return SR.EOS_Filter_Name;
        }

        #endregion
        //**********************************
        #region methods
        private bool AddObjectToMonitor()
        {
            SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
            // Sums MonitorCount over every folder of the current account. Each folder is cast to
            // PhoenixFolder, so any other folder type makes the cast throw.
            long monitorNum = GetMonitorsInFolders(currentAccount.Folders.Cast<PhoenixFolder>());
            // The limit applies across the whole account and is inclusive. Example: folders
            // holding 1200 and 800 monitors total 2000, so the user is warned and false is
            // returned.
            const int MAX_MONITOR_COUNT = 2000;
            if (monitorNum >= MAX_MONITOR_COUNT)
            {
                SageMessageBox.Show(SR.AccountMonitors_Count_Warning(MAX_MONITOR_COUNT), SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
                

            // The current page's grid must be a SEMObjectGenericGridViewBase, because the result
            // of the as-cast is used without a null check.
            SEMObjectGenericGridViewBase gridView = editorPane.CurrentPage.PageGridView as SEMObjectGenericGridViewBase;
            gridView.AddObjectToMonitor();
            // The page editor is refreshed with the grid's selection so the newly monitored state
            // is shown.
            editorPane.CurrentPage.PageEditor.RefreshControl(gridView.SelectedObject);
            return true;
        }

        /// <summary>
        /// Bulk recommendation seeds the dialog with up to 10 selected keyword names. It only works
        /// on keyword or monitor grids with a non-empty selection; otherwise the same not-selected
        /// warning appears.
        /// </summary>
        private bool Begin_BulkKeywordRecommend(System.ComponentModel.Design.MenuCommand command)
        {
            //登陆才能使用工具
            if (!AccountConfirmManagement.ConfirmAccount())
                return true;

            //如果是关键词或是监控的Grid视图，新增群词
            if (editorPane.CurrentPage.PageType == SEMObjectType.OrderItem
                || editorPane.CurrentPage.PageType == SEMObjectType.Monitor)
            {
                SelectedObject selectedObj = editorPane.CurrentGenericTabPage.SelectedObject;
                if (selectedObj.SEMObjects != null &&
                    selectedObj.SEMObjects.Count > 0)
                {
                    if (editorPane.CurrentPage.PageType == SEMObjectType.Monitor)
                    {
                        // On monitor pages, the selected monitors are replaced by the objects they
                        // monitor. Duplicates are removed because several monitors can point at
                        // the same keyword.
                        selectedObj = PhoenixObjectUtils.GetLinkedMonitorObjects(selectedObj);

                        //去重
                        selectedObj.SEMObjects = new List<SEMObjectBase>(selectedObj.SEMObjects.Distinct());
                        //索引压缩
                        if (selectedObj.ActiveIndex >= selectedObj.SEMObjects.Count)
                        {
                            // Removing duplicates can shrink the list below the active index.
                            // Example: three monitors on two distinct keywords with ActiveIndex 2
                            // leave 2 objects, so the index resets to 0.
                            selectedObj.ActiveIndex = 0;
                        }

                        if (selectedObj.SelectMode == SourceMode.Item && selectedObj.SEMObjects.Count <= 1)
                        {
                            // An Item-mode selection that has shrunk to one or no object is
                            // downgraded to Single mode.
                            selectedObj.SelectMode = SourceMode.Single;
                        }
                    }

                    // More than 10 objects triggers a confirmation. Cancel ends the command; OK
                    // continues with only the first 10.
                    if (selectedObj.SEMObjects.Count > 10 && SageMessageBox.Show(SR.KR_ExceedsLimit, SR.MessageBox_Caption_Question,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        return true;

                    List<string> keywords = new List<string>();
                    // Only the first 10 objects are read. Empty names are skipped, and names are
                    // trimmed before the duplicate check, so "abc " and " abc" yield one keyword.
                    // This can leave fewer than 10 seeds.
                    for (int i = 0; i < Math.Min(10, selectedObj.SEMObjects.Count); i++)
                    {
                        SEMObjectBase semObj = selectedObj.SEMObjects[i];
                        if (!string.IsNullOrEmpty(semObj.Name))
                        {
                            string keyword = semObj.Name.Trim();
                            if (!keywords.Contains(keyword))
                                keywords.Add(keyword);
                        }
                    }

                    using (new WaitCursor(this))
                    {
                        // This constructor overload receives the seed keywords as an array
                        // together with the current tree parent.
                        using (KeywordRecommendForm dialog = new KeywordRecommendForm(this.sourceObject.CurrentParent, keywords.ToArray()))
                        {
                            dialog.ShowDialog();
                            RefreshKeywordPage();

                            if (dialog.NeedBeginKeywordsAssemble)
                                RunKeywordsAssemble();
                        }
                    }
                }
                else
                {
                    // Reached when a keyword or monitor page has no selected objects.
                    SageMessageBox.Show(SR.KR_NotSelected, SR.MessageBox_Caption_Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Reached when the current page is neither the keyword nor the monitor grid.
                SageMessageBox.Show(SR.KR_NotSelected, SR.MessageBox_Caption_Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return true;
        }

        private void estimateToolDialog_OnAddKeywords(SEMObjectBase targetParent)
        {
            // The page is reloaded when keywords were added to a different unit, or when the
            // keyword page is not the current one.
            SEMObjectBase parent = this.sourceObject.CurrentParent;

            if (parent != targetParent || editorPane.CurrentPage.PageType != SEMObjectType.OrderItem)
            {
                // ignoreEvent is true only while the parent, view mode and page are switched. It
                // is cleared before OnSEMObjectTreeNodeChanged is called directly for the target
                // parent.
                ignoreEvent = true;

                //添加到其他单元
                if (parent != targetParent)
                    SetTreeParent(targetParent);

                SwitchMode(SEMViewMode.GeneralView);
                editorPane.SwitchCurrentPage(SEMObjectType.OrderItem);

                ignoreEvent = false;

                OnSEMObjectTreeNodeChanged(targetParent);
            }
            else//如果是当前单元，不刷新页面的情况下，添加关键词
            {
                // Same unit and already on the keyword page: the page control is only activated,
                // with no reload.
                editorPane.CurrentPage.ActiveControl();
            }
        }

        /// <summary>
        /// 获取公司下所有跟踪数
        /// </summary>
        private long GetMonitorsInFolders(IEnumerable<PhoenixFolder> folders)
        {
            // A null folder sequence yields 0. Otherwise the result is the plain sum of each
            // folder's MonitorCount.
            long sum = 0;
            if (folders == null)
            {
                return sum;
            }

            foreach (PhoenixFolder folder in folders)
            {
                sum += folder.MonitorCount;
            }

            return sum;
        }

        /// <summary>
        /// 获取main grid中所选的监控与folder交集的数目
        /// </summary>
        /// <param name="monitors">可以为null</param>
        /// <param name="folder">一定不能为null</param>
        private long GetInterSectMonitorsCountInFolder(IEnumerable<SEMObjectBase> monitors, PhoenixFolder folder)
        {
            // Returns 0 when the folder is null, when its Children is null, or when monitors is
            // null.
            if (folder == null && monitors == null)
            {
                return 0;
            }
            if (folder == null || folder.Children == null)
            {
                return 0;
            }
            if (monitors == null && folder.Children != null)
            {
                return 0;
            }
            // The monitors go into a hash set, so duplicate monitors collapse. Each folder child
            // is cast to PhoenixMonitor, and its MonitorObject is looked up in that set. The count
            // is over children, not distinct objects. Example: monitors {A, B} and children
            // watching A, A and C give 2. A child that is not a PhoenixMonitor makes the cast
            // throw.
            HashSet<SEMObjectBase> hash = new HashSet<SEMObjectBase>(monitors);
            IEnumerable<SEMObjectBase> result = folder.Children.Where(x => hash.Contains(((PhoenixMonitor)x).MonitorObject));

            return result.Count();
        }

        // 测试EOS API
        private void EosAPIInterfaceDebugging()
        { 
        }

        /// <summary>
        /// Calls the EOS online service in a fixed order: user type, three validation-code
        /// requests, then two trade recommendation requests. An exception stops the remaining calls
        /// and is discarded.
        /// </summary>
        private void EosAPIInterfaceFristDebugging()
        {
            try
            {
                SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                //获取用户信息
                PhoenixOnlineService.OnlineService.GetUserType(account);
                //获取验证类型数据
                EosValidateCodeRequest type = new EosValidateCodeRequest(-1, (int)EosValidateCodeType.DEFAULT);
                // The first validation-code request uses account id -1. The next two use the real
                // account id with two different code types.
                PhoenixOnlineService.OnlineService.GetValidationCode(account, type);

                type = new EosValidateCodeRequest(account.AccountId, (int)EosValidateCodeType.ACCOUNT_UNSUPPORT);
                PhoenixOnlineService.OnlineService.GetValidationCode(account, type);

                type = new EosValidateCodeRequest(account.AccountId, (int)EosValidateCodeType.DEFAULT);
                PhoenixOnlineService.OnlineService.GetValidationCode(account, type);

                //获取行业词和推荐词
                EosRecmTradeRequest getIndusty = new EosRecmTradeRequest(null, (int)EosIndustryRecallType.CLASSIFY_PRODUCT);
                // The first trade request passes no word list. The second passes explicit words
                // with a different recall type.
                PhoenixOnlineService.OnlineService.GetRecmTrade(account, getIndusty);

                getIndusty = new EosRecmTradeRequest(new List<string>() { "鲜花", "酒店" }, (int)EosIndustryRecallType.CLASSIFY_PREFIX_POPULAR);
                PhoenixOnlineService.OnlineService.GetRecmTrade(account, getIndusty); 
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends one business-info record through several recommended-word queries. The queries
        /// vary the word type, the sort and the region, then request more words by view and click
        /// thresholds, repeat the query five times, and finally add a validation token.
        /// </summary>
        private void EosAPIInterfaceSecondDebugging()
        {
            try
            {
                SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                //获取推荐词数据
                string trade = "礼品";
                string category = "鲜花礼品类";
                string product = "鲜花礼品";
                long id = 10;
                EosBizInfo bizInfo = new EosBizInfo(trade, category, product, id);

                List<EosBizInfo> bizInfos = new List<EosBizInfo>() { bizInfo };
                List<int> infoId = new List<int>() { 9999999 };
                long sortId = (long)IndustryRecmdResType16.IND_RECM_SAME_PER;
                long regionId = 400000;

                int resType = (int)EosRecmWordType.ALL;
                EosRecmWordRequest getRecmWord = new EosRecmWordRequest(bizInfos, infoId, sortId, regionId, resType, null);
                EosRecmWordResult result = PhoenixOnlineService.OnlineService.GetRecmWord(account, getRecmWord);

                resType = (int)EosRecmWordType.Second;
                getRecmWord = new EosRecmWordRequest(bizInfos, infoId, sortId, regionId, resType, null);
                result = PhoenixOnlineService.OnlineService.GetRecmWord(account, getRecmWord);

                sortId = (long)IndustryRecmdResType29.KEYWORD_RECM_SAME_PER;
                regionId = -1;
                getRecmWord = new EosRecmWordRequest(bizInfos, infoId, sortId, regionId, resType, null);
                result = PhoenixOnlineService.OnlineService.GetRecmWord(account, getRecmWord);

                //获取更详细的推荐词
                int viewCount = 300;
                int clickCount = 100;
                // The token comes from the third GetRecmWord result. Both more-word requests reuse
                // it, even though result is reassigned in between.
                string tokenId = result.Token;
                EosRecmMoreWordRequest getMoreWord = new EosRecmMoreWordRequest(viewCount, clickCount, tokenId);
                result = PhoenixOnlineService.OnlineService.GetRecmMoreWord(account, getMoreWord);

                viewCount = 5000;
                getMoreWord = new EosRecmMoreWordRequest(viewCount, clickCount, tokenId);
                result = PhoenixOnlineService.OnlineService.GetRecmMoreWord(account, getMoreWord);

                //获取推荐词
                for (int i = 0; i < 5; ++i)
                {
                    // Each of the five repeats reuses the last sortId, regionId and resType, so
                    // all five requests are identical.
                    getRecmWord = new EosRecmWordRequest(bizInfos, infoId, sortId, regionId, resType, null);
                    result = PhoenixOnlineService.OnlineService.GetRecmWord(account, getRecmWord);
                }

                //带行业词的
                EosValidateCodeRequest type = new EosValidateCodeRequest(account.AccountId, (int)EosValidateCodeType.DEFAULT);
                EosValidationCodeResult getType = PhoenixOnlineService.OnlineService.GetValidationCode(account, type);

                // This overload adds the validation-code token returned by GetValidationCode just
                // above.
                getRecmWord = new EosRecmWordRequest(bizInfos, infoId, sortId, regionId, resType, "abcd", getType.ValidationCode.Token, null);
                result = PhoenixOnlineService.OnlineService.GetRecmWord(account, getRecmWord);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exercises the schema task lifecycle. Any existing task is finished, then a task is
        /// submitted, and its state is polled while Running. When Ready, the schema is fetched and
        /// the task finished. Submission runs four times in total.
        /// </summary>
        private void EosAPIInterfaceThirdDebugging()
        {
            try
            {
                SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                //提交评审任务
                List<string> keywords = new List<string>() { "鲜花", "鲜花礼品", "上海鲜花" };
                int bizType = (int)EosBizType.TOP;
                List<int> infoId = new List<int>() { 9999999 };
                EosSchemaTaskRequest request = new EosSchemaTaskRequest(keywords, bizType, infoId);

                //提交之前先取消任务
                EosTaskStateResult getState = null;
                getState = PhoenixOnlineService.OnlineService.GetTaskState(account);
                // Any state other than Initial is finished before the first submission.
                if (getState.State.SchemaStatus != EosSchemaStatus.Initial)
                    PhoenixOnlineService.OnlineService.FinishTask(account);

                PhoenixOnlineService.OnlineService.SubmitTaskForSchema(account, request);
                getState = PhoenixOnlineService.OnlineService.GetTaskState(account);

                // Each poll blocks the calling thread for 2 seconds and loops until the state
                // leaves Running.
                while (getState.State.SchemaStatus == EosSchemaStatus.Running)
                {
                    System.Threading.Thread.Sleep(2000);
                    getState = PhoenixOnlineService.OnlineService.GetTaskState(account);
                }

                if (getState.State.SchemaStatus == EosSchemaStatus.Ready)
                {
                    PhoenixOnlineService.OnlineService.GetSchema(account);
                    PhoenixOnlineService.OnlineService.FinishTask(account);
                }

                bizType = (int)EosBizType.Second;
                PhoenixOnlineService.OnlineService.SubmitTaskForSchema(account, request);
                getState = PhoenixOnlineService.OnlineService.GetTaskState(account);

                while (getState.State.SchemaStatus == EosSchemaStatus.Running)
                {
                    System.Threading.Thread.Sleep(2000);
                    getState = PhoenixOnlineService.OnlineService.GetTaskState(account);
                }

                if (getState.State.SchemaStatus == EosSchemaStatus.Ready)
                {
                    PhoenixOnlineService.OnlineService.GetSchema(account);
                    PhoenixOnlineService.OnlineService.FinishTask(account);
                }

                // In this third round the schema is fetched when Ready, but FinishTask is not
                // called before the final submission.
                PhoenixOnlineService.OnlineService.SubmitTaskForSchema(account, request);
                getState = PhoenixOnlineService.OnlineService.GetTaskState(account);

                while (getState.State.SchemaStatus == EosSchemaStatus.Running)
                {
                    System.Threading.Thread.Sleep(2000);
                    getState = PhoenixOnlineService.OnlineService.GetTaskState(account);
                }

                if (getState.State.SchemaStatus == EosSchemaStatus.Ready)
                {
                    PhoenixOnlineService.OnlineService.GetSchema(account);
                }

                PhoenixOnlineService.OnlineService.SubmitTaskForSchema(account, request);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// The menu entry point for keyword assembly. The login check happens inside
        /// RunKeywordsAssemble.
        /// </summary>
        private bool Begin_KeywordsAssemble(MenuCommand command)
        {
            RunKeywordsAssemble();
            return true;
        }

        /// <summary>
        /// Shared by the menu command and by both keyword recommendation paths when their dialog
        /// asks for assembly.
        /// </summary>
        private void RunKeywordsAssemble()
        {
            //登陆才能使用工具
            if (AccountConfirmManagement.ConfirmAccount())
            {
                KeywordsAssembleForm keywordsAssembleForm = new KeywordsAssembleForm();
                keywordsAssembleForm.ShowDialog();
                // The keyword page is refreshed after the assembly dialog closes, whatever it
                // returned.
                RefreshKeywordPage();
            }
        }

        //*************************************
        /// <summary>
        /// 获取Phoenix中间面板，用于设置刷新结果关键词数
        /// </summary>
        public PhoenixMiddlePanel GetPhoenixMiddlePanel()
        {
            // The same middle panel instance is reset by RefreshEOSSchema through setAccount.
            return phoenixMiddlePanel;
        }


        //*************************************

        #region constructor
        public PhoenixEditorPanel(MenuCommandService cService, CommandHandlerMap cHandlerMap)
            : base(cService, cHandlerMap)
        {
            // Designer components are created before the ribbon account-optimization state is
            // initialised.
            this.InitializeComponent();
            UpdateRibbonAccountOptimization.Init();
        }
        #endregion

        #region methods
        private void DisableRibbonBar()
        {
            // Turns off the whole ribbon bar at once rather than individual commands.
            ribbonBar.Enabled = false;
        }

        private void EnableRibbonBar()
        {
            ribbonBar.Enabled = true;
        }

        public override void InitializeCompleted()
        {

        }

        [Obsolete]
        public override bool HasOtherDialogShowing()
        {
            // Reports the hasPluginDialogShowing field as is.
            return hasPluginDialogShowing;
        }

        #endregion
    }
}
