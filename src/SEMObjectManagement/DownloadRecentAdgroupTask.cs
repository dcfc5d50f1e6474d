/*
 * Downloads the recent ad group changes for an account, waits until the campaign task has
 * finished, then turns the tab-separated GB2312 file into ad group objects grouped by parent
 * campaign and merges them, together with deleted ad groups, into the local store. Start runs the
 * base download, polls DownloadTaskSignal.CampaignCompleted, calls ImportFile, and only then sets
 * AdgroupCompleted. ImportFile checks the MD5, uncompresses the file and calls BuildAdgroupType,
 * which fills the dictionary that ImportFile later passes to Merge. The hasException flag is
 * checked between steps so that a failure stops the remaining work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Shared;
using com.phoenix.v2;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadRecentAdgroupTask : DownloadRecentBase
    {
        /// <summary>
        /// Takes the deleted and changed ad group maps from the shared DownloadRecentManager only
        /// when both are non-null; otherwise the fields keep whatever the base constructor set.
        /// </summary>
        public DownloadRecentAdgroupTask(DownloadAllCondition condition)
            : base(condition)
        {
            if(DownloadRecentManager.Instance.changedItems.DeletedAdgroups != null && DownloadRecentManager.Instance.changedItems.AdgroupItems != null)
            {
                this.deleteItems = DownloadRecentManager.Instance.changedItems.DeletedAdgroups;
                this.changedItems = DownloadRecentManager.Instance.changedItems.AdgroupItems;
            }
        }

        public override void Start()
        {
            // Sets both culture and UI culture on this worker thread so the SR resource strings
            // shown as progress follow the application's chosen culture instead of the thread
            // default.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            if (hasException)
            {
                return;
            }

            RefreshProgress(SR.DownloadAdgroups_Recent);
            base.Start();

            // Ad groups are attached to campaign objects that must already exist locally (see
            // GetObject in BuildAdgroupType), so the import waits for the campaign task, checking
            // every 500 ms and leaving early if an exception was flagged.
            while (!DownloadTaskSignal.CampaignCompleted)
            {
                if (hasException)
                {
                    return;
                }
                Thread.Sleep(500);
            }

            if (hasException)
            {
                return;
            }

            ImportFile();

            if (hasException)
            {
                return;
            }
            // Raised only after every step returned without hasException set.
            DownloadTaskSignal.AdgroupCompleted = true;
        }

        protected override void ImportFile()
        {
            RefreshProgress(SR.UnPressAdgroups_Recent);

            // Keyed by parent campaign object; each list holds the downloaded and deleted ad
            // groups under that campaign, the shape Merge receives with PhoenixAdGroup.
            Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            if (hasDownloadFileTask())
            {
                // A mismatch throws instead of setting hasException, so the error reaches whoever
                // called Start.
                if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
                {
                    throw new SEMObjectOnlineServiceException("Adgoup MD5 value is wrong!");
                }
                // fullNameFile now points at the uncompressed file; BuildAdgroupType reads this
                // field, so the assignment must come first.
                fullNameFile = DownloadTaskUtil.UncompressFile(fullNameFile, false, Path.Combine(filePath, Condition.FileExtension));
                if (File.Exists(fullNameFile))
                {
                    BuildAdgroupType(ref mergeObejcts);
                }
            }

            if (hasException)
            {
                return;
            }

            // 处理被删除的adgroup
            if (DownloadRecentManager.Instance.changedItems.hasDeletedAdgroups())
            {
                // Each deleted ad group joins the list of its Parent campaign, creating that list
                // if the campaign had no downloaded changes.
                foreach (var c in DownloadRecentManager.Instance.changedItems.DeletedAdgroups.Values)
                {
                    if (mergeObejcts.ContainsKey(c.Parent))
                    {
                        mergeObejcts[c.Parent].Add(c);
                    }
                    else
                    {
                        mergeObejcts.Add(c.Parent, new List<SEMObjectBase> { c });
                    }
                }
            }
            if (hasException)
            {
                return;
            }

            RefreshProgress(SR.UpdateAdgroups_Recent);
            if (mergeObejcts.Count > 0)
            {
                if (hasException)
                {
                    return;
                }
                RefreshProgressText(SR.UpdateAdgroups_Recent);

                int count = 0;
                // TryGetServerStatus runs once per campaign list, and count sums the list sizes;
                // two campaigns with 3 and 2 ad groups give AdgroupCount 5, deleted ones included.
                foreach (var m in mergeObejcts)
                {
                    TryGetServerStatus(m.Value);
                    count += m.Value.Count();
                }
                if (hasException)
                {
                    return;
                }
                RefreshProgressText(SR.UpdateAdgroups_Recent);

                // One Merge call covers all campaigns; when nothing was collected, Merge is
                // skipped and AdgroupCount is left untouched.
                SEMObjectManagementManager.Manager.Merge(account, mergeObejcts, SEMObjectDetailType.PhoenixAdGroup);
                DownloadRecentManager.Instance.TaskResult.AdgroupCount = count;
            }

            LogUtil.Debug("单元 更新完成");
        }

        /// <summary>
        /// Collects AdgroupType rows per campaign id, then converts each group into ad group
        /// objects under its local campaign object.
        /// </summary>
        private void BuildAdgroupType(ref Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts)
        {
            bool isFirst = true;
            String strLine = String.Empty;
            Dictionary<Int64, List<AdgroupType>> adgroupTypes = new Dictionary<long, List<AdgroupType>>();

            using (StreamReader sr = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))
            {
                // The first line is skipped as a header, and reading stops at end of file or at
                // the first empty line, so rows after a blank line are not imported.
                while (!String.IsNullOrEmpty((strLine = sr.ReadLine())))
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    // Columns: campaign id, ad group id, name, max price, negative words, exact
                    // negative words, pause, status.
                    var results = DownloadTaskUtil.ParseCSV(strLine, '\t');
                    if (!ValidResult(results, SEMObjectDetailType.PhoenixAdGroup))
                    {
                        continue;
                    }

                    AdgroupType adgroupType = new AdgroupType();
                    // An unparseable id becomes -1 and the row is dropped; the row is also dropped
                    // when ValidObject rejects the ad group id.
                    adgroupType.campaignId = DownloadTaskUtil.ConvertString2Long(results[0]) ?? -1;
                    adgroupType.campaignIdSpecified = true;
                    if (adgroupType.campaignId == -1)
                        continue;

                    adgroupType.adgroupId = DownloadTaskUtil.ConvertString2Long(results[1]) ?? -1;
                    adgroupType.adgroupIdSpecified = true;
                    if (adgroupType.adgroupId == -1 || !ValidObject(adgroupType.adgroupId))
                        continue;
                    adgroupType.adgroupName = DownloadTaskUtil.ConvertString2String(results[2]);
                    adgroupType.maxPrice = DownloadTaskUtil.ConvertString2Double(results[3]);
                    adgroupType.maxPriceSpecified = true;
                    adgroupType.negativeWords = DownloadTaskUtil.ConvertString2StrArray(results[4]);
                    adgroupType.exactNegativeWords = DownloadTaskUtil.ConvertString2StrArray(results[5]);
                    // A missing pause defaults to false and a missing status to -1; the Specified
                    // flags are set true regardless.
                    adgroupType.pause = DownloadTaskUtil.ConvertString2Bool(results[6]) ?? false;
                    adgroupType.status = DownloadTaskUtil.ConvertString2Int(results[7]) ?? -1;
                    adgroupType.pauseSpecified = true;
                    adgroupType.statusSpecified = true;

                    List<AdgroupType> adgroupTypeList = null;
                    // Rows are bucketed by campaign id; campaign ids 10, 10, 20 give two entries,
                    // 10 with two ad groups and 20 with one.
                    if (!adgroupTypes.TryGetValue(adgroupType.campaignId, out adgroupTypeList))
                    {
                        adgroupTypeList = new List<AdgroupType>();
                        adgroupTypes.Add(adgroupType.campaignId, adgroupTypeList);
                    }
                    adgroupTypeList.Add(adgroupType);
                    if (hasException)
                    {
                        return;
                    }
                }
            }

            foreach (var keyValue in adgroupTypes)
            {
                if (hasException)
                {
                    return;
                }
                // Campaigns not found locally are skipped along with all their ad groups, which is
                // why Start waits for the campaign task.
                var campaignObject = SEMObjectManagementManager.Manager.GetObject(keyValue.Key, SEMObjectDetailType.PhoenixCampaign);
                if (campaignObject == null)
                    continue;
                var adgroups = CommonUtil.ConvertAdGroups(campaignObject, keyValue.Value.ToArray());
                var mergeValue = adgroups.Cast<SEMObjectBase>();
                if (mergeObejcts.ContainsKey(campaignObject))
                {
                    mergeObejcts[campaignObject].AddRange(mergeValue);
                }
                else
                {
                    mergeObejcts.Add(campaignObject, mergeValue.ToList());
                }
            }
        }
    }
}
