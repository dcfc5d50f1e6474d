/*
 * Writes advertising account data to a text stream, either as an account-information export of
 * objects and their hierarchy or as a performance report over a date range. Run chooses the mode
 * from ExportOptions flags. Each mode first writes a header made by exporters with IsHeader set.
 * It then turns the checked tree selection into a flat, ordered list of objects and writes one
 * line per object by joining the ExportToString output of an array of exporters. For performance,
 * the summary path attaches date-range figures to each object, while the daily path matches rows
 * loaded from the database to each object. Progress goes to TaskRunner while objects are
 * processed, and the end date of the latest Run is kept on the shared singleton.
 */
namespace GarveRel.Search.AdManagement.Export.Beidou
{
    using GarveRel.Beidou;
    using GarveRel.Beidou.Entity;
    using GarveRel.Beidou.Manager;
    using GarveRel.Beidou.Performance;
    using GarveRel.LocationManagement;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design.Performance;
    using GarveRel.Shared;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Reached only through Instance, because the constructor is private. The only per-instance
    /// state is endTime, so every caller shares it, and a later Run overwrites the value an earlier
    /// caller reads from EndTime.
    /// </summary>
    public class BeidouExportManagement
    {
        /// <summary>
        /// 200,000. It is the starting capacity of every result list built below, and it is also
        /// passed as the size argument of each SEMObjectVirtualCollection created for child
        /// lookups.
        /// </summary>
        private const int Chunk_Size = 0x30d40;
        /// <summary>
        /// Created lazily by Instance and guarded by syncObject; it is never reset once set.
        /// </summary>
        private static BeidouExportManagement instance;
        private static object syncObject = new object();
        /// <summary>
        /// Holds DateTime.MinValue until the first Run, which sets it even if the options select
        /// neither export mode.
        /// </summary>
        private DateTime endTime;

        private BeidouExportManagement()
        {
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
        }

