/*
 * Downloads the adgroup data file, unpacks it, parses each tab-separated row into an AdgroupType
 * grouped by campaign ID, and creates the resulting adgroups under the task's account. Start runs
 * the base download, then waits for DownloadTaskSignal.CampaignCompleted before importing, so
 * adgroups are imported only after the campaign task has signalled. ImportFile checks the MD5,
 * uncompresses and parses the file, then calls HandleImportAdgroups, which subclasses can replace.
 * Progress is added to the shared CompletedLength against a total of 100. AdgroupCompleted is set
 * only after an import that ends without hasException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using com.phoenix.v2;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.OptionConfig;
using GarveRel.DataAccess;
using EditorControlLib;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadAdgroupTask : DownloadTaskBase
    {
        public DownloadAdgroupTask(DownloadAllCondition condition)
            : base(condition)
        { 
        }

        /// <summary>
        /// A full run adds 2 and 2 here, 4 before unpacking, up to 5 after parsing and 4 before
        /// creating objects, 17 in total; for example, starting from 40 it reaches 57.
        /// </summary>
        public override void Start()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture
                = System.Threading.Thread.CurrentThread.CurrentUICulture
                = CultureChanger.CurrentCultureInfo;

            DownloadTaskManager.Instance.CompletedLength += 2;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.BeginAdgroups_All));
            base.Start();
            // The flag is polled every 500 ms. Because hasException is checked inside the loop, a
            // failure in this task ends the wait.
            while (!DownloadTaskSignal.CampaignCompleted)
            {
                if (hasException) return;
                System.Threading.Thread.Sleep(500);
            }

            DownloadTaskManager.Instance.CompletedLength += 2;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndAdgroups_All));

            if (hasException) return;

            ImportFile();

            if (hasException) return;

            CheckThrowCanceledException();
            // 处理完成
            DownloadTaskSignal.AdgroupCompleted = true;
        }

        protected override void ImportFile()
        {
            if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
            {
                throw new SEMObjectOnlineServiceException("Adgoup MD5 value is wrong!");
            }

            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UnPressAdgroups_All));
            // 解压压缩包
            LogUtil.Debug("单元 解压");
            // This overload of UncompressFile takes a boolean and returns no download time. The
            // returned path replaces fullNameFile so that the reader opens the extracted file.
            Result.FullNamePath = DownloadTaskUtil.UncompressFile(fullNameFile, false, Path.Combine(filePath, Condition.FileExtension));
            fullNameFile = Result.FullNamePath;
            if (File.Exists(fullNameFile))
            {
                bool isFirstLine = true;
                string line = string.Empty;
                Dictionary<long, List<AdgroupType>> newObjList = new Dictionary<long, List<AdgroupType>>();
                using (StreamReader sr = new StreamReader(fullNameFile, 
                    Encoding.GetEncoding("GB2312")))
                {
                    // 逐行处理账户信息
                    while (!string.IsNullOrEmpty(line = sr.ReadLine()))
                    {
                        // As with the account file, the first row is treated as a header, and
                        // reading stops at the first empty line as well as at end of file.
                        if (isFirstLine)
                        {
                            isFirstLine = false;
                            continue;
                        }
                        string[] values = DownloadTaskUtil.ParseCSV(line, '\t');
                        // Rows need at least 8 columns; shorter rows are logged and skipped.
                        if (null == values || values.Count() < 8)
                        {
                            if (null == values)
                            {
                                LogUtil.Error("整账户文件格式不正确");
                            }
                            else
                            {
                                LogUtil.Error("整账户文件列数不正确，只有 " + values.Count() + " 列");
                                foreach (string tmpValue in values)
                                {
                                    LogUtil.Error("分别是： " + tmpValue);
                                }
                            }
                            continue;
                        }
                        AdgroupType adgroup = new AdgroupType();
                        adgroup.campaignId = DownloadTaskUtil.ConvertString2Long(values[0]) ?? -1;
                        adgroup.campaignIdSpecified = true;
                        // A missing or unparsable campaign or adgroup ID becomes -1 and the row is
                        // dropped, so every kept adgroup has both IDs.
                        if (-1 == adgroup.campaignId) continue;
                        adgroup.adgroupId = DownloadTaskUtil.ConvertString2Long(values[1]) ?? -1;
                        adgroup.adgroupIdSpecified = true;
                        if (-1 == adgroup.adgroupId) continue;
                        
                        adgroup.adgroupName = DownloadTaskUtil.ConvertString2String(values[2]);
                        adgroup.maxPrice = DownloadTaskUtil.ConvertString2Double(values[3]);
                        adgroup.maxPriceSpecified = true;
                        adgroup.negativeWords = DownloadTaskUtil.ConvertString2StrArray(values[4]);
                        adgroup.exactNegativeWords = DownloadTaskUtil.ConvertString2StrArray(values[5]);
                        // An unparsable pause value becomes false and an unparsable status becomes
                        // -1. The Specified flags are set to true regardless, so these fallback
                        // values are still marked as present.
                        adgroup.pause = DownloadTaskUtil.ConvertString2Bool(values[6]) ?? false;
                        adgroup.status = DownloadTaskUtil.ConvertString2Int(values[7]) ?? -1;
                        adgroup.pauseSpecified = true;
                        adgroup.statusSpecified = true;

                        // Groups adgroups by campaign ID and keeps file order within each list:
                        // rows a, b and c for campaigns 10, 10 and 20 give {10: [a, b], 20: [c]}.
                        if (!newObjList.TryGetValue(adgroup.campaignId, out List<AdgroupType> tmpAdgroupList))
                        {
                            tmpAdgroupList = new List<AdgroupType>();
                            newObjList.Add(adgroup.campaignId, tmpAdgroupList);
                        }
                        tmpAdgroupList.Add(adgroup);

                        if (hasException) return;
                        CheckThrowCanceledException();
                    }

                    LogUtil.Debug("单元 解压完成");

                    // This increment is taken under CompletedObjectLock and only while the total
                    // is below 100: at 97 it becomes 102, and at 100 it stays at 100.
                    lock (DownloadTaskManager.Instance.CompletedObjectLock)
                    {
                        if (DownloadTaskManager.Instance.CompletedLength < 100)
                        {
                            DownloadTaskManager.Instance.CompletedLength += 5;
                        }
                    }
                    if (hasException) return;
                    HandleImportAdgroups(newObjList);
                }
            }
        }

        /// <summary>
        /// With an empty dictionary only the progress step and the logs happen, and
        /// TaskResult.AdgroupCount is left untouched. Otherwise all adgroups are converted, created
        /// under the account in one call, and their count is stored.
        /// </summary>
        protected virtual void HandleImportAdgroups(Dictionary<long, List<AdgroupType>> newObjList)
        {
            DownloadTaskManager.Instance.CompletedLength += 4;
            DownloadTaskManager.Instance.OnProcessChanged(
                    new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UpdateAdgroups_All));

            LogUtil.Debug("单元 更新");

            if (newObjList.Count > 0)
            {
                // 处理树数据
                int newCount = 0;
                SEMObjectBase parentObj = account;
                IEnumerable<PhoenixAdGroup> newAdgroupList = CommonUtil.ConvertTotalAdGroups(newObjList);
                IEnumerable<SEMObjectBase> allCreateObjects = newAdgroupList.Cast<SEMObjectBase>();
                SEMObjectManagementManager.Manager.AllAccountCreateObjects(parentObj, allCreateObjects);
                // newCount starts at 0 and is assigned only once, so AdgroupCount equals the
                // number of converted adgroups.
                newCount += allCreateObjects.Count();
                DownloadTaskManager.Instance.TaskResult.AdgroupCount = newCount;
            }

            LogUtil.Debug("单元 更新完成");
        }
    }

}
