/*
 * Downloads the campaign export, waits until the account import has signalled completion, and then
 * verifies, unpacks and parses the tab-separated file into campaign records. Those records are
 * converted and created under the current account. Progress is added to the shared
 * DownloadTaskManager singleton's CompletedLength at each stage, and each stage checks
 * hasException before going on. The download time captured while unpacking is kept in that manager
 * and later stamped on every campaign. Setting CampaignCompleted at the end releases the ad group
 * task's wait.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.OnlineService;
using com.phoenix.v2;
using GarveRel.DataAccess;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects.MobilePhoenix;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Downloads campaigns, waits for the account task, then creates campaigns under the account.
    /// Ad group import waits on the CampaignCompleted signal this task sets.
    /// </summary>
    public class DownloadCampaignTask : DownloadTaskBase
    {
        public DownloadCampaignTask(DownloadAllCondition condition)
            : base(condition)
        { 
        }

        public override void Start()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture
                = System.Threading.Thread.CurrentThread.CurrentUICulture
                = CultureChanger.CurrentCultureInfo;

            // When every stage runs, this task adds 2 here, 2 after the wait, 4 after the MD5
            // check, up to 5 under the lock and 4 before creating objects, which is 17 points in
            // all.
            DownloadTaskManager.Instance.CompletedLength += 2;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.BeginCampaigns_All));
            // The download runs before the wait, so the campaign file can be fetched while the
            // account is still importing. Only the import must come after the account.
            base.Start();
            // The wait polls every 500 ms. It ends only when AccountCompleted is set or this
            // task's own hasException becomes true.
            while (!DownloadTaskSignal.AccountCompleted)
            {
                if (hasException) return;
                System.Threading.Thread.Sleep(500);
            }

            DownloadTaskManager.Instance.CompletedLength += 2;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndCampaigns_All));

            // This check comes after the progress report, so the bar still advances by 2 when this
            // task failed.
            if (hasException) return;

            ImportFile();

            if (hasException) return;

            // Because cancellation is checked first, a cancelled run returns by exception and
            // never sets CampaignCompleted.
            CheckThrowCanceledException();
            // 处理完成
            DownloadTaskSignal.CampaignCompleted = true;
        }

        protected override void ImportFile()
        {
            // This check throws instead of setting hasException, so a mismatch ends Start with an
            // exception before anything is unpacked.
            if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
            {
                throw new SEMObjectOnlineServiceException("Campaign MD5 value is wrong!");
            }

            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UnPressCampaigns_All));
            // 解压压缩包

            LogUtil.Debug("计划 解压");
            // Writes the file's download time to the shared manager field, which is stamped on
            // every campaign below.
            Result.FullNamePath = DownloadTaskUtil.UncompressFile(fullNameFile
                , Path.Combine(filePath, Condition.FileExtension), out DownloadTaskManager.Instance.downloadTime);
            fullNameFile = Result.FullNamePath;
            LogUtil.Debug(Result.FullNamePath);
            // If unpacking yields no file, nothing is imported. Start still sets CampaignCompleted
            // unless hasException is set or the task was cancelled.
            if (File.Exists(fullNameFile))
            {
                bool isFirstLine = true;
                string line = string.Empty;
                List<CampaignType> newObjList = new List<CampaignType>();

                // Reading stops at the first empty line as well as at end of file, so any rows
                // after a blank line are ignored.
                using (StreamReader sr = new StreamReader(fullNameFile, 
                    Encoding.GetEncoding("GB2312")))
                {
                    // 逐行处理账户信息
                    while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                    {
                        // The first line holds the column headers.
                        if (isFirstLine)
                        {
                            isFirstLine = false;
                            continue;
                        }
                        // ParseCSV splits on tabs and may return null, which the check below
                        // treats as a malformed row.
                        string[] values = DownloadTaskUtil.ParseCSV(line, '\t');
                        // At least 14 columns are required, because indexes 0 to 13 are read.
                        if (null == values || values.Count() < 14)
                        {
                            if (null == values)
                            {
                                LogUtil.Error("整账户文件格式不正确");
                            }
                            else
                            {
                                // The column count and every value are logged so that a malformed
                                // row can be inspected. The row is then skipped rather than ending
                                // the import.
                                LogUtil.Error("整账户文件列数不正确，只有 " + values.Count() + " 列");
                                foreach (string tmpValue in values)
                                {
                                    LogUtil.Error("分别是： " + tmpValue);
                                }
                            }
                            continue;
                        }
                        CampaignType camp = new CampaignType();
                        camp.campaignId = DownloadTaskUtil.ConvertString2Long(values[0]) ?? -1;
                        // Rows without a parsable campaign ID are skipped before any other field
                        // is set.
                        if (-1 == camp.campaignId) continue;
                        camp.campaignIdSpecified = true;
                        camp.campaignName = DownloadTaskUtil.ConvertString2String(values[1]);
                        camp.budget = DownloadTaskUtil.ConvertString2Double(values[2]);
                        camp.budgetSpecified = true;
                        camp.regionTarget = DownloadTaskUtil.ConvertString2IntArray(values[3]);
                        camp.excludeIp = DownloadTaskUtil.ConvertString2StrArray(values[4]);
                        camp.negativeWords = DownloadTaskUtil.ConvertString2StrArray(values[5]);
                        camp.exactNegativeWords = DownloadTaskUtil.ConvertString2StrArray(values[6]);
                        // Schedule and offline-time columns are parsed by dedicated helpers rather
                        // than the plain converters used for the other columns.
                        camp.schedule = DownloadTaskUtil.GetSchedule(values[7]);
                        camp.budgetOfflineTime = DownloadTaskUtil.GetBudgetOfflineTime(values[8]);
                        // Missing showProb defaults to 1, device to 0, and status to -1.
                        camp.showProb = DownloadTaskUtil.ConvertString2Int(values[9]) ?? 1;
                        camp.showProbSpecified = true;
                        camp.device = DownloadTaskUtil.ConvertString2Int(values[10]) ?? 0;
                        camp.deviceSpecified = true;
                        camp.priceRatio = DownloadTaskUtil.ConvertString2Double(values[11]);
                        camp.priceRatioSpecified = true;
                        camp.pause = DownloadTaskUtil.ConvertString2Bool(values[12]) ?? false;
                        camp.pauseSpecified = true;
                        camp.status = DownloadTaskUtil.ConvertString2Int(values[13]) ?? -1;
                        camp.statusSpecified = true;

                        // Cancellation is checked after each row, so a cancel stops parsing at the
                        // next row instead of after the whole file.
                        newObjList.Add(camp);
                        if (hasException) return;
                        CheckThrowCanceledException();
                    }

                    LogUtil.Debug("计划 解压完成");

                    // The campaign and ad group tasks both add 5 points under this lock. The cap
                    // is checked before adding, so at 97 the total still becomes 102, and at 100
                    // the step is skipped. No progress event is raised here, so listeners see the
                    // new value only with the next report.
                    lock (DownloadTaskManager.Instance.CompletedObjectLock)
                    {
                        if (DownloadTaskManager.Instance.CompletedLength < 100)
                        {
                            DownloadTaskManager.Instance.CompletedLength += 5;
                        }
                    }
                    if (hasException) return;
                    // 处理完成解压的计划列表
                    HandleImportedCamps(newObjList);
                }
            }
        }

        /// <summary>
        /// Converts parsed rows into campaigns, stamps the download time, and creates them under
        /// the account.
        /// </summary>
        protected virtual void HandleImportedCamps(List<CampaignType> campList)
        {
            // These 4 points and the report happen even when no rows were parsed.
            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UpdateCampaigns_All));
            LogUtil.Debug("计划 更新");

            // With an empty list nothing is created and CampaignsCount is left as it was.
            if (campList.Count > 0)
            {
                // 处理树数据
                SEMObjectBase parentObj = account;
                // Campaigns are converted with the account as parent, the same object they are
                // created under below.
                IEnumerable<PhoenixCampaign> newCampaignList = CommonUtil.ConvertCampaign(parentObj, campList.ToArray());
                // 为获取到的计划统一设置获取时间
                List<PhoenixCampaign> campaignList = newCampaignList.ToList();
                // Every campaign gets the one download time captured while unpacking.
                campaignList.ForEach(x => x.LastDownloadDate = DownloadTaskManager.Instance.downloadTime);
                IEnumerable<SEMObjectBase> allCreateObjects = campaignList.Cast<SEMObjectBase>();
                // All campaigns are passed in a single batch call instead of one call per
                // campaign.
                SEMObjectManagementManager.Manager.AllAccountCreateObjects(parentObj, allCreateObjects);

                // The count comes from the converted campaigns, not from campList, so it reflects
                // what was handed to the create call.
                DownloadTaskManager.Instance.TaskResult.CampaignsCount = allCreateObjects.Count();
            }

            LogUtil.Debug("计划 更新完成");
        }
    }
}