        /// <summary>
        /// The name is the account name, the type label, then the start and end dates as
        /// eight-digit year-month-day values, joined by hyphens and with no extension. For example,
        /// account "A" and BeidouAdGroup give "A-" plus the ad group label plus "-start-end". A
        /// type that GetDetatilTypeDesc does not map gives an empty label, so "A--start-end".
        /// </summary>
        public static string GetBeidouExportFileName(string accountName, SEMObjectDetailType objectType, DateTime start, DateTime end)
        {
            string detatilTypeDesc = GetDetatilTypeDesc(objectType);
            return (accountName + "-" + detatilTypeDesc + "-" + start.ToString("yyyyMMdd") + "-" + end.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// The prefix depends on the level of parent. An account gives just its name; a campaign
        /// gives its Parent's name and its own, as "Account-Campaign". Any other object gives the
        /// account ancestor, then its Parent's name, then its own, so an ad group yields
        /// "Account-Campaign-AdGroup". For that last branch, parent must have both a Parent and an
        /// Account ancestor, because their Name is read with no null check. The type label and
        /// dates are then appended as in GetBeidouExportFileName.
        /// </summary>
        public static string BeidouBuildCurrentPerfFileName(SEMObjectBase parent, SEMObjectDetailType type, DateTime start, DateTime end)
        {
            string accountName = string.Empty;
            string typeDesc = string.Empty;
            string dateDesc = string.Empty;

            // Type tests go from the most specific level downward; anything that is neither an
            // account nor a campaign is treated as three levels deep.
            if (parent is BeidouAccount)
                accountName = parent.Name;
            else if(parent is BeidouCampaign)
                accountName = parent.Parent.Name + "-" + parent.Name;
            else
                accountName = parent.GetParentByParentType(SEMObjectType.Account).Name + "-" + parent.Parent.Name + "-" + parent.Name;
            typeDesc = GetDetatilTypeDesc(type);
            dateDesc = start.ToString("yyyyMMdd") + "-" + end.ToString("yyyyMMdd");
            return (accountName + "-" + typeDesc + "-" + dateDesc);
        }


        /// <summary>
        /// Maps each supported detail type to a fixed Chinese label used in file names and in the
        /// report's first header line. Any type without a case, BeidouAccount among them, falls
        /// through and returns an empty string. The generic BeidouAd type has a label separate from
        /// the image and word ad types.
        /// </summary>
        public static string GetDetatilTypeDesc(SEMObjectDetailType type)
        {
            string detailType = string.Empty;
            switch (type)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    detailType = "推广计划";
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    detailType = "推广组";
                    break;
                case SEMObjectDetailType.BeidouAd:

                    detailType = "创意";
                    break;
                case GarveRel.SEMObjects.SEMObjectDetailType.BeidouImageAd:
                    
                    detailType = "图片创意";
                    break;
                case GarveRel.SEMObjects.SEMObjectDetailType.BeidouWordAd:
                    
                    detailType = "文字创意";
                    break;
                case SEMObjectDetailType.BeidouInterest:

                    detailType = "兴趣";
                    break;
                case SEMObjectDetailType.BeidouDisplaySite:

                    detailType = "有展现网站";
                    break;
                case SEMObjectDetailType.BeidouQTWord:

                    detailType = "关键词";
                    break;
                case SEMObjectDetailType.BeidouSiteAdd:

                    detailType = "自选网站";
                    break;
                case SEMObjectDetailType.BeidouTrade:
                    detailType = "自选行业";
                    break;
                case SEMObjectDetailType.BEIDOU_TargetObject:
                    detailType = "投放网络";
                    break;
            }
            return detailType;
        }


        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both saw null from creating two
        /// instances.
        /// </summary>
        public static BeidouExportManagement Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new BeidouExportManagement();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Builds the folder path on each access and creates the folder when it is missing. Any
        /// exception while checking for or creating it is swallowed and turns the result into an
        /// empty string, so callers must check for empty before combining file names onto it.
        /// Path.Combine sits outside the try, so an exception from it still propagates.
        /// </summary>
        public static string BeidouExportTempPath
        {
            get
            {
                string path = Path.Combine(LocationInstance.PathTemp, "BeidouExportPerfTemp");
                try
                {

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch
                {
                    path = string.Empty;
                }
                return path;
            }
        }


        /// <summary>
        /// AccountInformation takes precedence: when both it and AccountPerformance are set, only
        /// the information export runs. With neither flag nothing is written to sw, although
        /// endTime is still updated. isExportCurrentPerf only changes the level title line of a
        /// performance report.
        /// </summary>
        public void Run(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option, SEMObjectDetailType perfType, DateTime startDate, DateTime endDate, bool isExportCurrentPerf)
        {
            this.endTime = endDate;
            if ((option & ExportOptions.AccountInformation) == ExportOptions.AccountInformation)
            {
                this.ExportSEMObject(sw, contens, option);
            }
            else if ((option & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {
                this.ExportSEMObjectPerformance(sw, contens, option, perfType, startDate, endDate, isExportCurrentPerf);
            }
        }

        /// <summary>
        /// Always writes five lines first: the report type label, the current account's name, the
        /// date range, the level title and the column header. Summary is tested before EveryDays,
        /// so with both flags only the summary body runs. With neither flag, only the five lines
        /// appear and the column header line is empty.
        /// </summary>
        private void ExportSEMObjectPerformance(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option, SEMObjectDetailType perfType, DateTime startDate, DateTime endDate, bool isExportCurrentPerf)
        {
            sw.WriteLine("报告：" + GetDetatilTypeDesc(perfType));
            // The account name comes from the manager's current account, not from the selected
            // items, so it can differ from the account the rows belong to.
            sw.WriteLine("账户：" + ((SEMObjectBase)SEMObjectManagementManager.Manager.CurrentAccount).Name);
            sw.WriteLine("日期范围：" + PerformanceBase.ConvertToString(startDate, endDate));

            // GetLevelTitle calls First on its inputs, so an empty selection, or one with no
            // campaign or ad group, throws here before any data rows are written.
            sw.WriteLine(this.GetLevelTitle(perfType, contens, isExportCurrentPerf));
            sw.WriteLine(this.GetExportSEMObjectPerformanceHeader(option, perfType));

            if ((option & ExportOptions.Summary) == ExportOptions.Summary)
            {
                // Summary path. Objects are gathered first, and figures for the whole range are
                // then attached to each one's Performance. For display sites,
                // EnsureAllPerformanceAttached2Objs returns at once; their collection is instead
                // created with ShowStatistics and the date range in GetDisplaySiteChildren.
                List<SEMObjectBase> objects = this.BeidouBuildExportObjects(contens, perfType, startDate, endDate);
                this.EnsureAllPerformanceAttached2Objs(objects, startDate, endDate);

                int curIndex = 0;
                int total = objects.Count;
                // One three-slot array is reused for every object, and BuildExportPerfTemplate
                // reassigns its slots on each pass, so no new array is allocated per row.
                IExport[] exportTemplate = new IExport[3];
                foreach (SEMObjectBase obj in objects)
                {
                    // With the default step of 100, progress is reported on indexes 0, 100, 200
                    // and so on. Offline objects are skipped below but still advance the counter.
                    ReportMessage(curIndex++, total);
                    if (obj.LocalStatus != SEMObjectStatus.Offline)
                    {
                        // 0x400 is 1024, the starting capacity of the line buffer; the buffer
                        // grows as needed.
                        StringBuilder sb = new StringBuilder(0x400);
                        this.BuildExportPerfTemplate(obj, exportTemplate, option);
                        foreach (IExport exporter in exportTemplate)
                        {
                            if (exporter != null)
                            {
                                sb.Append(exporter.ExportToString());
                            }
                        }
                        // An object whose exporters all return empty strings produces no line at
                        // all, not a blank one.
                        if (sb.Length > 0)
                        {
                            sw.WriteLine(sb);
                        }
                    }
                }
            }
            else
            {
                // Daily path. All performance rows for the type and range are loaded once, and
                // each object then picks out its own rows, writing one line per matching row. An
                // object with rows for five days therefore writes five lines.
                if ((option & ExportOptions.EveryDays) == ExportOptions.EveryDays)
                {
                    List<SEMObjectBase> dailyObjects = this.BeidouBuildExportObjects(contens, perfType, startDate, endDate);
                    // Starts as an empty sequence so that the per-object filters below still work
                    // when no objects were found and the database is not queried.
                    IEnumerable<PerfBeidouBase> perfsb = new List<PerfBeidouBase>();
                    SEMObjectPerformanceType pType = SEMObjectPerformanceType.PerfBeidouCampaign;
                    // Maps the detail type to the performance table to read. Both ad types share
                    // the ad table, and both site types share the site table. Any type without a
                    // case, such as the generic BeidouAd, keeps the campaign default.
                    switch (perfType)
                    {
                        case SEMObjectDetailType.BeidouCampaign:
                            pType = SEMObjectPerformanceType.PerfBeidouCampaign;
                            break;
                        case SEMObjectDetailType.BeidouAdGroup:
                            pType = SEMObjectPerformanceType.PerfBeidouAdGroup;
                            break;
                        case SEMObjectDetailType.BeidouInterest:
                            pType = SEMObjectPerformanceType.PerfBeidouInterest;
                            break;
                        case SEMObjectDetailType.BeidouQTWord:
                            pType = SEMObjectPerformanceType.PerfBeidouKeyword;
                            break;
                        case SEMObjectDetailType.BeidouImageAd:
                        case SEMObjectDetailType.BeidouWordAd:
                            pType = SEMObjectPerformanceType.PerfBeidouAd;
                            break;
                        case SEMObjectDetailType.BeidouSiteAdd:
                        case SEMObjectDetailType.BeidouDisplaySite:
                            pType = SEMObjectPerformanceType.PerfBeidouSite;
                            break;
                        case SEMObjectDetailType.BeidouTrade:
                            pType = SEMObjectPerformanceType.PerfBeidouTrade;
                            break;
                    }
                    // The query takes only the type and date range, with no object argument. The
                    // sequence therefore holds rows for every object of that type, and the Where
                    // filters below narrow it to one object each time. Because each object runs
                    // its own Where over the whole sequence, the work grows with the number of
                    // objects times the number of rows.
                    if (dailyObjects.Count > 0)
                        perfsb = this.GetBeidouPerformances(pType, startDate, endDate).Cast<PerfBeidouBase>();

                    int currentIndex = 0;
                    int total = dailyObjects.Count;

                    foreach (SEMObjectBase obj in dailyObjects)
                    {
                        // Step 1, so progress is reported for every object on this path.
                        ReportMessage(currentIndex++, total, 1);

                        if (obj.LocalStatus != SEMObjectStatus.Offline)
                        {
                            StringBuilder perfs = new StringBuilder(0x400);

                            // Rows are matched by ID where the row carries one: CampaignID for
                            // campaigns, AdGroupID for ad groups, and MaterialID for image and
                            // word ads. Keywords, chosen sites, display sites, interests and
                            // trades are matched by their parent ad group ID together with
                            // MaterialName equal to the object's Name. Two such objects with the
                            // same name under one ad group would therefore both receive the same
                            // rows. Types without a case here write nothing.
                            switch (perfType)
                            {
                                case SEMObjectDetailType.BeidouCampaign:
                                    // Each matching row becomes one line: the performance columns,
                                    // then the validation columns for the object, then a newline.
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.CampaignID == obj.ID))
                                    {
                                        perfs.Append(new BeidouExportCampaignPerf(item as PerfBeidouCampaign, obj as BeidouCampaign).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouAdGroup:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.AdGroupID == obj.ID))
                                    {
                                        perfs.Append(new BeidouExportAdgroupPerf(item as PerfBeidouAdgroup, obj as BeidouAdGroup).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;

                                case SEMObjectDetailType.BeidouQTWord:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.AdGroupID == obj.ParentID && r.MaterialName == obj.Name))
                                    {
                                        perfs.Append(new BeidouExportKeywordPerf(item as PerfBeidouKeyword, obj as BeidouQTWord).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouImageAd:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.MaterialID == obj.ID))
                                    {
                                        perfs.Append(new BeidouExportImageAdPerf(item as PerfBeidouAd, obj as BeidouImageCreative).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouWordAd:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.MaterialID == obj.ID))
                                    {
                                        perfs.Append(new BeidouExportWordAdPerf(item as PerfBeidouAd, obj as BeidouWordCreative).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouSiteAdd:

                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.AdGroupID == obj.ParentID && r.MaterialName == obj.Name))
                                    {
                                        perfs.Append(new BeidouExportSiteAddPerf(item as PerfBeidouDisplaySite, obj as BeidouSite).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouDisplaySite:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.AdGroupID == obj.ParentID && r.MaterialName == obj.Name))
                                    {
                                        perfs.Append(new BeidouExportSiteDisplayPerf(item as PerfBeidouDisplaySite, obj as BeidouDisplaySite).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouInterest:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.AdGroupID == obj.ParentID && r.MaterialName == obj.Name))
                                    {
                                        perfs.Append(new BeidouExportIntrstPerf(item as PerfBeidouDisplayInterest, obj as BeidouInterest).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                                case SEMObjectDetailType.BeidouTrade:
                                    foreach (SEMObjectPerfBase item in perfsb.Where(r => r.AdGroupID == obj.ParentID && r.MaterialName == obj.Name))
                                    {
                                        perfs.Append(new BeidouExportTradePerf(item as PerfBeidouTrade, obj as BeidouTrade).ExportToString());
                                        perfs.Append(new BeidouExportValidate(obj, option).ExportToString());
                                        perfs.Append(Environment.NewLine);
                                    }
                                    break;
                            }
                            // Write rather than WriteLine, because every row appended above
                            // already ends with Environment.NewLine.
                            if (perfs.Length > 0)
                            {
                                sw.Write(perfs);
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Structure mode uses four slots (account, campaign, ad group, validation) and the
        /// structure list. Otherwise seven slots (account, campaign, ad group, keyword, interest,
        /// ad, validation) are used with the full object list. Slot order matches
        /// GetExportSEMObjectHeader, so row columns line up with the header.
        /// </summary>
        private void ExportSEMObject(StreamWriter sw, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, ExportOptions option)
        {
            sw.WriteLine(this.GetExportSEMObjectHeader(option));
            // The array is kept across rows on purpose. BuildExportTemplate fills only the slots
            // for the current object's level and below, so the ancestor columns of a row come from
            // exporters left by earlier rows. Because of this, the object list must put each
            // object after its ancestors, as the structure and children builders do.
            IExport[] exportTemplate;
            List<SEMObjectBase> objs;
            if ((option & ExportOptions.Structure) == ExportOptions.Structure)
            {
                exportTemplate = new IExport[4];
                objs = this.BuildSEMObjectStructure(contens);
            }
            else
            {
                exportTemplate = new IExport[7];
                objs = this.BuildExportObjects(contens);
            }
            // As in the summary path, progress is reported on every hundredth object, counting
            // from 0.
            int curIndex = 0, total = objs.Count;
            foreach (SEMObjectBase obj in objs)
            {
                ReportMessage(curIndex++, total);
                StringBuilder sb = new StringBuilder(0x400);
                this.BuildExportTemplate(obj, exportTemplate, option);
                foreach (IExport exporter in exportTemplate)
                {
                    if (exporter != null)
                    {
                        sb.Append(exporter.ExportToString());
                    }
                }
                if (sb.Length > 0)
                {
                    sw.WriteLine(sb);
                }
            }
        }

        /// <summary>
        /// A direct pass-through to the manager's database read. Its result covers every object of
        /// the type within the date range.
        /// </summary>
        private IEnumerable<SEMObjectPerfBase> GetBeidouPerformances(SEMObjectPerformanceType type, DateTime startDate, DateTime endDate)
        {
            var result = SEMObjectManagementManager.Manager.GetBeidouPerformanceFromDB(type, startDate, endDate);
            return result;
        }


        #region private Methods, ExportPerfSEMObjectTempalte ready

        /// <summary>
        /// Slot 0 gets the column exporter for the object's own type, slot 1 its performance
        /// figures and slot 2 its validation columns. The order matches the summary header in
        /// GetExportSEMObjectPerformanceHeader. Slots 1 and 2 are replaced on every call, but slot
        /// 0 is only assigned for the listed types.
        /// </summary>
        private void BuildExportPerfTemplate(SEMObjectBase obj, IExport[] ExportTemplate, ExportOptions option)
        {
            switch (obj.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    ExportTemplate[0] = new BeidouExportCampaign(obj as BeidouCampaign, option);
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    ExportTemplate[0] = new BeidouExportAdGroup(obj as BeidouAdGroup, option);
                    break;
                case SEMObjectDetailType.BeidouQTWord:
                    ExportTemplate[0] = new BeidouExportKeyword(obj as BeidouQTWord, option);
                    break;
                case SEMObjectDetailType.BeidouImageAd:
                    ExportTemplate[0] = new BeidouExportImageAd(obj as BeidouImageCreative, option);
                    break;
                case SEMObjectDetailType.BeidouWordAd:
                    ExportTemplate[0] = new BeidouExportWordAd(obj as BeidouWordCreative, option);
                    break;
                case SEMObjectDetailType.BeidouSiteAdd:
                    ExportTemplate[0] = new BeidouExportSiteAdd(obj as BeidouSite, option);
                    break;
                case SEMObjectDetailType.BeidouDisplaySite:
                    ExportTemplate[0] = new BeidouExportSiteDisplay(obj as BeidouDisplaySite, option);
                    break;
                case SEMObjectDetailType.BeidouTrade:
                    ExportTemplate[0] = new BeidouExportTrade(obj as BeidouTrade, option);
                    break;
                case SEMObjectDetailType.BeidouInterest:
                    ExportTemplate[0] = new BeidouExportIntrst(obj as BeidouInterest, option);
                    break;
            }
            ExportTemplate[1] = new BeidouExportSEMObjectPerf(obj, option);
            ExportTemplate[2] = new BeidouExportValidate(obj, option);
        }
        /// <summary>
        /// Fills the slots for the object's own level with an exporter bound to it. Slots for lower
        /// levels get an exporter built with only the option and no object, which replaces whatever
        /// an earlier row left there. Slots for higher levels are left alone, except in the cases
        /// noted below.
        /// </summary>
        private void BuildExportTemplate(SEMObjectBase obj, IExport[] ExportTemplate, ExportOptions option)
        {
            // Structure mode: an account row sets slots 0 to 2, a campaign row sets 1 and 2, and
            // an ad group row sets only 2. An ad group row therefore shows the account and
            // campaign from the rows before it.
            if ((option & ExportOptions.Structure) == ExportOptions.Structure)
            {
                switch (obj.ObjectDetailType)
                {
                    case SEMObjectDetailType.BeidouAccount:
                        ExportSEMObjectBase account  = new BeidouExportAccount(obj as BeidouAccount, option);
                        ExportTemplate[0] = account;
                        ExportTemplate[1] = new BeidouExportCampaign(option);
                        ExportTemplate[2] = new BeidouExportAdGroup(option);
                        break;
                    case SEMObjectDetailType.BeidouCampaign:
                        ExportSEMObjectBase campaign = new BeidouExportCampaign(obj as BeidouCampaign, option);
                        ExportTemplate[1] = campaign;
                        ExportTemplate[2] = new BeidouExportAdGroup(option);
                        break;
                    case SEMObjectDetailType.BeidouAdGroup:
                        ExportSEMObjectBase adgroup = new BeidouExportAdGroup(obj as BeidouAdGroup, option);
                        ExportTemplate[2] = adgroup;
                        break;
                }
                // The validation slot is replaced for every object, including types with no case
                // in the switch above.
                ExportTemplate[3] = new BeidouExportValidate(obj, option);
                return;
            }
            // Outside structure mode, the account column is rebuilt from each object's own Account
            // ancestor. The `as` cast passes null to the exporter if that ancestor is not a
            // BeidouAccount.
            ExportTemplate[0] = new BeidouExportAccount(obj.GetParentByParentType(SEMObjectType.Account) as BeidouAccount, option);
            
            switch (obj.ObjectDetailType)
            {
                case SEMObjectDetailType.BeidouAccount:
                    ExportTemplate[1] = new BeidouExportCampaign(option);
                    ExportTemplate[2] = new BeidouExportAdGroup(option);
                    ExportTemplate[3] = new BeidouExportKeyword(option);
                    ExportTemplate[4] = new BeidouExportIntrst(option);
                    ExportTemplate[5] = new BeidouExportAd(option);
                    break;

                case SEMObjectDetailType.BeidouCampaign:
                    ExportSEMObjectBase campaign = new BeidouExportCampaign(obj as BeidouCampaign, option);
                    ExportTemplate[1] = campaign;
                    ExportTemplate[2] = new BeidouExportAdGroup(option);
                    ExportTemplate[3] = new BeidouExportKeyword(option);
                    ExportTemplate[4] = new BeidouExportIntrst(option);
                    ExportTemplate[5] = new BeidouExportAd(option);
                    break;

                case SEMObjectDetailType.BeidouAdGroup:
                    ExportSEMObjectBase adgroup = new BeidouExportAdGroup(obj as BeidouAdGroup, option);
                    // Unlike deeper rows, an ad group row sets its campaign column from Parent.
                    // The row is then complete even when its campaign row was not written before
                    // it, for example when only the ad group was checked.
                    ExportTemplate[1] = new BeidouExportCampaign(obj.Parent as BeidouCampaign, option);
                    ExportTemplate[2] = adgroup;
                    ExportTemplate[3] = new BeidouExportKeyword(option);
                    ExportTemplate[4] = new BeidouExportIntrst(option);
                    ExportTemplate[5] = new BeidouExportAd(option);
                    break;
                // Keyword, interest and ad rows leave slots 1 and 2 as the preceding ad group row
                // set them. GetAdGroupChildren places these objects directly after their ad group.
                case SEMObjectDetailType.BeidouQTWord:
                    ExportSEMObjectBase keyword = new BeidouExportKeyword(obj as BeidouQTWord, option);
                    ExportTemplate[3] = keyword;
                    ExportTemplate[4] = new BeidouExportIntrst(option);
                    ExportTemplate[5] = new BeidouExportAd(option);
                    break;
                case SEMObjectDetailType.BeidouInterest:
                    ExportSEMObjectBase interest = new BeidouExportIntrst(obj as BeidouInterest, option);
                    ExportTemplate[3] = new BeidouExportKeyword(option);
                    ExportTemplate[4] = interest;
                    ExportTemplate[5] = new BeidouExportAd(option);
                    break;
                // Image and word ads share one generic ad exporter here, whereas the performance
                // templates use separate image and word exporters.
                case GarveRel.SEMObjects.SEMObjectDetailType.BeidouImageAd:
                case GarveRel.SEMObjects.SEMObjectDetailType.BeidouWordAd:
                    ExportSEMObjectBase ad = new BeidouExportAd(obj as BeidouCreative, option);
                    ExportTemplate[3] = new BeidouExportKeyword(option);
                    ExportTemplate[4] = new BeidouExportIntrst(option);
                    ExportTemplate[5] = ad;
                    break;
            }
            // Slot 6 is the last column group in every row of this mode.
            ExportTemplate[6] = new BeidouExportValidate(obj, option);
        }

        #endregion

        #region private Methods, ExportSEMObject header Ready.

        /// <summary>
        /// Lists the same exporters in the same order as the slots filled by BuildExportTemplate
        /// for each mode. The header columns therefore align with the data rows, and any change to
        /// one side needs the same change to the other.
        /// </summary>
        private string GetExportSEMObjectHeader(ExportOptions option)
        {
            List<ExportSEMObjectBase> ExportTemplate = new List<ExportSEMObjectBase>();
            if ((option & ExportOptions.Structure) == ExportOptions.Structure)
            {
                ExportTemplate.Add(new BeidouExportAccount(option));
                ExportTemplate.Add(new BeidouExportCampaign(option));
                ExportTemplate.Add(new BeidouExportAdGroup(option));
                ExportTemplate.Add(new BeidouExportValidate(option));
            }
            else
            {
                ExportTemplate.Add(new BeidouExportAccount(option));
                ExportTemplate.Add(new BeidouExportCampaign(option));
                ExportTemplate.Add(new BeidouExportAdGroup(option));
                ExportTemplate.Add(new BeidouExportKeyword(option));
                ExportTemplate.Add(new BeidouExportIntrst(option));
                ExportTemplate.Add(new BeidouExportAd(option));
                ExportTemplate.Add(new BeidouExportValidate(option));
               
            }
            StringBuilder sb = new StringBuilder(0x400);
            foreach (ExportSEMObjectBase exporter in ExportTemplate)
            {
                // IsHeader makes each exporter emit its column titles instead of values for an
                // object.
                exporter.IsHeader = true;
                sb.Append(exporter.ExportToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// The summary header mirrors BuildExportPerfTemplate: a type-specific exporter, then
        /// performance, then validation. The daily header mirrors the per-row output of the daily
        /// loop: a performance exporter, then validation. Types without a case get only the
        /// trailing columns. With neither flag the list stays empty and an empty string is
        /// returned.
        /// </summary>
        private string GetExportSEMObjectPerformanceHeader(ExportOptions option, SEMObjectDetailType perfType)
        {
            List<ExportBase> ExportTemplate = new List<ExportBase>();
            if ((option & ExportOptions.Summary) == ExportOptions.Summary)
            {
                var type = perfType;
                switch (type)
                {
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouCampaign:
                        ExportTemplate.Add(new BeidouExportCampaign(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouAdGroup:
                        ExportTemplate.Add(new BeidouExportAdGroup(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouQTWord:
                        ExportTemplate.Add(new BeidouExportKeyword(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouImageAd:
                        ExportTemplate.Add(new BeidouExportImageAd(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouWordAd:
                        ExportTemplate.Add(new BeidouExportWordAd(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouSiteAdd:
                        ExportTemplate.Add(new BeidouExportSiteAdd(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouDisplaySite:
                        ExportTemplate.Add(new BeidouExportSiteDisplay(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouInterest:
                        ExportTemplate.Add(new BeidouExportIntrst(option));
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouTrade:
                        ExportTemplate.Add(new BeidouExportTrade(option));
                        break;
                }
                ExportTemplate.Add(new BeidouExportSEMObjectPerf(option));
                ExportTemplate.Add(new BeidouExportValidate(option));
            }
            else if ((option & ExportOptions.EveryDays) == ExportOptions.EveryDays)
            {
                var type = perfType;
                switch (type)
                {
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouCampaign:
                        ExportTemplate.Add(new BeidouExportCampaignPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouAdGroup:
                        ExportTemplate.Add(new BeidouExportAdgroupPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouQTWord:
                        ExportTemplate.Add(new BeidouExportKeywordPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouImageAd:
                        ExportTemplate.Add(new BeidouExportImageAdPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouWordAd:
                        ExportTemplate.Add(new BeidouExportWordAdPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouSiteAdd:
                        ExportTemplate.Add(new BeidouExportSiteAddPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouDisplaySite:
                        ExportTemplate.Add(new BeidouExportSiteDisplayPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouInterest:
                        ExportTemplate.Add(new BeidouExportIntrstPerf());
                        break;
                    case GarveRel.SEMObjects.SEMObjectDetailType.BeidouTrade:
                        ExportTemplate.Add(new BeidouExportTradePerf());
                        break;
                }
                
                ExportTemplate.Add(new BeidouExportValidate(option));
            }
            StringBuilder sb = new StringBuilder(0x400);
            foreach (ExportBase exporter in ExportTemplate)
            {
                exporter.IsHeader = true;
                sb.Append(exporter.ExportToString());
            }
            return sb.ToString();
        }
        #endregion
        
        #region Build Export objs

        /// <summary>
        /// This overload keeps selected items that are not fully checked, which is what the
        /// account-information export and the interest and trade lookups need.
        /// </summary>
        private List<SEMObjectBase> BuildSEMObjectStructure(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens)
        {
            return BuildSEMObjectStructure(contens, true);
        }
        /// <summary>
        /// Checked items are expanded: an account gives itself plus every campaign and its ad
        /// groups, a campaign gives itself plus its ad groups, and an ad group gives itself.
        /// Checked items of any other type add nothing, because the switch has no default. Any item
        /// whose CheckType is not Checked is added alone when isContainHalfChecked is true and
        /// skipped otherwise. The list is not de-duplicated, so an object reached from two checked
        /// items appears twice.
        /// </summary>
        private List<SEMObjectBase> BuildSEMObjectStructure(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, bool isContainHalfChecked)
        {
            List<SEMObjectBase> objs = new List<SEMObjectBase>(Chunk_Size);
            foreach (SEMObjectCheckTypePair<SEMObjectBase, CheckType> content in contens)
            {
                if (content.CheckType == CheckType.Checked)
                {
                    switch (content.SEMObject.ObjectDetailType)
                    {
                        case SEMObjectDetailType.BeidouAccount:
                            objs.AddRange(GetAccountStructure(content.SEMObject));
                            continue;
                        case SEMObjectDetailType.BeidouCampaign:
                            objs.AddRange(GetCampaignStructure(content.SEMObject));
                            continue;
                        case SEMObjectDetailType.BeidouAdGroup:
                            objs.Add(content.SEMObject);
                            continue;
                    }
                }
                else if (isContainHalfChecked) 
                {
                    objs.Add(content.SEMObject);
                }
            }
            return objs;
        }

        /// <summary>
        /// For most types, each checked item is expanded into its descendants of the requested
        /// type, and items that are not fully checked are ignored. Interests and trades instead
        /// walk the structure list, which includes items that are not fully checked, and collect
        /// from each ad group in it. Only ad groups present in that list contribute, so a partly
        /// checked campaign adds none of its ad groups.
        /// </summary>
        private List<SEMObjectBase> BeidouBuildExportObjects(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, SEMObjectDetailType objectType, DateTime dstart, DateTime dend)
        {
            List<SEMObjectBase> objs = new List<SEMObjectBase>(Chunk_Size);
            if (objectType != SEMObjectDetailType.BeidouInterest &&
                objectType != SEMObjectDetailType.BeidouTrade)
            {
                foreach (SEMObjectCheckTypePair<SEMObjectBase, CheckType> content in contens)
                {
                    if (content.CheckType == CheckType.Checked)
                    {
                        // Display sites use their own lookup so the collection carries the report
                        // dates. Every other type goes through GetSEMObjectChildren, which has no
                        // date range.
                        if (objectType == SEMObjectDetailType.BeidouDisplaySite)
                        {
                            objs.AddRange(this.GetDisplaySiteChildren(content.SEMObject, dstart, dend));
                        }
                        else
                        {
                            objs.AddRange(this.GetSEMObjectChildren(content.SEMObject, objectType));
                        }
                    }
                }
                return objs;
            }
            else
            {
                List<SEMObjectBase> structure = BuildSEMObjectStructure(contens);
                foreach (SEMObjectBase obj in structure)
                {
                    if (obj.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                    {
                        BeidouAdGroup adgroup = obj as BeidouAdGroup;
                        if (adgroup != null)
                        {
                            // Trades are collected only from ad groups whose target range is
                            // RANGE_TRADE, and interests only from ad groups with Custom interest
                            // targeting. Both checks sit on one ad group, but only the one
                            // matching objectType can add anything.
                            if (objectType == SEMObjectDetailType.BeidouTrade && adgroup.TargetRangeType == AdgroupTargetRangeType.RANGE_TRADE)
                            {
                                objs.AddRange(getAvailbleTradeForExport(adgroup.AdgroupTrade).Cast<SEMObjectBase>());
                            }
                            if (objectType == SEMObjectDetailType.BeidouInterest && adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
                            {
                                objs.AddRange(getAvailbleInterestForExport(adgroup.AdgroupInterest).Cast<SEMObjectBase>());
                            }
                        }
                    }
                }
            }
            return objs;
        }

        /// <summary>
        /// Drops any interest whose static interest is top-level, with no ParentID, and has
        /// children; only its children are exported. Interests with no static interest, top-level
        /// ones without children, and child interests are kept. Sorting is by parent name, using
        /// the object's own name when it is top-level, and then by own name within that parent,
        /// with "" used for top-level entries. Example: leaf B and children A/x, A/y give keys
        /// (A,x), (A,y), (B,"") and the order A/x, A/y, B.
        /// </summary>
        public static List<BeidouInterest> getAvailbleInterestForExport(IEnumerable<BeidouInterest> inputIntrsts)
        {
            List<BeidouInterest> availableInterests = new List<BeidouInterest>();
            foreach (BeidouInterest beidouInterestImpl in inputIntrsts)
            {
                BeidouStaticInterest interest = beidouInterestImpl.Interest;
                if ((interest != null) && (!interest.ParentID.HasValue && ((interest.Children != null) && (interest.Children.Count != 0))))
                {
                    continue;
                }
                availableInterests.Add(beidouInterestImpl);
            }
            return availableInterests.OrderBy<BeidouInterest, string>(delegate (BeidouInterest r)
            {
                return (string.IsNullOrEmpty(r.ParentInterestName) ? r.Name : r.ParentInterestName);
            }).ThenBy<BeidouInterest, string>(delegate (BeidouInterest r)
            {
                return (string.IsNullOrEmpty(r.ParentInterestName) ? "" : r.Name);
            }).ToList<BeidouInterest>();
        }

        /// <summary>
        /// A top-level trade, one whose Trade.ParentTrade is null, is kept only when no entry in
        /// the engine's static trade list has a ParentID equal to its TradeID; in other words, only
        /// when it has no sub-trades. Sub-trades are always kept. Each top-level trade scans the
        /// whole static list once. Ordering follows the same parent-then-name scheme as the
        /// interest filter, using ParentCategoryName. Trade must be non-null on every input, since
        /// ParentTrade is read directly.
        /// </summary>
        private List<BeidouTrade> getAvailbleTradeForExport(IEnumerable<BeidouTrade> inputTrades)
        {
            List<BeidouTrade> trades = new List<BeidouTrade>();
            int existsCount;
            foreach (BeidouTrade trade in inputTrades)
            {
                if (trade.Trade.ParentTrade == null)
                {
                    var allTrades = BeidouTradeEngine.Instance.StaticTradeList;
                    existsCount = allTrades.Where(j => j.ParentID == trade.TradeID).Count();
                    if (existsCount == 0)
                    {
                        trades.Add(trade);
                    }
                }
                else
                {
                    trades.Add(trade);
                }

            }
            return trades.OrderBy<BeidouTrade, string>(delegate (BeidouTrade r)
            {
                return (string.IsNullOrEmpty(r.ParentCategoryName) ? r.Name : r.ParentCategoryName);
            }).ThenBy<BeidouTrade, string>(delegate (BeidouTrade r)
            {
                return (string.IsNullOrEmpty(r.ParentCategoryName) ? "" : r.Name);
            }).ToList<BeidouTrade>();            
        }


        /// <summary>
        /// Produces rows for the full information export in the order BuildExportTemplate needs:
        /// each campaign before its ad groups, and each ad group before its keywords, interests and
        /// ads. A checked account adds itself and then every campaign subtree. Checked campaigns
        /// and ad groups add their own subtrees. Items that are not fully checked are added alone.
        /// Checked items of other types add nothing.
        /// </summary>
        private List<SEMObjectBase> BuildExportObjects(IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens)
        {
            List<SEMObjectBase> objs = new List<SEMObjectBase>(Chunk_Size);
            foreach (SEMObjectCheckTypePair<SEMObjectBase, CheckType> content in contens)
            {
                if (content.CheckType == CheckType.Checked)
                {
                    switch (content.SEMObject.ObjectDetailType)
                    {
                        case SEMObjectDetailType.BeidouAccount:
                            objs.Add(content.SEMObject);
                            objs.AddRange(GetAccountChildren(content.SEMObject));
                            continue;
                        case SEMObjectDetailType.BeidouCampaign:
                            objs.AddRange(GetCampaignChildren(content.SEMObject));
                            continue;
                        case SEMObjectDetailType.BeidouAdGroup:
                            objs.AddRange(GetAdGroupChildren(content.SEMObject));
                            continue;
                    }
                }
                else
                {
                    objs.Add(content.SEMObject);
                }
            }
            return objs;
        }
        
        /// <summary>
        /// Campaigns and each campaign's Children are both sorted by Name. Every child of a
        /// campaign is added as is, without a type filter.
        /// </summary>
        private List<SEMObjectBase> GetAccountStructure(SEMObjectBase account)
        {
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            children.Add(account);
            IEnumerable<SEMObjectBase> campaigns = GetSEMObjectChildren(account, SEMObjectDetailType.BeidouCampaign);
            foreach (SEMObjectBase campaign in campaigns.OrderBy(campaign => campaign.Name))
            {
                children.Add(campaign);
                foreach (SEMObjectBase adgroup in campaign.Children.OrderBy(adGroup => adGroup.Name))
                {
                    children.Add(adgroup);
                }
            }
            return children;
        }
        /// <summary>
        /// Unlike the account path, ad groups here keep the collection's order and are not sorted
        /// by name.
        /// </summary>
        private List<SEMObjectBase> GetCampaignStructure(SEMObjectBase parent)
        {
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            children.Add(parent);
            IEnumerable<SEMObjectBase> adgroups = GetSEMObjectChildren(parent, SEMObjectDetailType.BeidouAdGroup);
            foreach (SEMObjectBase adgroup in adgroups)
            {
                children.Add(adgroup);
            }
            return children;
        }
        /// <summary>
        /// Does not add the account itself; BuildExportObjects adds it first. Each child of a
        /// campaign goes to GetAdGroupChildren, so every child must be a BeidouAdGroup.
        /// </summary>
        private List<SEMObjectBase> GetAccountChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            IEnumerable<SEMObjectBase> campaigns = GetSEMObjectChildren(parent, SEMObjectDetailType.BeidouCampaign);
            foreach (SEMObjectBase campaign in campaigns.OrderBy(campaign => campaign.Name))
            {
                children.Add(campaign);
                foreach (SEMObjectBase adgroup in campaign.Children.OrderBy(adGroup => adGroup.Name))
                {
                    children.AddRange(GetAdGroupChildren(adgroup));
                }
            }
            return children;
           
        }
        /// <summary>
        /// The campaign comes first, then each ad group's subtree in name order. Fetching the ad
        /// groups before adding the parent does not affect the output order.
        /// </summary>
        private List<SEMObjectBase> GetCampaignChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            IEnumerable<SEMObjectBase> adgroups = GetSEMObjectChildren(parent, SEMObjectDetailType.BeidouAdGroup);
            children.Add(parent);
            foreach(SEMObjectBase adgroup in adgroups.OrderBy(a => a.Name))
            {
                children.AddRange(GetAdGroupChildren(adgroup));
            }
            return children;
        }
        /// <summary>
        /// Order inside the subtree: the ad group, then keyword targets (only when targeting by
        /// query), then interests (only with Custom interest type, filtered by
        /// BeidouUtility.getAvailbleInterest), then word ads, then image ads. parent must be a
        /// BeidouAdGroup, because the result of the `as` cast is dereferenced without a null check.
        /// </summary>
        private List<SEMObjectBase> GetAdGroupChildren(SEMObjectBase parent)
        {
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            children.Add(parent);
            //keywords
            // AdGroupInteret
            BeidouAdGroup adgroup =  parent as BeidouAdGroup;
            if (adgroup.AdGroupTargetType == AdgroupTargetInfoType.Query)
                children.AddRange((parent as BeidouAdGroup).AdGroupQTTarget.Cast<SEMObjectBase>());
            if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom)
                children.AddRange(BeidouUtility.getAvailbleInterest((parent as BeidouAdGroup).AdgroupInterest.Cast<SEMObjectBase>().ToList()));
            children.AddRange((parent as BeidouAdGroup).WordCreatives.Cast<SEMObjectBase>());
            children.AddRange((parent as BeidouAdGroup).ImageCreatives.Cast<SEMObjectBase>());
            return children;
        }
        private IEnumerable<SEMObjectBase> GetSEMObjectChildren(SEMObjectBase parent, SEMObjectDetailType type)
        {
            // Treats a smaller enum value as a higher level in the hierarchy. Asking for a type
            // whose value is below the parent's returns an empty list, asking for the parent's own
            // type returns the parent alone, and anything else returns a virtual collection of
            // descendants of that type.
            if(type < parent.ObjectDetailType)
               return new List<SEMObjectBase>();
            if(parent.ObjectDetailType == type)
                return new List<SEMObjectBase>{parent};
            SEMObjectFilter filter = new SEMObjectFilter("", type);
            // The filter string is empty, so every descendant of the type is returned. Statistics
            // are requested only for display sites.
            return new SEMObjectVirtualCollection<SEMObjectBase>(parent, filter, Chunk_Size) { ShowStatistics = (type == SEMObjectDetailType.BeidouDisplaySite) };
        }
        /// <summary>
        /// Unlike GetSEMObjectChildren there is no level check. The collection always asks for
        /// statistics over the given dates, so the display-site objects carry data for the report
        /// range.
        /// </summary>
        private IEnumerable<SEMObjectBase> GetDisplaySiteChildren(SEMObjectBase parent, DateTime dstart, DateTime dend)
        {
            SEMObjectDetailType type = SEMObjectDetailType.BeidouDisplaySite;
            if (parent.ObjectDetailType == type)
                return new List<SEMObjectBase> { parent };
            SEMObjectFilter filter = new SEMObjectFilter("", type);
            return new SEMObjectVirtualCollection<SEMObjectBase>(parent, filter, Chunk_Size) 
            { 
                ShowStatistics = true,
                StartDate = dstart,
                EndDate = dend
            };
        }

        #endregion

        /// <summary>
        /// Reports on every hundredth index. Example: with 250 objects, reports go out at indexes
        /// 0, 100 and 200, so the final index 249 is not reported here.
        /// </summary>
        private void ReportMessage(int current, int total)
        {
            this.ReportMessage(current, total, 100);
        }
        private void ReportMessage(int current, int total, int step)
        {
            // current % step picks the indexes to report; a step of 0 would throw
            // DivideByZeroException.
            if (current % step == 0)
            {
                TaskRunner.TaskRunnerInstance.ReportProgress(current, total);
            }
        }

        #region Method, Get Performance.
        /// <summary>
        /// Always returns 0. It returns early for a null or empty sequence, and when the first
        /// object is a display site; only the first object's type is checked. Otherwise it makes
        /// one date-range report query per object, scoped to the object's ad group ancestor and its
        /// own detail type, and stores the matching report on obj.Performance. The sequence is
        /// enumerated up to three times, so callers pass a list.
        /// </summary>
        public int EnsureAllPerformanceAttached2Objs(IEnumerable<SEMObjectBase> semObjs, DateTime startDate, DateTime endDate)
        {
            if ((semObjs == null) || (semObjs.Count() == 0) || (semObjs.First().ObjectDetailType == SEMObjectDetailType.BeidouDisplaySite))
            {
                return 0;
            }
            Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> performances;
            SEMObjectBase parentObj = null;
            foreach (SEMObjectBase obj in semObjs)
            {
                performances = new Dictionary<ReportObjectKey, SEMObjectSimplePerfBase>();

                // Each object is queried under its own ad group ancestor, so objects in different
                // ad groups each cause a separate query even when they share one.
                parentObj = obj.GetParentByParentType(SEMObjectType.AdGroup);

                ReportFacade.Facade.QueryDateRangeReport(startDate, endDate, parentObj, obj.ObjectDetailType, out performances);

                obj.Performance = ReportFacade.Facade.GetSEMObjectReport(obj, performances);
            }
            return 0;
        }

        /// <summary>
        /// For the current-performance view, the title is a fixed account-level label when the
        /// first selected item is an account, and otherwise that item's name. Otherwise only fully
        /// checked items are expanded. For campaign reports the campaigns are counted; for every
        /// other type the ad groups are. The title is the first name, a joining word, the count,
        /// then the level label. First throws when nothing matches.
        /// </summary>
        private string GetLevelTitle(SEMObjectDetailType type, IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> contens, bool isCurrentPerf)
        {
            string formatString = "所属层级：";

            if (isCurrentPerf)
            {
                SEMObjectBase selected = contens.First().SEMObject;
                if (selected is BeidouAccount)
                {
                    return formatString + "账户层级";
                }
                return formatString + selected.Name;
            }
            else
            {
                List<SEMObjectBase> structure = BuildSEMObjectStructure(contens, false);
                List<SEMObjectBase> objs = null;
                // Example: a structure with campaigns C1, C2 and C3 in that order gives the
                // prefix, then "C1", the joining word, "3" and the campaign label.
                if(type == SEMObjectDetailType.BeidouCampaign)
                {
                    objs = structure.Where(r => r.ObjectDetailType == SEMObjectDetailType.BeidouCampaign ).ToList();
                    return formatString +  objs.First().Name + "等" + objs.Count + "个推广计划";
                }
                else
                {
                    objs = structure.Where(r => r.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup).ToList();
                    return formatString + objs.First().Name + "等" + objs.Count + "个推广组";
                }
            }
        }
        #endregion


    }

    
}
