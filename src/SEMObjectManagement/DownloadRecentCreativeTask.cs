/*
 * Refreshes the locally held ads (creatives) of one account from a recent-changes download. Start
 * waits on DownloadTaskSignal until the adgroup task reports completion. ImportFile then checks
 * the downloaded file's MD5, uncompresses it, and has BuildCreativeType parse its tab-separated
 * rows into add and delete lists per adgroup, which are converted into SEM objects under their
 * local adgroup parent. The separately tracked deleted ads are added under their own parents, and
 * the combined parent-to-children map is passed to the manager's Merge. The shared hasException
 * flag is checked between steps so a failure stops the work, and CreativeCompleted is set only
 * after every step ran.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;

using com.phoenix.v2;
namespace GarveRel.SEMObjectManagement
{
	public class DownloadRecentCreativeTask : DownloadRecentBase
	{
		public DownloadRecentCreativeTask(DownloadAllCondition condition)
			: base(condition)
		{
			// The changed and deleted ad sets from the shared DownloadRecentManager are taken over
			// only when both are non-null; if either is missing, the inherited fields keep
			// whatever the base constructor left in them.
			if (DownloadRecentManager.Instance.changedItems.DeletedAds != null &&
                DownloadRecentManager.Instance.changedItems.AdItems != null)
            {
                deleteItems = DownloadRecentManager.Instance.changedItems.DeletedAds;
                changedItems = DownloadRecentManager.Instance.changedItems.AdItems;
            }
		}

		public override void Start()
		{
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // A failure flagged before this task starts skips it entirely, so CreativeCompleted
            // stays false.
            if (hasException)
            {
                return;
            }

            RefreshProgress(SR.DownloadCreatives_Recent);

            base.Start();
            
            // Polls every 500 ms until the adgroup task signals completion, so the adgroup lookups
            // in BuildCreativeType run only after that task is done; an error raised meanwhile
            // ends both the wait and the task.
            while (!DownloadTaskSignal.AdgroupCompleted)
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
            // Set last, so anything waiting on this signal sees it only after the merge and
            // counting finished without an error.
            DownloadTaskSignal.CreativeCompleted = true;
		}

        protected override void ImportFile()
        {
            RefreshProgress(SR.UnPressCreatives_Recent);

            // Maps each parent adgroup object to the ad objects to merge under it, filled first
            // from the parsed file and then from the deleted-ads set.
            Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            if (hasDownloadFileTask())
            {
                // A checksum mismatch throws instead of setting hasException, so the exception
                // propagates to whoever runs Start.
                if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
                {
                    throw new SEMObjectOnlineServiceException("Creative MD5 value is wrong!");
                }
                
                // From here on, fullNameFile names the uncompressed file, which BuildCreativeType
                // reads; parsing runs only if that file exists.
                fullNameFile = DownloadTaskUtil.UncompressFile(fullNameFile, false, Path.Combine(filePath, Condition.FileExtension));

                if (File.Exists(fullNameFile))
                {
                    BuildCreativeType(ref mergeObejcts);
                }
            }

            if (hasException)
            {
                return;
            }
            // Deleted ads are grouped by their Parent; when an adgroup is already a key from the
            // file, its list is extended instead of replaced.
            if (DownloadRecentManager.Instance.changedItems.hasDeletedAds())
            {
                foreach (SEMObjectBase deleteObject in DownloadRecentManager.Instance.changedItems.DeletedAds.Values)
                {
                    if (mergeObejcts.ContainsKey(deleteObject.Parent))
                    {
                        mergeObejcts[deleteObject.Parent].Add(deleteObject);
                    }
                    else 
                    {
                        mergeObejcts.Add(deleteObject.Parent, new List<SEMObjectBase> { deleteObject });
                    }
                }
            }

            if (hasException)
            {
                return;
            }
            RefreshProgress(SR.UpdateCreatives_Recent);
            if (mergeObejcts.Count > 0)
            {
                if (hasException)
                {
                    return;
                }
                RefreshProgressText(SR.UpdateKeywordsAndCreatives_Recent);

                // count totals the objects over all parents, so parents with 3 and 2 objects give
                // 5. It is stored as the creative count only after Merge returns.
                int count = 0;
                foreach (KeyValuePair<SEMObjectBase, List<SEMObjectBase>> mergeObject in mergeObejcts)
                {
                    // Each parent's list goes through this before Merge, and Merge then receives
                    // the same objects.
                    TryGetServerStatus(mergeObject.Value);

                    count += mergeObject.Value.Count();
                }

                if (hasException)
                {
                    return;
                }
                RefreshProgressText(SR.UpdateKeywordsAndCreatives_Recent);
                SEMObjectManagementManager.Manager.Merge(account, mergeObejcts,
                    SEMObjectDetailType.PhoenixAd);
                DownloadRecentManager.Instance.TaskResult.CreativeCount = count;
            }

            LogUtil.Debug("创意 更新完成");
        }

        /// <summary>
        /// Reads the uncompressed file as GB2312 and skips its header line. Valid rows are sorted
        /// by the flag in column 12: 0 puts the creative in addCreatives, 1 puts it in
        /// deleteCreatives, both keyed by adgroup id, and any other value drops the row. Each
        /// adgroup with additions is then looked up locally and converted, together with its
        /// matching deletions, into SEM objects that are appended to mergeObejcts.
        /// </summary>
        private void BuildCreativeType(ref Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts)
        {
            bool isHead = true;
            string strLine = string.Empty;
            Dictionary<long, List<CreativeType>> addCreatives = new Dictionary<long, List<CreativeType>>();
            Dictionary<long, List<CreativeType>> deleteCreatives = new Dictionary<long, List<CreativeType>>();
            long firstColumnId;

            using (StreamReader sr = new StreamReader(fullNameFile, Encoding.GetEncoding("GB2312")))
            {
                // Reading stops at end of file or at the first empty line, whichever comes first.
                while (!string.IsNullOrEmpty(strLine = sr.ReadLine()))
                {
                    if (isHead)
                    {
                        isHead = false;
                        continue;
                    }

                    string[] columns = DownloadTaskUtil.ParseCSV(strLine, '\t');
                    CreativeType creativeType = null;
                    if (ValidResult(columns, SEMObjectDetailType.PhoenixAd))
                    {
                        creativeType = new CreativeType();
                        // -1 marks an id that did not parse. A row is skipped when its first,
                        // adgroup or creative id ends up as -1, or when ValidObject rejects the
                        // creative id.
                        firstColumnId = DownloadTaskUtil.ConvertString2Long(columns[0]) ?? -1;

                        if (firstColumnId != -1)
                        {
                            creativeType.adgroupId = DownloadTaskUtil.ConvertString2Long(columns[1]) ?? -1;

                            if (creativeType.adgroupId != -1)
                            {
                                creativeType.adgroupIdSpecified = true;
                                creativeType.creativeId = DownloadTaskUtil.ConvertString2Long(columns[2]) ?? -1;
                                if (creativeType.creativeId != -1 &&
                                    ValidObject(creativeType.creativeId))
                                {
                                    creativeType.creativeIdSpecified = true;
                                    creativeType.title = DownloadTaskUtil.ConvertString2String(columns[3]);
                                    creativeType.description1 = DownloadTaskUtil.ConvertString2String(columns[4]);
                                    creativeType.description2 = DownloadTaskUtil.ConvertString2String(columns[5]);
                                    creativeType.pcDestinationUrl = DownloadTaskUtil.ConvertString2String(columns[6]);
                                    creativeType.pcDisplayUrl = DownloadTaskUtil.ConvertString2String(columns[7]);
                                    creativeType.mobileDestinationUrl = DownloadTaskUtil.ConvertString2String(columns[8]);
                                    creativeType.mobileDisplayUrl = DownloadTaskUtil.ConvertString2String(columns[9]);
                                    // An unparsable pause becomes false and an unparsable status
                                    // becomes -1; both are still marked as specified.
                                    creativeType.pause = DownloadTaskUtil.ConvertString2Bool(columns[10]) ?? false;
                                    creativeType.pauseSpecified = true;
                                    creativeType.status = DownloadTaskUtil.ConvertString2Int(columns[11]) ?? -1;
                                    creativeType.statusSpecified = true;

                                    int orderFlag = DownloadTaskUtil.ConvertString2Int(columns[12]) ?? -1;
                                    List<CreativeType> groupCreatives = null;
                                    if (orderFlag == 0)
                                    {
                                        if (!addCreatives.TryGetValue(creativeType.adgroupId, out groupCreatives))
                                        {
                                            groupCreatives = new List<CreativeType>();
                                            addCreatives.Add(creativeType.adgroupId, groupCreatives);
                                        }
                                    }
                                    else if (orderFlag == 1)
                                    {
                                        if (!deleteCreatives.TryGetValue(creativeType.adgroupId, out groupCreatives))
                                        {
                                            groupCreatives = new List<CreativeType>();
                                            deleteCreatives.Add(creativeType.adgroupId, groupCreatives);
                                        }
                                    }
                                    else
                                    {
                                        // A row with an unknown flag is skipped before it is
                                        // stored anywhere, and the hasException check below is
                                        // bypassed for it.
                                        continue;
                                    }
                                    groupCreatives.Add(creativeType);
                                    if (hasException)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (addCreatives.Count > 0)
            {
                foreach (KeyValuePair<long, List<CreativeType>> addCreative in addCreatives)
                {
                    if (hasException)
                    {
                        return;
                    }
                    // An adgroup not found locally is dropped together with all its parsed rows.
                    SEMObjectBase parent = SEMObjectManagementManager.Manager.GetObject(addCreative.Key,
                        SEMObjectDetailType.PhoenixAdGroup);
                    if (parent != null)
                    {
                        List<CreativeType> deleteList = null;
                        // Deletions are used only for adgroups that also have additions, so an
                        // adgroup with only flag-1 rows is never converted. A null delete array is
                        // passed when the group has no deletions.
                        deleteCreatives.TryGetValue(addCreative.Key, out deleteList);
                        var semObjects = CommonUtil.ConvertAds(parent, addCreative.Value.ToArray(),
                            deleteList == null ? null : deleteList.ToArray());
                        var convertedObjects = semObjects.Cast<SEMObjectBase>();
                        if (mergeObejcts.ContainsKey(parent))
                        {
                            mergeObejcts[parent].AddRange(convertedObjects);
                        }
                        else
                        {
                            mergeObejcts.Add(parent, convertedObjects.ToList());
                        }
                    }
                }
            }
        }
	}
}
