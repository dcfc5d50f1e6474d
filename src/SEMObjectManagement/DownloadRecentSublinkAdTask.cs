/*
 * Downloads the recent sublink changes and merges them into the local store. The constructor takes
 * the deleted and changed sublink collections from the shared
 * DownloadRecentManager.Instance.changedItems. Start runs the base download, then waits until
 * DownloadTaskSignal.AdgroupCompleted is set, so the ad group task must finish before any sublink
 * is imported. ImportFile checks the MD5, unzips the file and has BuildSublinkType parse its rows
 * into objects grouped under their ad group. It then adds the sublinks already marked deleted and
 * merges every group into the store. Between steps hasException is checked, so a failure stops the
 * work and leaves SublinkAdCompleted unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using GarveRel.SEMObjects;
using GarveRel.Shared;


namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 下载近期蹊径子链
    /// </summary>
    public class DownloadRecentSublinkAdTask : DownloadRecentBase
    {
        /// <summary>
        /// Both collections must be non-null; if either is null, neither deleteItems nor
        /// changedItems is assigned here.
        /// </summary>
        public DownloadRecentSublinkAdTask(DownloadAllCondition cond)
            : base(cond)
        {
            if (DownloadRecentManager.Instance.changedItems.DeletedSublinkAds != null
                && DownloadRecentManager.Instance.changedItems.SublinkAdItems != null)
            {
                this.deleteItems = DownloadRecentManager.Instance.changedItems.DeletedSublinkAds;
                this.changedItems = DownloadRecentManager.Instance.changedItems.SublinkAdItems;
            }
        }

        #region Override

        public override void Start()
        {
            // Sets the culture and the UI culture of this worker thread from CultureChanger, so
            // that formatting and parsing on this thread follow that culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = 
                Shared.CultureChanger.CultureChanger.CurrentCultureInfo;

            if (this.hasException)
                return;

            RefreshProgress(SR.DownloadSublinkAds_Recent);

            base.Start();

            // Polls every 500 ms with no time limit; the loop ends only when the ad group task
            // raises its flag or hasException becomes true.
            while (!DownloadTaskSignal.AdgroupCompleted)
            {
                if (this.hasException)
                    return;

                System.Threading.Thread.Sleep(500);
            }

            if (this.hasException)
                return;

            this.ImportFile();

            if (this.hasException)
                return;

            // Reached only after a full import; every early return above leaves this flag unset.
            DownloadTaskSignal.SublinkAdCompleted = true;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Builds a map from parent object (the ad group) to its child sublinks, then merges the
        /// whole map into the store in one call.
        /// </summary>
        protected override void ImportFile()
        {
            this.RefreshProgress(SR.UnPressSublinkAds_Recent);

            Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts
                = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();

            if (this.hasDownloadFileTask())
            {
                // A mismatch throws instead of returning, so an unverified file is never unzipped
                // or parsed.
                if (!DownloadTaskUtil.CheckFileMD5(this.Condition.Md5, this.fullNameFile))
                {
                    throw new SEMObjectOnlineServiceException("Creative MD5 value is wrong!");
                }

                //解压子链文件
                fullNameFile = DownloadTaskUtil.UncompressFile(this.fullNameFile, false,
                    System.IO.Path.Combine(this.filePath, Condition.FileExtension));

                // fullNameFile now holds the extraction path that UncompressFile returned
                // (filePath combined with Condition.FileExtension), so this checks the unzipped
                // file and not the archive.
                if (File.Exists(this.fullNameFile))
                {
                    this.BuildSublinkType(ref mergeObejcts);
                }
            }

            if (this.hasException)
                return;

            //已经删除的sublink
            if (DownloadRecentManager.Instance.changedItems.hasDeletedSublinkAds())
            {
                foreach (SEMObjectBase obj in DownloadRecentManager.Instance.changedItems.DeletedSublinkAds.Values)
                {
                    // Groups by obj.Parent through the dictionary's key equality, so deleted
                    // sublinks join the list of an ad group already filled from the file.
                    if (mergeObejcts.ContainsKey(obj.Parent))
                    {
                        mergeObejcts[obj.Parent].Add(obj);
                    }
                    else
                    {
                        mergeObejcts.Add(obj.Parent, new List<SEMObjectBase>() { obj });
                    }
                }
            }

            if (this.hasException)
                return;

            //更新子链
            this.RefreshProgress(SR.UpdateSublinkAds_Recent);
            if (mergeObejcts.Count > 0)
            {
                if (this.hasException)
                    return;
                this.RefreshProgressText(SR.UpdateKeywordsAndCreatives_Recent);
                int count = 0;
                // count totals every merged item, deleted ones included: groups holding 3 and 2
                // items give SublinkAdCount 5.
                foreach (var item in mergeObejcts)
                {
                    this.TryGetServerStatus(item.Value);
                    count += item.Value.Count();
                }

                if (this.hasException)
                    return;
                this.RefreshProgressText(SR.UpdateKeywordsAndCreatives_Recent);
                //更改数据库
                SEMObjectManagementManager.Manager.Merge(this.account, mergeObejcts,
                    SEMObjectDetailType.PhoenixSublinkAd);

                //更新结果数量
                DownloadRecentManager.Instance.TaskResult.SublinkAdCount = count;
            }

            LogUtil.Debug("蹊径 更新完成");
        }

        /// <summary>
        /// Reads the GB2312-encoded, tab-separated file and skips its first line as a header.
        /// Reading stops at end of file and also at the first empty line. The operator column sorts
        /// each row: 0 puts it in addItems, 1 puts it in deletedItems, and any other value drops
        /// the row. Both maps are keyed by ad group id.
        /// </summary>
        private void BuildSublinkType(ref Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts)
        {
            bool isHead = true;
            string info = string.Empty;
            //推广单元id->SublinkType列表
            Dictionary<long, List<com.phoenix.v2.SublinkType>> addItems = new Dictionary<long, List<com.phoenix.v2.SublinkType>>();
            Dictionary<long, List<com.phoenix.v2.SublinkType>> deletedItems = new Dictionary<long, List<com.phoenix.v2.SublinkType>>();
            using (StreamReader sr = new StreamReader(this.fullNameFile, Encoding.GetEncoding("GB2312")))
            {
                while ((info = sr.ReadLine()) != null && !string.IsNullOrEmpty(info))
                {
                    if (isHead) { isHead = false; }
                    else
                    {
                        string[] datas = DownloadTaskUtil.ParseCSV(info, '\t');
                        if (this.ValidResult(datas, SEMObjectDetailType.PhoenixSublinkAd))
                        {
                            com.phoenix.v2.SublinkType objItem = new com.phoenix.v2.SublinkType();
                            // -1 marks an id that is missing or won't parse, and such a row is
                            // dropped; the sublink id must also pass ValidObject.
                            objItem.adgroupId = DownloadTaskUtil.ConvertString2Long(datas[1]) ?? -1;
                            if (objItem.adgroupId != -1)
                            {
                                objItem.adgroupIdSpecified = true;
                                objItem.sublinkId = DownloadTaskUtil.ConvertString2Long(datas[2]) ?? -1;
                                if (objItem.sublinkId != -1 && this.ValidObject(objItem.sublinkId))
                                {
                                    objItem.sublinkIdSpecified = true;
                                    // A missing pause value becomes false and a missing status
                                    // becomes -1, but both are still marked as specified.
                                    objItem.pause = DownloadTaskUtil.ConvertString2Bool(datas[3]) ?? false;
                                    objItem.pauseSpecified = true;
                                    objItem.status = DownloadTaskUtil.ConvertString2Int(datas[4]) ?? -1;
                                    objItem.statusSpecified = true;
                                    int operatorId = DownloadTaskUtil.ConvertString2Int(datas[5]) ?? -1;

                                    objItem.sublinkInfos = new com.phoenix.v2.SublinkInfo[5];
                                    // j starts at 6 and is pre-incremented, so column 6 is skipped
                                    // and the five description/URL pairs come from columns 7-8,
                                    // 9-10, 11-12, 13-14 and 15-16.
                                    int i = 0, j = 6;
                                    //子链
                                    for (; i < 5; i++)
                                    {
                                        objItem.sublinkInfos[i] = new com.phoenix.v2.SublinkInfo();
                                        objItem.sublinkInfos[i].description = DownloadTaskUtil.ConvertString2String(datas[++j]);
                                        objItem.sublinkInfos[i].destinationUrl = DownloadTaskUtil.ConvertString2String(datas[++j]);
                                    }

                                    List<com.phoenix.v2.SublinkType> sublinkTypes = null;
                                    if (operatorId == 0)
                                    {
                                        if (!addItems.TryGetValue(objItem.adgroupId, out sublinkTypes))
                                        {
                                            sublinkTypes = new List<com.phoenix.v2.SublinkType>();
                                            addItems.Add(objItem.adgroupId, sublinkTypes);
                                        }
                                    }
                                    else if (operatorId == 1)
                                    {
                                        if (!deletedItems.TryGetValue(objItem.adgroupId, out sublinkTypes))
                                        {
                                            sublinkTypes = new List<com.phoenix.v2.SublinkType>();
                                            deletedItems.Add(objItem.adgroupId, sublinkTypes);
                                        }
                                    }
                                    else continue;
                                    sublinkTypes.Add(objItem);

                                    if (this.hasException)
                                        return;
                                }
                            }
                        }
                    }
                }
            }

            // Only ad groups that have added rows are converted; their deleted rows go along from
            // deletedItems, and deleted rows of any other ad group are not used.
            if (addItems.Count > 0)
            {
                foreach (var item in addItems)
                {
                    if (this.hasException)
                        return;
                    // The ad group must already exist in the local store; rows for an unknown ad
                    // group are discarded.
                    SEMObjectBase obj = SEMObjectManagementManager.Manager.GetObject(item.Key, SEMObjectDetailType.PhoenixAdGroup);
                    if (obj != null)
                    {
                        List<com.phoenix.v2.SublinkType> deletedSublink = null;
                        deletedItems.TryGetValue(item.Key, out deletedSublink);
                        var foos =
                            PhoenixManagementObjects.OnlineService.CommonUtil.ConvertSublinkAds(obj,
                                item.Value.ToArray(), deletedSublink == null ? null : deletedSublink.ToArray());
                        var bars = foos.Cast<SEMObjectBase>();
                        if (mergeObejcts.ContainsKey(obj))
                        {
                            mergeObejcts[obj].AddRange(bars);
                        }
                        else
                        {
                            mergeObejcts.Add(obj, bars.ToList());
                        }
                    }
                }
            }
        }

        #endregion
    }
}
