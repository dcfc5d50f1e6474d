/*
 * Imports the keyword rows of a whole-account download once the adgroup stage has finished. It
 * follows the same start, wait, MD5-check, uncompress and parse sequence as the creative stage. It
 * also collects, for flag-0 rows, a quality score per keyword id and, when a 13th column exists, a
 * mobile quality score. Parsed buckets and scores go to the virtual HandleImportKeywords. The base
 * version writes them through SEMObjectManagementManager for the account and records KeywordCount.
 * DownloadKeywordTaskForKT overrides it to attach the keywords to the adgroups held in
 * OnlineDataService.AllCampaigns instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using System.IO;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 关键词下载任务
    /// </summary>
    public class DownloadKeywordTask : DownloadTaskBase
    {
        #region - Private Fields -
        /// <summary>
        /// Taken only around the count update in HandleImportKeywords.
        /// </summary>
        private object objectLock = new object();
        #endregion

        #region 构造
        public DownloadKeywordTask(DownloadAllCondition condition)
            : base(condition) { }
        #endregion

        #region 方法
        public override void Start()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // Adds 2 units to the shared progress counter before the base work runs.
            DownloadTaskManager.Instance.CompletedLength += 2; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.BeginKeywords_All));

            base.Start();
            // Polls every 500 ms for the adgroup stage. It returns without setting
            // KeywordCompleted if hasException is raised.
            while (!DownloadTaskSignal.AdgroupCompleted)
            {
                if (base.hasException)
                {
                    return;
                }
                System.Threading.Thread.Sleep(500);
            }

            DownloadTaskManager.Instance.CompletedLength += 2; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.EndKeywords_All));

            if (base.hasException)
            {
                return;
            }

            ImportFile();
            if (base.hasException)
            {
                return;
            }

            // Invoked before the flag is set, so if it throws, KeywordCompleted stays false.
            CheckThrowCanceledException.Invoke();
            DownloadTaskSignal.KeywordCompleted = true;
        }
        #endregion

        #region 导入关键词
        protected override void ImportFile()
        {
            // The MD5 check runs on the compressed download before anything is parsed.
            if (!DownloadTaskUtil.CheckFileMD5(this.Condition.Md5, this.fullNameFile))
            {
                throw new SEMObjectOnlineServiceException("Keywords MD5 value is wrong!");
            }

            DownloadTaskManager.Instance.CompletedLength += 4; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UnPressKeywords_All));
            LogUtil.Debug("关键词 解压");

            // Uncompresses into the folder named by Condition.FileExtension under filePath;
            // fullNameFile then points at the result.
            this.Result.FullNamePath = DownloadTaskUtil.UncompressFile(this.fullNameFile, false, Path.Combine(this.filePath, this.Condition.FileExtension));

            this.fullNameFile = this.Result.FullNamePath;
            // A missing uncompressed file means nothing is imported and no error is raised.
            if (File.Exists(this.fullNameFile))
            {
                bool headNo = true;
                string rowItem = string.Empty;

                var newkeywords = new List<KeywordType>();
                // Flag-0 rows grouped by adgroup id.
                var newObjList = new Dictionary<long, List<KeywordType>>();
                // Flag-1 rows grouped by adgroup id.
                var newObjListTemp = new Dictionary<long, List<KeywordType>>();
                // Quality per keyword id, filled only for flag-0 rows. Dictionary.Add throws if
                // the same keyword id appears twice with flag 0.
                var qualityDic = new Dictionary<long, int?>();
                // Mobile quality per keyword id, filled only for flag-0 rows that have a 13th
                // column.
                var mobileQualityDic = new Dictionary<long, int?>();


                using (StreamReader reader = new StreamReader(this.fullNameFile, Encoding.GetEncoding("GB2312")))
                {
                    // Reading stops at end of file or at the first empty line.
                    while (!string.IsNullOrEmpty(rowItem = reader.ReadLine()))
                    {
                        if (headNo)
                        {
                            headNo = false;
                        }
                        else
                        {
                            string[] strList = DownloadTaskUtil.ParseCSV(rowItem, '\t');
                            // Indexes 0 to 11 are required, so at least 12 columns; index 12 is
                            // optional. Short rows are logged and skipped.
                            if (strList == null || strList.Length < 12)
                            {
                                if (strList == null)
                                {
                                    LogUtil.Error("整账户文件格式不正确");
                                }
                                else
                                {
                                    LogUtil.Error("整账户文件列数不正确，只有 " + strList.Count() + " 列");

                                    foreach (var error in strList)
                                    {
                                        LogUtil.Error("分别是： " + error);
                                    }
                                }

                                continue;
                            }

                            var keyword = new KeywordType();

                            #region Properties
                            /// 推广组Id
                            keyword.adgroupId = DownloadTaskUtil.ConvertString2Long(strList[1]) ?? -1;
                            // An unparsable adgroup id becomes -1 and drops the row.
                            if (keyword.adgroupId == -1) { continue; } else { keyword.adgroupIdSpecified = true; }
                            /// 关键词Id
                            keyword.keywordId = DownloadTaskUtil.ConvertString2Long(strList[2]) ?? -1;
                            // An unparsable keyword id becomes -1 and drops the row.
                            if (keyword.keywordId == -1) { continue; } else { keyword.keywordIdSpecified = true; }
                            /// 关键词
                            keyword.keyword = DownloadTaskUtil.ConvertString2String(strList[3]);                            
                            /// 关键词出价
                            keyword.price = DownloadTaskUtil.ConvertString2Double(strList[4]);
                            keyword.priceSpecified = true;
                            /// 访问URL
                            keyword.pcDestinationUrl = DownloadTaskUtil.ConvertString2String(strList[5]);
                            /// 移动的访问URL
                            keyword.mobileDestinationUrl = DownloadTaskUtil.ConvertString2String(strList[6]);                            
                            /// 匹配方式 （1 - 精确 2 - 短语 3 - 智能 4 - 广泛）
                            keyword.matchType = DownloadTaskUtil.ConvertString2Int(strList[7]) ?? 3;
                            keyword.matchTypeSpecified = true;
                            /// 暂停推广 (0 - 未暂停 1 - 已暂停)
                            keyword.pause = DownloadTaskUtil.ConvertString2Bool(strList[8]) ?? false;
                            keyword.pauseSpecified = true;
                            /// 推广状态 (0 - 有效, 1 - 待审核 2 - 审核不通过 3 - 超预算下线 4 - 计划下线 5 - 账户下线 6 - 推广组下线 )
                            keyword.status = DownloadTaskUtil.ConvertString2Int(strList[9]) ?? -1;
                            keyword.statusSpecified = true;
                            #endregion                            

                            // Column 11 selects the bucket: 0 or 1; any other value skips the row.
                            var isNew = DownloadTaskUtil.ConvertString2Int(strList[11]) ?? -1;

                            // Added before the flag is checked, so this list also holds rows the
                            // switch skips.
                            newkeywords.Add(keyword);

                            List<KeywordType> newObjs = null;
                            switch (isNew)
                            {
                                case 0:
                                    if (!newObjList.TryGetValue(keyword.adgroupId, out newObjs))
                                    {
                                        newObjs = new List<KeywordType>();
                                        newObjList.Add(keyword.adgroupId, newObjs);
                                    }

                                    // Quality may be null when column 10 does not parse; the null
                                    // is still stored for the keyword id.
                                    var quality = DownloadTaskUtil.ConvertString2Int(strList[10]);
                                    qualityDic.Add(keyword.keywordId, quality);

                                    // For example, a 12-column flag-0 row gets a quality entry but
                                    // no mobile quality entry.
                                    if (strList.Length > 12)
                                    {
                                        var mobileQuality = DownloadTaskUtil.ConvertString2Int(strList[12]);

                                        mobileQualityDic.Add(keyword.keywordId, mobileQuality);
                                    }
                                    break;
                                case 1:
                                    if (!newObjListTemp.TryGetValue(keyword.adgroupId, out newObjs))
                                    {
                                        newObjs = new List<KeywordType>();
                                        newObjListTemp.Add(keyword.adgroupId, newObjs);
                                    }
                                    break;
                                default:
                                    // Moves to the next line, skipping the add and the
                                    // cancellation check.
                                    continue;
                            }

                            // Both cases assign newObjs, so it is non-null here.
                            newObjs.Add(keyword);

                            if (base.hasException)
                            {
                                return;
                            }
                            CheckThrowCanceledException.Invoke();
                        }
                    }
                    LogUtil.Debug("关键词 解压完成");

                    // Adds 5 units under the shared lock only while the counter is below 100.
                    lock (DownloadTaskManager.Instance.CompletedObjectLock)
                    {
                        if (DownloadTaskManager.Instance.CompletedLength < 100)
                        {
                            DownloadTaskManager.Instance.CompletedLength += 5;
                        }
                    }

                    if (base.hasException)
                    {
                        return;
                    }

                    // Parsing is done; what happens with the result depends on the override.
                    HandleImportKeywords(newObjList, newObjListTemp, qualityDic, mobileQualityDic);
                }
            }
        }

        /// <summary>
        /// Reports 2 more progress units, then writes the keywords for the account. The write
        /// happens only when there is at least one flag-0 row.
        /// </summary>
        protected virtual void HandleImportKeywords(Dictionary<long, List<KeywordType>> newObjList, Dictionary<long, List<KeywordType>> newObjListTemp, Dictionary<long, int?> qualityDic, Dictionary<long, int?> mobileQualityDic)
        {
            DownloadTaskManager.Instance.CompletedLength += 2; DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs((int)DownloadTaskManager.Instance.CompletedLength, 100, SR.UpdateKeywords_All));

            LogUtil.Debug("关键词 更新");

            if (newObjList.Count > 0)
            {
                int count = 0;
                var subAccount = this.account;

                // Receives both buckets and both quality maps together.
                var subKTKeywordItems = CommonUtil.ConvertTotalKeywords(newObjList, newObjListTemp, qualityDic, mobileQualityDic);

                // Deferred cast; each Count() below enumerates it again.
                var subKeywords = subKTKeywordItems.Cast<SEMObjectBase>();

                SEMObjectManagementManager.Manager.AllAccountCreateObjects(subAccount, subKeywords);
                LogUtil.Debug("关键词 写入：" + subKeywords.Count());

                lock (objectLock)
                {
                    count += subKeywords.Count();
                }

                // count starts at 0 in this call, so KeywordCount is overwritten with this call's
                // total.
                DownloadTaskManager.Instance.TaskResult.KeywordCount = count;
            }
            
            LogUtil.Debug("关键词 更新完成");
        }
        #endregion
    }

    /// <summary>
    /// Keyword stage variant that attaches keywords to adgroups held in OnlineDataService instead
    /// of writing them through the manager.
    /// </summary>
    public class DownloadKeywordTaskForKT : DownloadKeywordTask
    {
        public DownloadKeywordTaskForKT(DownloadAllCondition condition)
            : base(condition)
        { }

        /// <summary>
        /// Reports no progress and sets no KeywordCount. Builds a map from adgroup ID to adgroup
        /// across all campaigns' children, then adds each converted keyword to the adgroup named by
        /// its ParentID.
        /// </summary>
        protected override void HandleImportKeywords(Dictionary<long, List<KeywordType>> newObjList, Dictionary<long, List<KeywordType>> newObjListTemp, Dictionary<long, int?> qualityDic, Dictionary<long, int?> mobileQualityDic)
        {
            if (newObjList.Count > 0)
            {
                var subKTKeywordItems = CommonUtil.ConvertTotalKeywords(newObjList, newObjListTemp, qualityDic, mobileQualityDic);

                var campaigns = OnlineDataService.AllCampaigns;

                var dic = new Dictionary<long, SEMObjectBase>();

                foreach (var campaign in campaigns.Values)
                {
                    foreach (var adg in campaign.Children)
                    {
                        // When two campaigns list the same adgroup ID, the first one seen is kept.
                        if (!dic.ContainsKey(adg.ID))
                        {
                            dic.Add(adg.ID, adg);
                        }
                    }
                }

                foreach (var kw in subKTKeywordItems)
                {
                    // Keywords whose parent adgroup is not in any loaded campaign are dropped.
                    if (dic.ContainsKey(kw.ParentID))
                    {
                        var adgroup = dic[kw.ParentID] as PhoenixAdGroup;
                        adgroup.Keywords.Add(kw);
                    }
                }
            }
        }
    }
}
