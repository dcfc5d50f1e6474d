/*
 * Writes search-ad account data to a StreamWriter as a text export: one header line, then one line
 * per object, made by joining the text of an array of per-level IExport exporters. The public Run
 * overloads choose the path. Account information, performance and monitor exports flatten the
 * checked tree nodes into an ordered object list. Keyword-research exports clean the typed
 * keywords, remove duplicates and merge their match types. Estimate exports write one line per
 * keyword. A single shared instance holds ExportDeviceStatus, which each contents-based Run
 * recomputes before writing, and progress goes to TaskRunner while rows are written.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.SEMObjectManagement.Report;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.PhoenixManagementObjects.Design.KR;

namespace GarveRel.Search.AdManagement.Export
{
    /// <summary>
    /// Reached only through Instance, since the constructor is private, so every caller shares the
    /// same ExportDeviceStatus value.
    /// </summary>
    public class ExportManagement
    {
        /// <summary>
        /// Used both as the starting capacity of each list built by the Build* methods and as the
        /// chunk size given to SEMObjectVirtualCollection in GetSEMObjectChildren, so each of those
        /// lists reserves 200000 slots even for a small export.
        /// </summary>
        private const int Chunk_Size = 200000;

        private static ExportManagement instance = null;
        private ExportManagement()
        { }

        private static object syncObject = new object();
        /// <summary>
        /// Created on the first get. The outer null check skips the lock once the instance exists,
        /// and the second check inside the lock stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static ExportManagement Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                            instance = new ExportManagement();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Set at the start of the contents-based Run and kept until the next such call: All when
        /// every gathered campaign has Device All, otherwise PCOnly.
        /// </summary>
        public DeviceStatus ExportDeviceStatus { get; private set; }
        /// <summary>
        /// Gathers campaigns from the pairs. A checked account adds all its children and ends the
        /// scan at once, so later pairs are ignored, while campaigns listed before it stay in the
        /// list. Campaign pairs are taken whatever their check type, and other object types are
        /// skipped. Every gathered item is then cast to PhoenixCampaign.
        /// </summary>
        private DeviceStatus GetExportDeviceStatus(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens)
        {
            List<SEMObjectBase> checkedCampaigns = new List<SEMObjectBase>();
            foreach (var pair in contens)
            {
                SEMObjectBase semObj = pair.SEMObject;
                CheckType checkType = pair.CheckType;
                if (semObj is PhoenixAccount && checkType == CheckType.Checked)
                {
                    checkedCampaigns.AddRange((semObj as PhoenixAccount).Children);
                    break;
                }
                else if (semObj is PhoenixCampaign)
                {
                    checkedCampaigns.Add(semObj);
                }
            }
            return GetExportDeviceStatus(checkedCampaigns.Cast<PhoenixCampaign>());
        }
        private DeviceStatus GetExportDeviceStatus(IEnumerable<PhoenixCampaign> campaigns)
        {
            // All returns true for an empty sequence, so if no campaigns are gathered the result
            // is All. Campaigns with devices All and PCOnly give PCOnly.
            if (campaigns.All(x => x.Device == DeviceStatus.All))
                return DeviceStatus.All;
            else
                return DeviceStatus.PCOnly;
        }

        /// <summary>
        /// ExportOptions is tested as flags in a fixed order, and only the first matching export
        /// runs. For example, an option with both AccountInformation and AccountPerformance writes
        /// only the information export. If none of the three flags is set, nothing is written, but
        /// ExportDeviceStatus is still updated.
        /// </summary>
        public void Run(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option)
        {
            ExportDeviceStatus = GetExportDeviceStatus(contens);
            if ((option & ExportOptions.AccountInformation) == ExportOptions.AccountInformation)
            {
                ExportSEMObject(sw, contens, option);
            }
            else if ((option & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {
                ExportSEMObjectPerformance(sw, contens, option);
            }
            else if ((option & ExportOptions.AccountMonitor) == ExportOptions.AccountMonitor)
            {
                ExportSEMObjectMonitor(sw, contens, option);
            }
        }

        public void Run(StreamWriter sw, IEnumerable<SEMObjectBase> objects)
        {
            // Only the first object's type picks the export, and then the whole sequence goes to
            // ExportEstimateKeywords. An empty sequence gives null here, the type test fails and
            // nothing is written.
            SEMObjectBase obj = objects.FirstOrDefault();
            if (obj is PhoenixEstimateKeyword)
            {
                ExportEstimateKeywords(sw, objects);
            }
        }

        public void Run(StreamWriter sw, string[] keywords, Dictionary<string, KRUserResult> dictUserResult, MatchType matchType, bool matchTypeSpec)
        {
            ExportKRSelectedKeywords(sw, keywords, dictUserResult, matchType, matchTypeSpec);
        }
        private void ExportKRSelectedKeywords(StreamWriter sw, string[] keywords, Dictionary<string, KRUserResult> dictUserResult, MatchType matchType, bool matchTypeSpec)
        {
            // The header is written before the keyword list is checked, so an input with no usable
            // keywords still produces a header line.
            sw.WriteLine(GetExportKRKeywordHead(ExportOptions.KRKeyword));

            List<PairKRUserResultMatchType> listUserResult = GetKRExportKeyword(keywords, matchType, matchTypeSpec);
            if (listUserResult == null || 0 >= listUserResult.Count)
            {
                return;
            }

            int count = 0;
            int total = listUserResult.Count();
            foreach (var subObj in listUserResult)
            {
                ReportMessage(count++, total);

                KRUserResult userResult = null;
                // The lookup uses the cleaned keyword from GetKRExportKeyword, not the raw input
                // text. When the keyword has no entry, TryGetValue leaves userResult null, and
                // that null is passed on to ExportKRKeyword.
                dictUserResult.TryGetValue(subObj.Keyword, out userResult);
                ExportKRKeyword export = new ExportKRKeyword(subObj, userResult);
                sw.WriteLine(export.ExportToString());
            }
        }

        public void Run(
            StreamWriter sw,
            SEMObjectBase campaign,
            SEMObjectBase adgroup,
            string[] keywords,
            MatchType matchType,
            bool matchTypeSpec)
        {
            ExportKRGSelectedKeywords(sw, campaign, adgroup, keywords, matchType, matchTypeSpec);
        }
        /// <summary>
        /// No header line is written on this path. GetExportKRGKeywordHead builds one separately.
        /// Every row gets the same campaign and adgroup together with one keyword and its match
        /// type.
        /// </summary>
        private void ExportKRGSelectedKeywords(
            StreamWriter sw,
            SEMObjectBase campaign,
            SEMObjectBase adgroup,
            string[] keywords,
            MatchType matchType,
            bool matchTypeSpec)
        {
            List<PairKRUserResultMatchType> listUserResult = GetKRExportKeyword(keywords, matchType, matchTypeSpec);
            if (listUserResult == null || 0 >= listUserResult.Count)
            {
                return;
            }

            int count = 0;
            int total = listUserResult.Count();
            foreach (var subObj in listUserResult)
            {
                ReportMessage(count++, total);
                ExportKRGKeyword export = new ExportKRGKeyword(campaign, adgroup, subObj);
                sw.WriteLine(export.ExportToString());
            }
        }

        /// <summary>
        /// Cleans the caller's array in place: each non-empty entry is replaced by its parsed and
        /// trimmed text. It then keeps one entry per distinct keyword with a single match type. A
        /// null array gives an empty list.
        /// </summary>
        private List<PairKRUserResultMatchType> GetKRExportKeyword(string[] keywords, MatchType matchType, bool matchTypeSpec)
        {
            List<PairKRUserResultMatchType> listUserResult = new List<PairKRUserResultMatchType>();

            Dictionary<string, MatchType> dic = new Dictionary<string, MatchType>();

            if (keywords == null)
            {
                return listUserResult;
            }

            for (int i = 0; i < keywords.Length; i++)
            {
                if (string.IsNullOrEmpty(keywords[i]))
                {
                    continue;
                }

                MatchType type = MatchType.PreciseMatch;
                keywords[i] = KRUtil.ParseKeyword(keywords[i], out type);
                // With matchTypeSpec, the given matchType replaces whatever type ParseKeyword read
                // from the text, so every keyword gets the same type.
                if (matchTypeSpec)
                {
                    type = matchType;
                }

                keywords[i] = keywords[i].Trim();

                // An entry that becomes empty after parsing and trimming is skipped, but its array
                // slot keeps the empty text.
                if (string.IsNullOrEmpty(keywords[i]))
                {
                    continue;
                }

                // The first occurrence creates the key. With matchTypeSpec, a repeat changes
                // nothing, because every type equals matchType already. Without it, the types
                // merge: a parsed "shoes" Broad followed by "shoes" Exact stores Broad first, and
                // GetBroaderMatchType(Broad, Exact) then gives Exact.
                if (dic.ContainsKey(keywords[i]))
                {
                    if (!matchTypeSpec)
                    { // no specific matchtype
                        MatchType wideType = dic[keywords[i]];
                        wideType = GetBroaderMatchType(wideType, type);
                        dic[keywords[i]] = wideType;
                    }
                }
                else // no exist
                {
                    dic.Add(keywords[i], type);
                }
            }

            foreach (var kv in dic)
            {
                listUserResult.Add(new PairKRUserResultMatchType(kv.Key, kv.Value));
            }
            return listUserResult;
        }

        /// <summary>
        /// Phrase beats everything, Exact beats Broad, and Broad yields the other type. For
        /// example, (Exact, Phrase) gives Phrase, (Broad, Exact) gives Exact and (Exact, Broad)
        /// gives Exact. A storedType outside the three cases gives Phrase.
        /// </summary>
        private MatchType GetBroaderMatchType(MatchType storedType, MatchType newType)
        {
            switch (storedType)
            {
                case MatchType.PhraseMatch:
                    {
                        return storedType;
                    }
                case MatchType.PreciseMatch:
                    {
                        if (newType == MatchType.PhraseMatch)
                        {
                            return newType;
                        }
                        else
                        {
                            return storedType;
                        }
                    }
                case MatchType.BroadMatch:
                    {
                        return newType;
                    }
            }
            return MatchType.PhraseMatch;
        }

        /// <summary>
        /// Writes a line with the selected date range, then the header. Summary is tested before
        /// EveryDays. If neither is set, only those two lines are written.
        /// </summary>
        private void ExportSEMObjectPerformance(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option)
        {
            sw.WriteLine(SR.StatisticsViewText(PerformanceBase.ConvertToString(PerformanceBase.SelectedDateRange)));
            sw.WriteLine(GetExportSEMObjectPerformanceHeader(option));

            if ((option & ExportOptions.Summary) == ExportOptions.Summary)
            {
                // 汇总数据，以账户下的账户、推广组、关键词、创意、计划的非删除为单位
                List<SEMObjectBase> objects = BuildExportObjects(contens);
                // BuildExportObjects adds sublink ads under each adgroup, so they are removed
                // here, before performance is attached and before the row count used for progress
                // is taken.
                List<SEMObjectBase> filteredObjects = objects.Where(semObj => semObj.ObjectDetailType != SEMObjectDetailType.PhoenixSublinkAd).ToList(); // 子链投放数据不导出
                // Each object's Performance is set here, before any row is built from it.
                EnsureAllPerformanceAttached2Objs(filteredObjects);
                int count = 0;
                int total = filteredObjects.Count;

                // One six-slot array is reused for every object. BuildExportPerfTemplate
                // overwrites only the slot of the object's own level and the slots below it, so
                // the higher slots keep the exporters of the last ancestor seen. With the order
                // account, campaign, adgroup, keyword, a keyword row therefore starts with that
                // account's, campaign's and adgroup's columns. If the list starts with a campaign,
                // slot 0 stays null and is skipped.
                IExport[] ExportTemplate = new IExport[6];
                foreach (var obj in filteredObjects)
                {
                    ReportMessage(count++, total);
                    StringBuilder sb = new StringBuilder(1024);

                    BuildExportPerfTemplate(obj, ExportTemplate, option);
                    foreach (var expTemp in ExportTemplate)
                    {
                        if (expTemp != null)
                            sb.Append(expTemp.ExportToString());
                    }
                    // A row is written only when at least one slot produced text.
                    if (sb.Length > 0)
                        sw.WriteLine(sb);
                }
            }
            else if ((option & ExportOptions.EveryDays) == ExportOptions.EveryDays)
            {
                // 分日数据，以账户下的推广组、关键词、创意为单位（计划已经涵盖了）
                List<SEMObjectBase> objects = BuildSEMObjectStructure(contens);
                int count = 0;
                int total = objects.Count;
                foreach (SEMObjectBase semObj in objects)
                {
                    ReportMessage(count++, total, 1);
                    if (semObj.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
                    {
                        // Records are fetched with the adgroup ID as the parent, then filtered
                        // again on AdGroupID, so each line belongs to this adgroup. Keyword lines
                        // are written first, then ad lines.
                        IEnumerable<SEMObjectPerfBase> kwPerfs = GetPerformances(SEMObjectPerformanceType.PerfPhoenixKeyword, semObj.ID).Where(x => (x as PerfPhoenixKeyword).AdGroupID == semObj.ID);
                        foreach (var kwPerf in kwPerfs)
                        {
                            sw.WriteLine(new ExportKeywordPerformance(kwPerf as PerfPhoenixKeyword).ExportToString());
                        }
                        IEnumerable<SEMObjectPerfBase> adPerfs = GetPerformances(SEMObjectPerformanceType.PerfPhoenixAd, semObj.ID).Where(x => (x as PerfPhoenixAd).AdGroupID == semObj.ID);
                        foreach (var adPerf in adPerfs)
                        {
                            sw.WriteLine(new ExportAdPerformance(adPerf as PerfPhoenixAd).ExportToString());
                        }
                    }
                }
            }
        }

        private void ExportEstimateKeywords(StreamWriter sw, IEnumerable<SEMObjectBase> objects)
        {
            // UnKnown selects the estimate-keyword header in GetExportSEMObjectHeader, because it
            // is compared there by equality before any flag test.
            sw.WriteLine(GetExportSEMObjectHeader(ExportOptions.UnKnown));
            int count = 0;
            int total = objects.Count();
            foreach (SEMObjectBase obj in objects)
            {
                ReportMessage(count++, total);
                // Each object is passed on as PhoenixOrderItem. The as cast yields null for any
                // other type.
                ExportEstimateKeyword export = new ExportEstimateKeyword(obj as PhoenixOrderItem);
                sw.WriteLine(export.ExportToString());
            }
        }
        /// <summary>
        /// The size of the template array must cover the highest slot BuildExportTemplate writes in
        /// that mode. Structure uses slots 0 to 2: account, campaign, adgroup. Account information
        /// uses slots 0 to 4: campaign, adgroup, keyword, ad, sublink ad.
        /// </summary>
        private void ExportSEMObject(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option)
        {
            sw.WriteLine(GetExportSEMObjectHeader(option));

            IExport[] ExportTemplate;
            List<SEMObjectBase> objects;
            if ((option & ExportOptions.Structure) == ExportOptions.Structure)
            {
                ExportTemplate = new IExport[3];
                objects = BuildSEMObjectStructure(contens);
            }
            else
            {
                ExportTemplate = new IExport[5];
                objects = BuildExportObjects(contens);
            }

            int count = 0;
            int total = objects.Count;

            // Monitor data is built for the whole list at once, before the first row is written.
            SEMObjectManagementManager.Manager.BuildMonitorForObjects(objects);

            foreach (SEMObjectBase obj in objects)
            {
                ReportMessage(count++, total);
                StringBuilder sb = new StringBuilder(1024);

                BuildExportTemplate(obj, ExportTemplate, option);
                foreach (var expTemp in ExportTemplate)
                {
                    if (expTemp != null)
                        sb.Append(expTemp.ExportToString());
                }
                if (sb.Length > 0)
                    sw.WriteLine(sb);
            }
        }

        /// <summary>
        /// The date-range line is written only when HasStatistics is set. With statistics, the
        /// array gets a third slot for performance and report data is attached to every object.
        /// Without statistics, only the folder and monitor slots are used. Both branches use the
        /// same object list.
        /// </summary>
        private void ExportSEMObjectMonitor(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option)
        {
            bool hasStat = false;
            if ((option & ExportOptions.HasStatistics) == ExportOptions.HasStatistics)
            {
                hasStat = true;
                sw.WriteLine(SR.StatisticsViewText(PerformanceBase.ConvertToString(PerformanceBase.SelectedDateRange)));
            }
            sw.WriteLine(GetExportSEMObjectHeader(option));

            IExport[] ExportTemplate;
            List<SEMObjectBase> objects;
            if (hasStat)
            {
                ExportTemplate = new IExport[3];
                objects = BuildMonitorExportObjects(contens);
                EnsureAllPerformanceAttached2Objs(objects);
            }
            else
            {
                ExportTemplate = new IExport[2];
                objects = BuildMonitorExportObjects(contens);
            }

            // 导出关键词，需要构建监测
            if ((option & ExportOptions.HasKeyword) == ExportOptions.HasKeyword)
            {
                SEMObjectManagementManager.Manager.BuildMonitorForObjects(objects);
            }
            int count = 0;
            int total = objects.Count;

            foreach (SEMObjectBase obj in objects)
            {
                ReportMessage(count++, total);
                StringBuilder sb = new StringBuilder(1024);

                BuildExportTemplate(obj, ExportTemplate, option);
                foreach (var expTemp in ExportTemplate)
                {
                    if (expTemp != null)
                        sb.Append(expTemp.ExportToString());
                }
                if (sb.Length > 0)
                    sw.WriteLine(sb);
            }
        }

        #region 组织导出树

        /// <summary>
        /// The date range comes from PerformanceBase.StartDate and EndDate. This differs from
        /// EnsureAllPerformanceAttached2Objs, which uses the PerformanceUtils dates.
        /// </summary>
        private IEnumerable<SEMObjectPerfBase> GetPerformances(SEMObjectPerformanceType type, long parentId)
        {
            IEnumerable<SEMObjectPerfBase> perfs = SEMObjectManagementManager.Manager.GetPerformance(type, PerformanceBase.StartDate, PerformanceBase.EndDate, parentId);
            return perfs;
        }

        /// <summary>
        /// Slots 0 to 5 hold account, campaign, adgroup, keyword, ad and performance. Each case
        /// fills its own level and puts object-less exporters into the lower level slots. Slot 5
        /// always gets this object's performance. An ad leaves slot 2 holding the last adgroup,
        /// gets an object-less keyword in slot 3 and goes itself in slot 4. Any other object type
        /// leaves the array exactly as the previous object left it.
        /// </summary>
        private void BuildExportPerfTemplate(SEMObjectBase obj, IExport[] ExportTemplate, ExportOptions option)
        {
            ExportSEMObjectBase export;
            switch (obj.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixAccount:
                    {
                        export = new ExportAccount(obj as PhoenixAccount, option);
                        ExportTemplate[0] = export as IExport;
                        ExportTemplate[1] = new ExportCampaign(option);
                        ExportTemplate[2] = new ExportAdGroup(option);
                        ExportTemplate[3] = new ExportKeyword(option);
                        ExportTemplate[4] = new ExportAd(option);
                        ExportTemplate[5] = new ExportSEMObjectPerformance(obj, option);
                    }
                    break;
                case SEMObjectDetailType.PhoenixCampaign:
                    {
                        export = new ExportCampaign(obj as PhoenixCampaign, option);
                        ExportTemplate[1] = export as IExport;
                        ExportTemplate[2] = new ExportAdGroup(option);
                        ExportTemplate[3] = new ExportKeyword(option);
                        ExportTemplate[4] = new ExportAd(option);
                        ExportTemplate[5] = new ExportSEMObjectPerformance(obj, option);
                    }
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    {
                        export = new ExportAdGroup(obj as PhoenixAdGroup, option);
                        ExportTemplate[2] = export as IExport;
                        ExportTemplate[3] = new ExportKeyword(option);
                        ExportTemplate[4] = new ExportAd(option);
                        ExportTemplate[5] = new ExportSEMObjectPerformance(obj, option);
                    }
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    {
                        export = new ExportKeyword(obj as PhoenixOrderItem, option);
                        ExportTemplate[3] = export as IExport;
                        ExportTemplate[4] = new ExportAd(option);
                        ExportTemplate[5] = new ExportSEMObjectPerformance(obj, option);
                    }
                    break;
                case SEMObjectDetailType.PhoenixAd:
                    {
                        export = new ExportAd(obj as PhoenixAd, option);
                        ExportTemplate[3] = new ExportKeyword(option);
                        ExportTemplate[4] = export as IExport;
                        ExportTemplate[5] = new ExportSEMObjectPerformance(obj, option);
                    }
                    break;
            }
        }

        /// <summary>
        /// The slot layout depends on the mode, and the header order in GetExportSEMObjectHeader
        /// must match it. In Structure mode, an account clears the campaign and adgroup slots and a
        /// campaign clears the adgroup slot. An adgroup writes only slot 2, so it carries the last
        /// account and campaign.
        /// </summary>
        private void BuildExportTemplate(SEMObjectBase obj, IExport[] ExportTemplate, ExportOptions option)
        {
            ExportSEMObjectBase export;
            if ((option & ExportOptions.Structure) == ExportOptions.Structure)
            {
                switch (obj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        {
                            export = new ExportAccount(obj as PhoenixAccount, option);
                            ExportTemplate[0] = export as IExport;
                            ExportTemplate[1] = ExportTemplate[2] = null;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixCampaign:
                        {
                            export = new ExportCampaign(obj as PhoenixCampaign, option);
                            ExportTemplate[1] = export as IExport;
                            ExportTemplate[2] = null;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixAdGroup:
                        {
                            export = new ExportAdGroup(obj as PhoenixAdGroup, option);
                            ExportTemplate[2] = export as IExport;
                        }
                        break;
                }
            }
            else if ((option & ExportOptions.AccountMonitor) == ExportOptions.AccountMonitor)
            {
                switch (obj.ObjectDetailType)
                {
                    // A folder fills slot 0 and also resets slot 1, so a monitor row after it
                    // shows this folder. A monitor replaces only slot 1.
                    case SEMObjectDetailType.PhoenixFolder:
                        {
                            ExportTemplate[0] = new ExportFolder(obj as PhoenixFolder, option);
                            ExportTemplate[1] = new ExportMonitor(obj as PhoenixMonitor, option);
                        }
                        break;
                    case SEMObjectDetailType.PhoenixMonitor:
                        {
                            ExportTemplate[1] = new ExportMonitor(obj as PhoenixMonitor, option);
                        }
                        break;
                }
                if ((option & ExportOptions.HasStatistics) == ExportOptions.HasStatistics)
                {
                    switch (obj.ObjectDetailType)
                    {
                        case SEMObjectDetailType.PhoenixFolder:
                        case SEMObjectDetailType.PhoenixMonitor:
                            {
                                ExportTemplate[2] = new ExportSEMObjectPerformance(obj, option);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Account information mode shifts the levels down by one: campaign is slot 0
                // through sublink ad in slot 4. An account object matches no case here. When the
                // account is the first object, as BuildExportObjects places it, all slots are
                // still null, so no row is written for it.
                switch (obj.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixCampaign:
                        {
                            export = new ExportCampaign(obj as PhoenixCampaign, option);
                            ExportTemplate[0] = export as IExport;
                            ExportTemplate[1] = ExportTemplate[2] = ExportTemplate[3] = ExportTemplate[4] = null;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixAdGroup:
                        {
                            export = new ExportAdGroup(obj as PhoenixAdGroup, option);
                            ExportTemplate[1] = export as IExport;
                            ExportTemplate[2] = ExportTemplate[3] = ExportTemplate[4] = null;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixKeyword:
                        {
                            export = new ExportKeyword(obj as PhoenixOrderItem, option);
                            ExportTemplate[2] = export as IExport;
                            ExportTemplate[3] = ExportTemplate[4] = null;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixAd:
                        {
                            export = new ExportAd(obj as PhoenixAd, option);
                            // An ad row leaves slot 1 holding the last adgroup, gets an
                            // object-less keyword in slot 2 and clears the sublink slot. A sublink
                            // ad gets object-less keyword and ad exporters in slots 2 and 3.
                            ExportTemplate[2] = new ExportKeyword(option);
                            ExportTemplate[3] = export as IExport;
                            ExportTemplate[4] = null;
                        }
                        break;
                    case SEMObjectDetailType.PhoenixSublinkAd:
                        {
                            export = new ExportSublinkAd(obj as PhoenixSublinkAd, option);
                            ExportTemplate[2] = new ExportKeyword(option);
                            ExportTemplate[3] = new ExportAd(option);
                            ExportTemplate[4] = export as IExport;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The header exporters are added in the same order as the template slots of each mode, so
        /// the header columns line up with the rows. UnKnown is compared by equality and checked
        /// first. After it, Structure is tested before AccountMonitor.
        /// </summary>
        private string GetExportSEMObjectHeader(ExportOptions option)
        {
            List<ExportSEMObjectBase> exps = new List<ExportSEMObjectBase>();
            if (option == ExportOptions.UnKnown)
            {
                exps.Add(new ExportEstimateKeyword());
            }
            else if ((option & ExportOptions.Structure) == ExportOptions.Structure)
            {
                // 账户结构
                exps.Add(new ExportAccount(option));
                exps.Add(new ExportCampaign(option));
                exps.Add(new ExportAdGroup(option));
            }
            else if ((option & ExportOptions.AccountMonitor) == ExportOptions.AccountMonitor)
            {
                // 账户监测
                exps.Add(new ExportFolder(option));
                exps.Add(new ExportMonitor(option));
                if ((option & ExportOptions.HasStatistics) == ExportOptions.HasStatistics)
                {
                    exps.Add(new ExportSEMObjectPerformance(option));
                }
            }
            else
            {//账户资料
                exps.Add(new ExportCampaign(option));
                exps.Add(new ExportAdGroup(option));
                exps.Add(new ExportKeyword(option));
                exps.Add(new ExportAd(option));
                exps.Add(new ExportSublinkAd(option));
            }
            StringBuilder sb = new StringBuilder(1024);
            foreach (var exp in exps)
            {
                exp.IsHeader = true;
                sb.Append(exp.ExportToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string unless KRKeyword is set. ExportKRSelectedKeywords always passes
        /// KRKeyword, so its header always has one exporter.
        /// </summary>
        private string GetExportKRKeywordHead(ExportOptions option)
        {
            List<ExportBase> exps = new List<ExportBase>();
            if ((option & ExportOptions.KRKeyword) == ExportOptions.KRKeyword)
            {
                exps.Add(new ExportKRKeyword());
            }
            StringBuilder sb = new StringBuilder(1024);
            foreach (var exp in exps)
            {
                exp.IsHeader = true;
                sb.Append(exp.ExportToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// Public, with the same shape as the KR header. It yields an empty string unless
        /// KRGKeyword is set.
        /// </summary>
        public string GetExportKRGKeywordHead(ExportOptions option)
        {
            List<ExportBase> exps = new List<ExportBase>();
            if ((option & ExportOptions.KRGKeyword) == ExportOptions.KRGKeyword)
            {
                exps.Add(new ExportKRGKeyword());
            }

            StringBuilder sb = new StringBuilder(1024);
            foreach (var exp in exps)
            {
                exp.IsHeader = true;
                sb.Append(exp.ExportToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// The six Summary exporters match the six slots filled by BuildExportPerfTemplate.
        /// EveryDays gives a single performance header. An option with neither flag gives an empty
        /// string.
        /// </summary>
        private string GetExportSEMObjectPerformanceHeader(ExportOptions option)
        {
            List<ExportBase> exps = new List<ExportBase>();
            if ((option & ExportOptions.Summary) == ExportOptions.Summary)
            {
                //汇总
                exps.Add(new ExportAccount(option));
                exps.Add(new ExportCampaign(option));
                exps.Add(new ExportAdGroup(option));
                exps.Add(new ExportKeyword(option));
                exps.Add(new ExportAd(option));
                exps.Add(new ExportSEMObjectPerformance(option));
            }
            else if ((option & ExportOptions.EveryDays) == ExportOptions.EveryDays)
            {
                //分日
                exps.Add(new ExportPerformanceBase());
            }
            StringBuilder sb = new StringBuilder(1024);
            foreach (var exp in exps)
            {
                exp.IsHeader = true;
                sb.Append(exp.ExportToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// A checked account adds itself, its campaigns and their adgroups. A checked campaign adds
        /// itself and its adgroups, and a checked adgroup adds only itself. Other checked types are
        /// dropped, and pairs that are not Checked are added as they are. Duplicates are kept: if
        /// both an account and one of its campaigns are checked, that campaign appears twice.
        /// </summary>
        private List<SEMObjectBase> BuildSEMObjectStructure(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>(Chunk_Size);
            foreach (var pair in contens)
            {
                SEMObjectBase semObj = pair.SEMObject;
                CheckType checkType = pair.CheckType;
                switch (checkType)
                {
                    case CheckType.Checked:
                        {

                            switch (semObj.ObjectDetailType)
                            {
                                case SEMObjectDetailType.PhoenixAccount:
                                    {
                                        objectList.AddRange(GetAccountStructure(semObj));
                                    }
                                    break;
                                case SEMObjectDetailType.PhoenixCampaign:
                                    {
                                        objectList.AddRange(GetCampaignStructure(semObj));
                                    }
                                    break;
                                case SEMObjectDetailType.PhoenixAdGroup:
                                    {
                                        objectList.Add(semObj);
                                    }
                                    break;
                            }
                        }
                        break;
                    default:
                        objectList.Add(semObj);
                        break;
                }

            }
            return objectList;
        }

        /// <summary>
        /// Each checked node is expanded so that a parent always comes before its descendants. The
        /// template carry-over in BuildExportTemplate and BuildExportPerfTemplate depends on that
        /// order. A checked account is added itself here, because GetAccountChildren leaves it out.
        /// </summary>
        private List<SEMObjectBase> BuildExportObjects(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>(Chunk_Size);
            foreach (var pair in contens)
            {
                SEMObjectBase semObj = pair.SEMObject;
                CheckType checkType = pair.CheckType;
                switch (checkType)
                {
                    case CheckType.Checked:
                        {

                            switch (semObj.ObjectDetailType)
                            {
                                case SEMObjectDetailType.PhoenixAccount:
                                    {
                                        objectList.Add(semObj);
                                        objectList.AddRange(GetAccountChildren(semObj));
                                    }
                                    break;
                                case SEMObjectDetailType.PhoenixCampaign:
                                    {
                                        objectList.AddRange(GetCampaignChildren(semObj));
                                    }
                                    break;
                                case SEMObjectDetailType.PhoenixAdGroup:
                                    {
                                        objectList.AddRange(GetAdGroupChildren(semObj));
                                    }
                                    break;
                            }
                        }
                        break;
                    default:
                        objectList.Add(semObj);
                        break;
                }

            }
            return objectList;
        }

        /// <summary>
        /// A checked account adds itself, then its folders with their monitors. A checked folder
        /// adds itself and its children. Other checked types are dropped, and pairs that are not
        /// Checked are added as they are.
        /// </summary>
        private List<SEMObjectBase> BuildMonitorExportObjects(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens)
        {
            List<SEMObjectBase> objectList = new List<SEMObjectBase>(Chunk_Size);
            foreach (var pair in contens)
            {
                SEMObjectBase semObj = pair.SEMObject;
                CheckType checkType = pair.CheckType;
                switch (checkType)
                {
                    case CheckType.Checked:
                        {
                            switch (semObj.ObjectDetailType)
                            {
                                case SEMObjectDetailType.PhoenixAccount:
                                    {
                                        objectList.Add(semObj);
                                        objectList.AddRange(GetAccountMonitors(semObj));
                                    }
                                    break;
                                case SEMObjectDetailType.PhoenixFolder:
                                    {
                                        objectList.AddRange(GetFolderChildren(semObj));
                                    }
                                    break;
                            }
                        }
                        break;
                    default:
                        objectList.Add(semObj);
                        break;
                }

            }
            return objectList;
        }
        /// <summary>
        /// Campaigns come from the filtered virtual collection, and adgroups come from each
        /// campaign's Children. Both are sorted by Name, so a campaign is followed directly by its
        /// own adgroups.
        /// </summary>
        private List<SEMObjectBase> GetAccountStructure(SEMObjectBase account)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();
            //账户显示
            objectsTemp.Add(account);

            IEnumerable<SEMObjectBase> campaigns = GetSEMObjectChildren(account, SEMObjectDetailType.PhoenixCampaign);
            foreach (var campaign in campaigns.OrderBy(campaign => campaign.Name))
            {
                //推广计划显示
                objectsTemp.Add(campaign);

                foreach (var adGroup in campaign.Children.OrderBy(adGroup => adGroup.Name))
                {
                    //推广组显示
                    objectsTemp.Add(adGroup);
                }
            }
            return objectsTemp;
        }
        /// <summary>
        /// Unlike GetAccountStructure, the adgroups here keep the order of the collection and are
        /// not sorted by Name.
        /// </summary>
        private List<SEMObjectBase> GetCampaignStructure(SEMObjectBase parent)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();

            objectsTemp.Add(parent);
            IEnumerable<SEMObjectBase> adgroups = GetSEMObjectChildren(parent, SEMObjectDetailType.PhoenixAdGroup);
            foreach (var adgroup in adgroups)
            {
                objectsTemp.Add(adgroup);
            }
            return objectsTemp;
        }

        /// <summary>
        /// The account itself is not in the result, since BuildExportObjects adds it. Under each
        /// adgroup, which is sorted by Name, come its keywords, then its ads, then its sublink ads,
        /// each in stored order. Each campaign child is cast to PhoenixAdGroup.
        /// </summary>
        private List<SEMObjectBase> GetAccountChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();
            IEnumerable<SEMObjectBase> campaigns = GetSEMObjectChildren(parent, SEMObjectDetailType.PhoenixCampaign);
            foreach (var campaign in campaigns.OrderBy(campaign => campaign.Name))
            {
                //推广计划显示
                objectsTemp.Add(campaign);

                foreach (var adGroup in campaign.Children.OrderBy(adGroup => adGroup.Name))
                {
                    //推广组显示
                    objectsTemp.Add(adGroup);

                    objectsTemp.AddRange((adGroup as PhoenixAdGroup).Keywords.Cast<SEMObjectBase>());
                    objectsTemp.AddRange((adGroup as PhoenixAdGroup).Ads);
                    objectsTemp.AddRange((adGroup as PhoenixAdGroup).SublinkAds.Cast<SEMObjectBase>());
                }
            }
            return objectsTemp;
        }
        private List<SEMObjectBase> GetAccountMonitors(SEMObjectBase parent)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();
            IEnumerable<SEMObjectBase> folders = GetSEMObjectChildren(parent, SEMObjectDetailType.PhoenixFolder);
            foreach (var folder in folders.OrderBy(folder => folder.Name))
            {
                //文件夹显示
                objectsTemp.Add(folder);

                foreach (var monitor in folder.Children.OrderBy(monitor => monitor.Name))
                {
                    objectsTemp.Add(monitor);
                }
            }
            return objectsTemp;
        }
        private List<SEMObjectBase> GetCampaignChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();
            //加上parent本身，因为是选择推广计划导出的：
            IEnumerable<SEMObjectBase> adgroups = GetSEMObjectChildren(parent, SEMObjectDetailType.PhoenixAdGroup);
            // The adgroups are fetched before the parent is added. The result starts with the
            // campaign, followed by each adgroup sorted by Name together with its keywords, ads
            // and sublink ads.
            objectsTemp.Add(parent);
            foreach (var adGroup in adgroups.OrderBy(adgroup => adgroup.Name))
            {
                objectsTemp.Add(adGroup);

                objectsTemp.AddRange((adGroup as PhoenixAdGroup).Keywords.Cast<SEMObjectBase>());
                objectsTemp.AddRange((adGroup as PhoenixAdGroup).Ads);
                objectsTemp.AddRange((adGroup as PhoenixAdGroup).SublinkAds.Cast<SEMObjectBase>());
            }
            return objectsTemp;
        }
        /// <summary>
        /// The keywords, ads and sublink ads keep their stored order, and the parent is cast to
        /// PhoenixAdGroup.
        /// </summary>
        private List<SEMObjectBase> GetAdGroupChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();

            //加上parent本身，因为是选择推广组导出的：
            objectsTemp.Add(parent);
            objectsTemp.AddRange((parent as PhoenixAdGroup).Keywords.Cast<SEMObjectBase>());
            objectsTemp.AddRange((parent as PhoenixAdGroup).Ads);
            objectsTemp.AddRange((parent as PhoenixAdGroup).SublinkAds.Cast<SEMObjectBase>());
            return objectsTemp;
        }
        private List<SEMObjectBase> GetFolderChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> objectsTemp = new List<SEMObjectBase>();

            // The folder comes first and its children follow in stored order, not sorted by Name.
            objectsTemp.Add(parent);
            objectsTemp.AddRange((parent as PhoenixFolder).Children.Cast<SEMObjectBase>());
            return objectsTemp;
        }
        private IEnumerable<SEMObjectBase> GetSEMObjectChildren(SEMObjectBase parent, SEMObjectDetailType type)
        {
            // The filter is built with empty text and the wanted object type, and the collection
            // reads in chunks of Chunk_Size.
            SEMObjectFilter filter = new SEMObjectFilter(string.Empty, type);
            SEMObjectVirtualCollection<SEMObjectBase> results = new SEMObjectVirtualCollection<SEMObjectBase>(parent, filter, Chunk_Size);
            // The assignment inside the condition copies ShowPerformance into ShowStatistics and
            // branches on the copied value. Only when it is true do the distribution type and the
            // date range get set.
            if (results.ShowStatistics = SEMObjects.Design.Performance.PerformanceBase.ShowPerformance)
            {
                results.ShowType = SEMObjects.Design.Performance.PerformanceBase.SelectedDistributionType;
                results.StartDate = PerformanceBase.StartDate;
                results.EndDate = PerformanceBase.EndDate;
            }
            return results;
        }
        #endregion

        private void ReportMessage(int current, int total)
        {
            // With step 100, progress is reported at indexes 0, 100, 200 and so on. Callers pass
            // count++, so the first item reports 0. For a total of 250, reports happen at 0, 100
            // and 200, and nothing here reports 249 or the total.
            ReportMessage(current, total, 100);
        }

        private void ReportMessage(int current, int total, int step)
        {
            if (current % step == 0)
            {
                TaskRunner.TaskRunnerInstance.ReportProgress(current, total);
            }
        }

        /// <summary>
        /// Returns 0 on every path. It stops early when the input is null or empty, or when no
        /// common date range is set. Otherwise it runs one date-range report query per object, for
        /// the performance type of that object's detail type. It then sets the object's Performance
        /// from the result, so n objects make n queries.
        /// </summary>
        public int EnsureAllPerformanceAttached2Objs(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null || semObjs.Count() == 0)
            {
                return 0;
            }
            if (PerformanceUtils.CommonDateRange == CommonDateRange.NullDateRange)
            {
                return 0;
            }

            Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> resultDic;
            // resultDic is replaced by each query, so each object reads only its own query's
            // results.
            foreach (var obj in semObjs)
            {
                PhoenixReportService.Manager.QueryDateRangeReport(
                    SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(obj.ObjectDetailType),
                    PerformanceUtils.BeginDateTime,
                    PerformanceUtils.EndDateTime,
                    out resultDic
                    );

                obj.Performance = PhoenixReportService.GetSEMObjectReport(obj, resultDic);
            }
            return 0;
        }
    }
}
