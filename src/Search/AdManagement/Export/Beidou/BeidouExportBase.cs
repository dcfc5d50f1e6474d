/*
 * Turns Beidou performance records into tab-separated export rows, one row per instance, each
 * pairing a performance record with the entity it describes. BeidouExportPerfBase fixes the column
 * layout: a date column, then whatever columns a subclass adds through AddPropertyColumn, then
 * thirteen metric columns. GetExportValue builds the row in that same order: the date cell from
 * the base, the descriptive cells from the subclass's GetExportPropertyValue, then the metric
 * cells from the base. Each subclass pairs one performance type with one entity type (campaign, ad
 * group, keyword, image or text creative, interest, trade, site) and fills in only the descriptive
 * names. Every cell ends with a tab, so a row ends with a trailing tab.
 */
using System;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Performance;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    /// <summary>
    /// Base for all Beidou performance exports; it owns the date and metric columns and leaves the
    /// descriptive columns to subclasses through two virtual hooks.
    /// </summary>
    public class BeidouExportPerfBase : ExportBase
    {
        /// <summary>
        /// Set only by the one-argument constructor. The parameterless constructor leaves it null,
        /// and then the date and metric sections write tabs instead of values. It is declared as
        /// SEMObjectPerfBase but always read through an as-cast to PerfBeidouBase, so any other
        /// subtype is handled like null.
        /// </summary>
        protected SEMObjectPerfBase ExportObjectPerf
        {
            get;
            private set;
        }

        public BeidouExportPerfBase()
            : base()
        { }

        public BeidouExportPerfBase(SEMObjectPerfBase objectPerf)
        {
            ExportObjectPerf = objectPerf;
        }

        /// <summary>
        /// Clears first, so calling it again replaces the layout instead of adding to it. Each key
        /// is a BeidouPerfProperty name and each value is the header text. The export methods parse
        /// the keys back into the enum, so any key added here or in AddPropertyColumn must be a
        /// member name of that enum. The hook call sits between date and metrics so the descriptive
        /// columns land in the middle of the row.
        /// </summary>
        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();
            ExportColumns.Add(BeidouPerfProperty.Date.ToString(), "日期");
            AddPropertyColumn();
            ExportColumns.Add(BeidouPerfProperty.Srchs.ToString(), "展现次数");
            ExportColumns.Add(BeidouPerfProperty.Srchuv.ToString(), "展现独立访客");
            ExportColumns.Add(BeidouPerfProperty.Quantity.ToString(), "展现频次");
            ExportColumns.Add(BeidouPerfProperty.Clicks.ToString(), "点击次数");
            ExportColumns.Add(BeidouPerfProperty.Clickuv.ToString(), "点击独立访客");
            // The header tells the reader that this value is scaled: a cell of 250 means 250 ×
            // 1/10000 = 2.5%. Cusur on the next line uses the same scale.
            ExportColumns.Add(BeidouPerfProperty.CTR.ToString(), "点击率(1/10000:点击率=列值×1/10000)");
            ExportColumns.Add(BeidouPerfProperty.Cusur.ToString(), "独立访客点击率(1/10000:独立访客点击率=列值×1/10000)");
            ExportColumns.Add(BeidouPerfProperty.ACP.ToString(), "平均点击价格");
            ExportColumns.Add(BeidouPerfProperty.Cocur.ToString(), "平均独立访客点击价格");
            ExportColumns.Add(BeidouPerfProperty.CPM.ToString(), "千次展现成本");
            ExportColumns.Add(BeidouPerfProperty.Cost.ToString(), "总费用");
            ExportColumns.Add(BeidouPerfProperty.DirectTrans.ToString(), "直接转化");
            ExportColumns.Add(BeidouPerfProperty.InDirectTrans.ToString(), "间接转化");
        }

        /// <summary>
        /// Hook for subclasses. The base adds nothing here, so a plain instance exports only the
        /// date and metric columns.
        /// </summary>
        protected virtual void AddPropertyColumn()
        {
        }

        /// <summary>
        /// Produces only the date cell. ToShortDateString follows the current culture, so the same
        /// date prints differently on machines with different date settings.
        /// </summary>
        protected string GetExportDateValue()
        {
            PerfBeidouBase beidouPerf = ExportObjectPerf as PerfBeidouBase;
            StringBuilder sb = new StringBuilder(1024);
            if (beidouPerf == null)
            {
                // With no usable performance record the date cell is left empty but still closed
                // with a tab.
                sb.Append('\t');
            }
            else
            {
                sb.Append(beidouPerf.Date.ToShortDateString()).Append('\t');
            }
            return sb.ToString();
        }

        /// <summary>
        /// The base returns no cells, which matches its empty AddPropertyColumn.
        /// </summary>
        protected virtual string GetExportPropertyValue()
        {
            return string.Empty;
        }

        /// <summary>
        /// Walks every column key, not just the metric keys. The date and descriptive keys parse
        /// fine but match no case in the switch, so they add nothing here; their cells come from
        /// the other two methods. Enum.Parse throws if a key is not a BeidouPerfProperty name.
        /// </summary>
        protected string GetExportPerfValue()
        {
            PerfBeidouBase beidouPerf = ExportObjectPerf as PerfBeidouBase;
            StringBuilder sb = new StringBuilder(1024);
            foreach(string propertyName in ExportColumns.Keys)
            {
                // Without a performance record, tabs are written in place of values.
                if (beidouPerf == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    // The display helpers read this simple performance form. It is rebuilt on
                    // every pass through the loop.
                    BeidouSimplePerfBase beidouBase = beidouPerf.ConvertToSimplePerformance() as BeidouSimplePerfBase;
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        // The two rate columns go through the extended helper, which is given the
                        // export's overall end time from the shared BeidouExportManagement
                        // instance. Every other metric is formatted against the record's own Date.
                        case BeidouPerfProperty.CTR:
                        case BeidouPerfProperty.Cusur:
                            sb.Append(BeidouObjectUtils.GetPerfDisplayValueExtend(beidouBase, perfProperty, BeidouExportManagement.Instance.EndTime)).Append('\t');
                            break;
                        // The counts, costs, averages and conversion metrics all go through the
                        // same helper, so each of them needs a case here to appear in the row.
                        case BeidouPerfProperty.Srchs:
                        case BeidouPerfProperty.Srchuv:
                        case BeidouPerfProperty.Quantity:
                        case BeidouPerfProperty.Clicks:
                        case BeidouPerfProperty.Clickuv:
                        case BeidouPerfProperty.Cost:
                        case BeidouPerfProperty.ACP:
                        case BeidouPerfProperty.CPM:
                        case BeidouPerfProperty.Cocur:
                        case BeidouPerfProperty.DirectTrans:
                        case BeidouPerfProperty.InDirectTrans:
                            sb.Append(BeidouObjectUtils.GetPerfDisplayValue(beidouBase, perfProperty, beidouPerf.Date)).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The order must match BuildExportColumns: date, then descriptive cells, then metrics. For
        /// a keyword row this gives the date cell, the campaign, ad group and keyword cells, and
        /// then the thirteen metric cells, each followed by a tab.
        /// </summary>
        protected override string GetExportValue()
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append(GetExportDateValue()).Append(GetExportPropertyValue()).Append(GetExportPerfValue());
            return  sb.ToString();
        }
    }

    /// <summary>
    /// Exports campaign performance, with the campaign's name as its only descriptive column.
    /// </summary>
    public class BeidouExportCampaignPerf : BeidouExportPerfBase
    {
        /// <summary>
        /// Stored as SEMObjectBase and cast back in GetExportPropertyValue. If it is null, as after
        /// the parameterless constructor, the descriptive section writes tabs instead of names.
        /// </summary>
        private SEMObjectBase exportObject;
        public BeidouExportCampaignPerf()
            : base()
        { }

        /// <summary>
        /// The performance record goes to the base for the date and metric cells; the entity
        /// supplies the name.
        /// </summary>
        public BeidouExportCampaignPerf(PerfBeidouCampaign keyword, BeidouCampaign cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouCampaign beidouCampaign = this.exportObject as BeidouCampaign;
            StringBuilder sb = new StringBuilder(1024);
            // Like the metric pass, it walks every key but writes a value only for the keys its
            // switch handles, which here is CampaignName alone.
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouCampaign == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            // For a campaign, the campaign column is the object's own Name.
                            sb.Append(beidouCampaign.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports ad group performance with campaign and ad group name columns.
    /// </summary>
    public class BeidouExportAdgroupPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportAdgroupPerf()
            : base()
        { }

        public BeidouExportAdgroupPerf(PerfBeidouAdgroup keyword, BeidouAdGroup cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
        }

        protected override string GetExportPropertyValue()
        {
            // The local named beidouKeyword holds the ad group here.
            BeidouAdGroup beidouKeyword = this.exportObject as BeidouAdGroup;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouKeyword == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        // The campaign column comes from the ad group's CampaignName property, and
                        // the ad group column comes from its own Name.
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouKeyword.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouKeyword.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports keyword performance with campaign, ad group and keyword columns, all read from the
    /// BeidouQTWord.
    /// </summary>
    public class BeidouExportKeywordPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportKeywordPerf()
            : base()
        { }

        public BeidouExportKeywordPerf(PerfBeidouKeyword keyword, BeidouQTWord cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouPerfProperty.Name.ToString(), "关键词");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouQTWord beidouKeyword = this.exportObject as BeidouQTWord;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouKeyword == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        // Each handled key appends exactly one value and one tab. The cells follow
                        // the enumeration order of ExportColumns.Keys, not the order of these
                        // cases.
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouKeyword.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouKeyword.AdgroupName).Append('\t');
                            break;
                        case BeidouPerfProperty.Name:
                            sb.Append(beidouKeyword.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports image creative performance with campaign, ad group, image title and image path
    /// columns.
    /// </summary>
    public class BeidouExportImageAdPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportImageAdPerf()
            : base()
        { }

        public BeidouExportImageAdPerf(PerfBeidouAd keyword, BeidouImageCreative cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            // ImgTitle and ImgLocalUri are the keys for the creative's title and file path. The
            // word-ad export reuses them with other headers.
            ExportColumns.Add(BeidouPerfProperty.ImgTitle.ToString(), "图片名称");
            ExportColumns.Add(BeidouPerfProperty.ImgLocalUri.ToString(), "图片地址");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouImageCreative beidouAd = this.exportObject as BeidouImageCreative;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouAd == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouAd.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouAd.AdGroupName).Append('\t');
                            break;
                        case BeidouPerfProperty.ImgTitle:
                            sb.Append(beidouAd.Title).Append('\t');
                            break;
                        case BeidouPerfProperty.ImgLocalUri:
                            // A null or empty ImageFullName is shown as "-", so this cell never
                            // comes out blank. For example, an empty path yields "-\t".
                            sb.Append(string.IsNullOrEmpty(beidouAd.ImageFullName) ? "-" : beidouAd.ImageFullName).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports text creative performance. It uses the same keys and lookups as the image export but
    /// reads a BeidouWordCreative.
    /// </summary>
    public class BeidouExportWordAdPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportWordAdPerf()
            : base()
        { }

        public BeidouExportWordAdPerf(PerfBeidouAd keyword, BeidouWordCreative cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            // Same ImgTitle and ImgLocalUri keys as the image export, with headers for a text
            // creative title and an icon address. The property switch below is unchanged apart
            // from the entity type.
            ExportColumns.Add(BeidouPerfProperty.ImgTitle.ToString(), "文字创意标题");
            ExportColumns.Add(BeidouPerfProperty.ImgLocalUri.ToString(), "图标地址");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouWordCreative beidouAd = this.exportObject as BeidouWordCreative;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouAd == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouAd.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouAd.AdGroupName).Append('\t');
                            break;
                        case BeidouPerfProperty.ImgTitle:
                            sb.Append(beidouAd.Title).Append('\t');
                            break;
                        case BeidouPerfProperty.ImgLocalUri:
                            // The same "-" substitution as for image creatives applies when the
                            // icon path is null or empty.
                            sb.Append(string.IsNullOrEmpty(beidouAd.ImageFullName) ? "-" : beidouAd.ImageFullName).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports interest targeting performance, splitting each interest into a first-level and a
    /// second-level column.
    /// </summary>
    public class BeidouExportIntrstPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportIntrstPerf()
            : base()
        { }

        public BeidouExportIntrstPerf(PerfBeidouDisplayInterest keyword, BeidouInterest cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            // The first-level header also covers combinations, which fall under the no-parent case
            // below.
            ExportColumns.Add(BeidouPerfProperty.ParentCateName.ToString(), "一级兴趣/组合");
            ExportColumns.Add(BeidouPerfProperty.Name.ToString(), "二级兴趣");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouInterest beidouAd = this.exportObject as BeidouInterest;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouAd == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouAd.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouAd.AdGroupName).Append('\t');
                            break;
                        // Interests form two levels. With no parent name, the interest is itself
                        // top level: its Name goes in the first-level column and "-" in the
                        // second. With a parent, the parent's name is first level and the
                        // interest's Name second. Example: parent Sports with name Football gives
                        // "Sports\tFootball\t", while Sports with no parent gives "Sports\t-\t".
                        case BeidouPerfProperty.ParentCateName:
                            if (string.IsNullOrEmpty(beidouAd.ParentInterestName))
                                sb.Append(beidouAd.Name).Append('\t');
                            else
                                sb.Append(beidouAd.ParentInterestName).Append('\t');
                            break;
                        // Uses the same parent test as the first-level column, so the two cells
                        // always agree on which level the interest sits at.
                        case BeidouPerfProperty.Name:
                            if (string.IsNullOrEmpty(beidouAd.ParentInterestName))
                                sb.Append("-").Append('\t');
                            else
                                sb.Append(beidouAd.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports trade (industry category) performance, with first-level and second-level category
    /// columns.
    /// </summary>
    public class BeidouExportTradePerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportTradePerf()
            : base()
        { }

        public BeidouExportTradePerf(PerfBeidouTrade keyword, BeidouTrade cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouPerfProperty.ParentCateName.ToString(), "一级行业");
            ExportColumns.Add(BeidouPerfProperty.Name.ToString(), "二级行业");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouTrade beidouAd = this.exportObject as BeidouTrade;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouAd == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouAd.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouAd.AdGroupName).Append('\t');
                            break;
                        // The same two-level rule as for interests, tested on ParentCategoryName:
                        // a top-level category shows its own Name first and "-" second.
                        case BeidouPerfProperty.ParentCateName:
                            if (string.IsNullOrEmpty(beidouAd.ParentCategoryName))
                                sb.Append(beidouAd.Name).Append('\t');
                            else
                                sb.Append(beidouAd.ParentCategoryName).Append('\t');
                            break;
                        // The second-level cell is "-" exactly when the first-level cell above
                        // shows the object's own Name.
                        case BeidouPerfProperty.Name:
                            if (string.IsNullOrEmpty(beidouAd.ParentCategoryName))
                                sb.Append("-").Append('\t');
                            else
                                sb.Append(beidouAd.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Exports site performance for a BeidouSite, with campaign, ad group and site name columns.
    /// </summary>
    public class BeidouExportSiteAddPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportSiteAddPerf()
            : base()
        { }

        public BeidouExportSiteAddPerf(PerfBeidouDisplaySite keyword, BeidouSite cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouPerfProperty.Name.ToString(), "网站");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouSite beidouAd = this.exportObject as BeidouSite;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouAd == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouAd.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouAd.AdGroupName).Append('\t');
                            break;
                        case BeidouPerfProperty.Name:
                            sb.Append(beidouAd.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }


    /// <summary>
    /// Same columns and the same performance type as BeidouExportSiteAddPerf, but the entity is a
    /// BeidouDisplaySite, so the cast below targets that type.
    /// </summary>
    public class BeidouExportSiteDisplayPerf : BeidouExportPerfBase
    {
        private SEMObjectBase exportObject;
        public BeidouExportSiteDisplayPerf()
            : base()
        { }

        public BeidouExportSiteDisplayPerf(PerfBeidouDisplaySite keyword, BeidouDisplaySite cam)
            : base(keyword)
        {
            this.exportObject = cam;
        }

        protected override void AddPropertyColumn()
        {
            ExportColumns.Add(BeidouPerfProperty.CampaignName.ToString(), "推广计划");
            ExportColumns.Add(BeidouPerfProperty.AdgroupName.ToString(), "推广组");
            ExportColumns.Add(BeidouPerfProperty.Name.ToString(), "网站");
        }

        protected override string GetExportPropertyValue()
        {
            BeidouDisplaySite beidouAd = this.exportObject as BeidouDisplaySite;
            StringBuilder sb = new StringBuilder(1024);
            foreach (string propertyName in ExportColumns.Keys)
            {
                if (beidouAd == null)
                {
                    sb.Append('\t');
                }
                else
                {
                    BeidouPerfProperty perfProperty = (BeidouPerfProperty)Enum.Parse(typeof(BeidouPerfProperty), propertyName);
                    switch (perfProperty)
                    {
                        case BeidouPerfProperty.CampaignName:
                            sb.Append(beidouAd.CampaignName).Append('\t');
                            break;
                        case BeidouPerfProperty.AdgroupName:
                            sb.Append(beidouAd.AdGroupName).Append('\t');
                            break;
                        case BeidouPerfProperty.Name:
                            sb.Append(beidouAd.Name).Append('\t');
                            break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}
