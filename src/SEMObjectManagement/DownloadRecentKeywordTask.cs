/*
 * Refreshes the locally held keywords of one account from a recent-changes download, following the
 * same steps as the creative task. Start waits for the adgroup task's completion signal,
 * ImportFile verifies and uncompresses the downloaded file, and BuildKeywordType turns its rows
 * into keyword objects grouped under their local adgroup. Deleted keywords tracked by
 * DownloadRecentManager are then added under their parents, and the whole map goes to the
 * manager's Merge as PhoenixKeyword objects. Rows marked for addition also carry price values,
 * collected per keyword id and handed to the conversion. hasException is checked between steps,
 * and KeywordCompleted is set only after a full run.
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
	public class DownloadRecentKeywordTask : DownloadRecentBase
	{
		public DownloadRecentKeywordTask(DownloadAllCondition condition)
			: base(condition)
		{
            // The changed and deleted keyword sets are taken from the shared manager only when
            // both are non-null; otherwise the inherited fields keep whatever the base constructor
            // set.
            if (DownloadRecentManager.Instance.changedItems.DeletedKeywords != null &&
                DownloadRecentManager.Instance.changedItems.KeywordItems != null)
            {
                deleteItems = DownloadRecentManager.Instance.changedItems.DeletedKeywords;
                changedItems = DownloadRecentManager.Instance.changedItems.KeywordItems;
            }
		}

		public override void Start()
		{
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;

            // A failure flagged before this task starts skips it entirely, so KeywordCompleted
            // stays false.
            if (hasException)
            {
                return;
            }

            RefreshProgress(SR.DownloadKeywords_Recent);

            base.Start();

            // Polls every 500 ms until the adgroup task signals completion, so parent adgroup
            // lookups in BuildKeywordType happen after that task finished; an error raised
            // meanwhile ends the wait and the task.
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
            // Set last, so anything waiting on it sees it only after the merge and counting
            // finished without an error.
            DownloadTaskSignal.KeywordCompleted = true;   
		}

        protected override void ImportFile()
        {
            RefreshProgress(SR.UnPressKeywords_Recent);

            // Maps each parent adgroup object to the keyword objects to merge under it, filled
            // from the parsed file and then from the deleted-keywords set.
            Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            if (hasDownloadFileTask())
            {
                // A checksum mismatch throws rather than setting hasException, so the exception
                // leaves Start.
                if (!DownloadTaskUtil.CheckFileMD5(Condition.Md5, fullNameFile))
                {
                    throw new SEMObjectOnlineServiceException("Keywords MD5 value is wrong!");
                }

                // fullNameFile now names the uncompressed file that BuildKeywordType reads;
                // parsing is skipped if that file does not exist.
                fullNameFile = DownloadTaskUtil.UncompressFile(fullNameFile, false, Path.Combine(filePath, Condition.FileExtension));

                if (File.Exists(fullNameFile))
                {
                    BuildKeywordType(ref mergeObejcts);
                }
            }

            if (hasException)
            {
                return;
            }

            // Deleted keywords are grouped by their Parent; a parent already present from the file
            // gets the deletion appended to its list.
            if (DownloadRecentManager.Instance.changedItems.hasDeletedKeywords())
            {
                foreach (SEMObjectBase deleteObject in DownloadRecentManager.Instance.changedItems.DeletedKeywords.Values)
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
            RefreshProgress(SR.UpdateKeywords_Recent);
            if (mergeObejcts.Count > 0)
            {
                if (hasException)
                {
                    return;
                }
                RefreshProgressText(SR.UpdateKeywordsAndCreatives_Recent);

                // count sums the list sizes over all parents, for example 4 and 1 give 5, and is
                // recorded as the keyword count only after Merge returns.
                int count = 0;
                foreach (KeyValuePair<SEMObjectBase, List<SEMObjectBase>> mergeObject in mergeObejcts)
                {
                    // Runs on every parent's list before Merge, which then receives the same
                    // objects.
                    TryGetServerStatus(mergeObject.Value);
                    count += mergeObject.Value.Count();
                }

                if (hasException)
                {
                    return;
                }
                RefreshProgressText(SR.UpdateKeywordsAndCreatives_Recent);
                SEMObjectManagementManager.Manager.Merge(account, mergeObejcts,
                    SEMObjectDetailType.PhoenixKeyword);
                DownloadRecentManager.Instance.TaskResult.KeywordCount = count;
            }

            LogUtil.Debug("关键词 更新完成");
        }

        /// <summary>
        /// Reads the uncompressed file as GB2312 and skips its header. Valid rows are sorted by the
        /// flag in column 11: 0 puts the keyword in additems and records its prices, 1 puts it in
        /// the delete lists, both keyed by adgroup id, and any other value drops the row. Each
        /// adgroup with additions is then resolved locally and converted, with its deletions and
        /// the collected prices, into SEM objects appended to mergeObejcts.
        /// </summary>
        private void BuildKeywordType(ref Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts)
        {
            bool isHead = true;
            string strLine = string.Empty;
            List<KeywordType> allItems = new List<KeywordType>();
            Dictionary<long, List<KeywordType>> additems = new Dictionary<long, List<KeywordType>>();
            // This local deleteItems hides the inherited field of the same name, so inside this
            // method the name always means the per-adgroup delete lists built from the file.
            Dictionary<long, List<KeywordType>> deleteItems = new Dictionary<long, List<KeywordType>>();
            // Price maps keyed by keyword id; they get entries only from flag-0 rows, and a value
            // is null when its column did not parse.
            Dictionary<long, int?> bridPrices = new Dictionary<long, int?>();
            Dictionary<long, int?> filePrices = new Dictionary<long, int?>();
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
                    KeywordType keywordType = null;
                    if (ValidResult(columns, SEMObjectDetailType.PhoenixKeyword))
                    {
                        keywordType = new KeywordType();
                        // -1 marks an id that did not parse. A row is skipped when its first,
                        // adgroup or keyword id ends up as -1, or when ValidObject rejects the
                        // keyword id.
                        firstColumnId = DownloadTaskUtil.ConvertString2Long(columns[0]) ?? -1;

                        if (firstColumnId != -1)
                        {
                            keywordType.adgroupId = DownloadTaskUtil.ConvertString2Long(columns[1]) ?? -1;

                            if (keywordType.adgroupId != -1)
                            {
                                keywordType.adgroupIdSpecified = true;
                                keywordType.keywordId = DownloadTaskUtil.ConvertString2Long(columns[2]) ?? -1;
                                if (keywordType.keywordId != -1 &&
                                    ValidObject(keywordType.keywordId))
                                {
                                    keywordType.keywordIdSpecified = true;
                                    keywordType.keyword = DownloadTaskUtil.ConvertString2String(columns[3]);
                                    // Unlike the other fields, no fallback is applied to the price
                                    // here, yet priceSpecified is always set.
                                    keywordType.price = DownloadTaskUtil.ConvertString2Double(columns[4]);
                                    keywordType.priceSpecified = true;
                                    keywordType.pcDestinationUrl = DownloadTaskUtil.ConvertString2String(columns[5]);
                                    keywordType.mobileDestinationUrl = DownloadTaskUtil.ConvertString2String(columns[6]);
                                    // Match type falls back to 3 when the column does not parse,
                                    // pause falls back to false and status to -1.
                                    keywordType.matchType = DownloadTaskUtil.ConvertString2Int(columns[7]) ?? 3;
                                    keywordType.matchTypeSpecified = true;
                                    keywordType.pause = DownloadTaskUtil.ConvertString2Bool(columns[8]) ?? false;
                                    keywordType.pauseSpecified = true;
                                    keywordType.status = DownloadTaskUtil.ConvertString2Int(columns[9]) ?? -1;
                                    keywordType.statusSpecified = true;

                                    // The flag sits in column 11 here, between the column-10
                                    // recommended price and the optional column-13 price.
                                    int orderFlag = DownloadTaskUtil.ConvertString2Int(columns[11]) ?? -1;
                                    allItems.Add(keywordType);

                                    List<KeywordType> groupKeywords = null;
                                    if (orderFlag == 0)
                                    {
                                        if (!additems.TryGetValue(keywordType.adgroupId, out groupKeywords))
                                        {
                                            groupKeywords = new List<KeywordType>();
                                            additems.Add(keywordType.adgroupId, groupKeywords);
                                        }
         
                                        int? recommendedFilePrice = DownloadTaskUtil.ConvertString2Int(columns[10]);
                                        // Dictionary.Add throws if the same keyword id appears on
                                        // two flag-0 rows, which aborts parsing of the whole file.
                                        filePrices.Add(keywordType.keywordId, recommendedFilePrice);
                                        // Column 13 is read only on rows with at least 14 columns;
                                        // shorter rows leave bridPrices without an entry for that
                                        // keyword.
                                        if (columns.Length > 13)
                                        {
                                            int? bridAlivePrice = DownloadTaskUtil.ConvertString2Int(columns[13]);
                                            bridPrices.Add(keywordType.keywordId, bridAlivePrice);
                                        }
                                    }
                                    else if (orderFlag == 1)
                                    {
                                        if (!deleteItems.TryGetValue(keywordType.adgroupId, out groupKeywords))
                                        {
                                            groupKeywords = new List<KeywordType>();
                                            deleteItems.Add(keywordType.adgroupId, groupKeywords);
                                        }
                                    }
                                    else
                                    {
                                        // A row with an unknown flag is dropped before being
                                        // grouped, and the hasException check below is skipped for
                                        // it.
                                        continue;
                                    }
                                    groupKeywords.Add(keywordType);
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

            foreach (KeyValuePair<long, List<KeywordType>> addItem in additems)
            {
                if (hasException)
                {
                    return;
                }
                SEMObjectBase parent = SEMObjectManagementManager.Manager.GetObject(addItem.Key,
                        SEMObjectDetailType.PhoenixAdGroup);
                // An adgroup not found locally is dropped together with every parsed keyword under
                // it.
                if (parent == null)
                {
                    continue;
                }
                List<KeywordType> delKeywords = null;
                // Deletions are used only for adgroups that also have additions; a group with only
                // flag-1 rows is never converted, and null is passed when a group has no
                // deletions.
                deleteItems.TryGetValue(addItem.Key, out delKeywords);
                // Both price maps are passed whole for every adgroup, not only the entries for
                // that group's keywords.
                var semObjects = CommonUtil.ConvertKeywords(parent, addItem.Value.ToArray(),
                    delKeywords == null ? null : delKeywords.ToArray(), filePrices, bridPrices);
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
