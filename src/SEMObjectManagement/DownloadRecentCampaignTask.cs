/*
 * Downloads recent campaign changes, parses the tab-separated GB2312 file into campaign objects
 * under the account, adds deleted campaigns, and merges them into the local store. Start runs the
 * base download, then ImportFile, and finally sets DownloadTaskSignal.CampaignCompleted, the flag
 * the ad group task polls before it imports. ImportFile checks the MD5, uncompresses the file and
 * calls BuildCampaignType to fill a flat list. The hasException flag is checked between steps, so
 * a failure halts the rest and leaves the completion signal unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System.IO;
using GarveRel.PhoenixManagementObjects.OnlineService;
using com.phoenix.v2;
using System.Threading;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadRecentCampaignTask : DownloadRecentBase
    {

        /// <summary>
        /// Takes the deleted and changed campaign maps from the shared DownloadRecentManager only
        /// when both are non-null.
        /// </summary>
        public DownloadRecentCampaignTask(DownloadAllCondition condition)
            : base(condition)
        {
            if (DownloadRecentManager.Instance.changedItems.DeletedCampaigns != null && DownloadRecentManager.Instance.changedItems.CampaignItems != null)
            {
                this.deleteItems = DownloadRecentManager.Instance.changedItems.DeletedCampaigns;
                this.changedItems = DownloadRecentManager.Instance.changedItems.CampaignItems;
            }
        }

        public override void Start()
        {
            // Both cultures are set on this worker thread so SR progress strings follow the
            // application's chosen culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            if (hasException)
            {
                return;
            }

            RefreshProgress(SR.DownloadCampaigns_Recent);
            base.Start();
            if (hasException)
            {
                return;
            }

            ImportFile();

            if (hasException)
            {
                return;
            }
            // Raised last, so the polling ad group task only starts its import after campaigns
            // were merged; on any earlier failure it stays unset.
            DownloadTaskSignal.CampaignCompleted = true;
        }

        protected override void ImportFile()
        {
            RefreshProgress(SR.UnPressCampaigns_Recent);

            // A flat list, since every campaign here belongs to the one account passed to Merge.
            List<SEMObjectBase> mergeObejcts = new List<SEMObjectBase>();
            if (hasDownloadFileTask())
            {
                // A mismatch throws instead of setting hasException.
                if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
                {
                    throw new SEMObjectOnlineServiceException("Campaign MD5 value is wrong!");
                }
                // fullNameFile now names the uncompressed file, which BuildCampaignType reads, so
                // this must run before it.
                fullNameFile = DownloadTaskUtil.UncompressFile(fullNameFile, false, Path.Combine(filePath, Condition.FileExtension));
                if (File.Exists(fullNameFile))
                {
                    BuildCampaignType(ref mergeObejcts);
                }
            }

            if (hasException)
            {
                return;
            }

            // 处理被删除的campaign
            if (DownloadRecentManager.Instance.changedItems.hasDeleteCampaigns())
            {
                foreach (var c in DownloadRecentManager.Instance.changedItems.DeletedCampaigns.Values)
                {
                    // List.Contains uses Equals; a deleted campaign already in the list is not
                    // added twice, and an error is logged instead.
                    if (!mergeObejcts.Contains(c))
                        mergeObejcts.Add(c);
                    else
                        LogUtil.Error("计划 发生错误，删除物料中有，可changeitem中也有。。。--ab");
                }
            }

            if (hasException)
            {
                return;
            }
            RefreshProgress(SR.UpdateCampaigns_Recent);

            if (mergeObejcts.Count > 0)
            {
                SEMObjectBase account = this.account;
                // Called once for the whole list, downloaded and deleted campaigns alike, before
                // merging.
                TryGetServerStatus(mergeObejcts);
                if (hasException)
                {
                    return;
                }
                SEMObjectManagementManager.Manager.Merge(account, mergeObejcts, SEMObjectDetailType.PhoenixCampaign, true, false);
                // The count includes both downloaded and deleted campaigns.
                DownloadRecentManager.Instance.TaskResult.CampaignsCount = mergeObejcts.Count();
            }

            LogUtil.Debug("计划 更新完成");
        }

        private void BuildCampaignType(ref List<SEMObjectBase> mergeObejcts)
        {
            bool isFirst = true;
            String strLine = String.Empty;
            List<CampaignType> campaignTypeList = new List<CampaignType>();

            using (StreamReader sr = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))
            {
                // The first line is a header and is skipped; reading stops at end of file or the
                // first empty line.
                while (!String.IsNullOrEmpty((strLine = sr.ReadLine())))
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }

                    // Columns: id, name, budget, region targets, excluded IPs, negative words,
                    // exact negative words, schedule, budget offline time, show probability,
                    // device, price ratio, pause, status.
                    var results = DownloadTaskUtil.ParseCSV(strLine, '\t');
                    if (!ValidResult(results, SEMObjectDetailType.PhoenixCampaign))
                    {
                        continue;
                    }

                    CampaignType campaignType = new CampaignType();
                    campaignType.campaignId = DownloadTaskUtil.ConvertString2Long(results[0]) ?? -1;

                    // Rows whose id does not parse (-1) or that ValidObject rejects are dropped
                    // before any other column is read.
                    if (campaignType.campaignId == -1 || !ValidObject(campaignType.campaignId))
                        continue;
                    campaignType.campaignIdSpecified = true;

                    campaignType.campaignName = DownloadTaskUtil.ConvertString2String(results[1]);
                    campaignType.budget = DownloadTaskUtil.ConvertString2Double(results[2]);
                    campaignType.budgetSpecified = true;
                    campaignType.regionTarget = DownloadTaskUtil.ConvertString2IntArray(results[3]);
                    campaignType.excludeIp = DownloadTaskUtil.ConvertString2StrArray(results[4]);
                    campaignType.negativeWords = DownloadTaskUtil.ConvertString2StrArray(results[5]);
                    campaignType.exactNegativeWords = DownloadTaskUtil.ConvertString2StrArray(results[6]);
                    campaignType.schedule = DownloadTaskUtil.GetSchedule(results[7]);
                    campaignType.budgetOfflineTime = DownloadTaskUtil.GetBudgetOfflineTime(results[8]);
                    // Defaults when a column does not parse: showProb 1, device 0, pause false,
                    // status -1; each Specified flag is set true anyway.
                    campaignType.showProb = DownloadTaskUtil.ConvertString2Int(results[9]) ?? 1;
                    campaignType.showProbSpecified = true;
                    campaignType.device = DownloadTaskUtil.ConvertString2Int(results[10]) ?? 0;   // 默认新增都为电脑，解决自动完成时不选client_device
                    campaignType.deviceSpecified = true;
                    campaignType.priceRatio = DownloadTaskUtil.ConvertString2Double(results[11]);
                    campaignType.priceRatioSpecified = true;
                    campaignType.pause = DownloadTaskUtil.ConvertString2Bool(results[12]) ?? false;
                    campaignType.pauseSpecified = true;
                    campaignType.status = DownloadTaskUtil.ConvertString2Int(results[13]) ?? -1;
                    campaignType.statusSpecified = true;

                    campaignTypeList.Add(campaignType);
                    if (hasException)
                    {
                        return;
                    }
                }
            }
            // All surviving rows are converted in one batch under this.account; with no rows the
            // list passed in stays unchanged.
            if (campaignTypeList.Count > 0)
            {
                SEMObjectBase account = this.account;

                var campaigns = CommonUtil.ConvertCampaign(account, campaignTypeList.ToArray());
                mergeObejcts.AddRange(campaigns.Cast<SEMObjectBase>());
            }
        }
    }
}
