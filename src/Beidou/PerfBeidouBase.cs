/*
 * Holds one row of Beidou performance data: its date, account, campaign and ad group names and
 * IDs, a material ID and name slot, and nullable metrics. ConvertToSimplePerformance copies the
 * metrics into a BeidouSimplePerfBase and turns negative values into zero. Each subclass supplies
 * the performance type and the key that identifies the row.
 */
using System;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou
{
    /// <summary>
    /// 北斗的Performance数据
    /// </summary>
    public abstract class PerfBeidouBase : SEMObjectPerfBase
    {
        #region 属性

        //获得日期
        public DateTime Date { get; set; }

        //帐户
        public string Account { get; set; }

        public long AccountID { get; set; }

        //计划
        public string Campaign { get; set; }

        public long CampaignID { get; set; }

        //单元
        public string AdGroup { get; set; }

        public long AdGroupID { get; set; }

        //素材
        public long MaterialID { get; set; }
        /// <summary>
        /// MaterialID and MaterialName form a shared slot that subclasses expose under their own
        /// names, such as AdID, Keyword, Site, Interest or Trade.
        /// </summary>
        public string MaterialName { get; set; }


        //搜索量
        public int? Srchs { get; set; }


        //点击量
        public int? Clicks { get; set; }


        //消费
        public double? Cost { get; set; }


        //点击率
        public double? CTR { get; set; }


        //平均点击价格(CPC)
        public double? ACP { get; set; }


        //千次消费(CPM)
        public double? CPM { get; set; }


        //搜索独立访客
        public int? Srchuv { get; set; }


        //点击独立访客
        public int? Clickuv { get; set; }


        //搜索结果展现量
        public int? Srsur { get; set; }

        //结果点击率
        public double? Cusur { get; set; }


        //平均结果点击消费
        public double? Cocur { get; set; }


        //访客到达率(厂商自己统计)
        public double? ArrivalRate { get; set; }


        //访客跳失率(厂商自己统计)
        public double? HopeRate { get; set; }


        //用户平均访问时间
        public long? AvgResTime { get; set; }

        //直接转化量
        public int? DirectTrans { get; set; }

        //间接转化量
        public int? InDirectTrans { get; set; }
        #endregion


        /// <summary>
        /// 转换为SimplePerfBase类型
        /// </summary>
        /// <returns></returns>
        public override SEMObjectSimplePerfBase ConvertToSimplePerformance()
        {
            // Only metrics are copied; the date and the account, campaign, ad group and material
            // fields are left out of the simple form.
            BeidouSimplePerfBase simplePerfBeidouBase = new BeidouSimplePerfBase();

            // A lifted comparison with null is false, so a null metric stays null while a negative
            // one becomes zero: a Clicks of -3 gives 0, and null gives null.
            simplePerfBeidouBase.Srchs = Srchs < 0 ? 0 : Srchs;
            simplePerfBeidouBase.Clicks = Clicks < 0 ? 0 : Clicks;
            simplePerfBeidouBase.Cost = Cost < 0 ? 0 : Cost;

            simplePerfBeidouBase.CTR = CTR < 0 ? 0 : CTR;

            simplePerfBeidouBase.ACP = ACP < 0 ? 0 : ACP;

            simplePerfBeidouBase.CPM = CPM < 0 ? 0 : CPM;

            simplePerfBeidouBase.Srchuv = Srchuv < 0 ? 0 : Srchuv;

            simplePerfBeidouBase.Clickuv = Clickuv < 0 ? 0 : Clickuv;

            simplePerfBeidouBase.Srsur = Srsur < 0 ? 0 : Srsur;

            // Average searches per search visitor, computed from the original values rather than
            // the clamped ones: Srchs 120 and Srchuv 40 give 3.0. A null or zero Srchuv, or a null
            // Srchs, gives 0.0 instead of dividing.
            simplePerfBeidouBase.SrsurForDouble = Srchuv == 0 || Srchuv == null || Srchs == null ? 0.0 : (double)Srchs.Value / Srchuv.Value;

            simplePerfBeidouBase.Cusur = Cusur < 0 ? 0.0 : Cusur;

            simplePerfBeidouBase.Cocur = Cocur < 0 ? 0.0 : Cocur;

            simplePerfBeidouBase.ArrivalRate = ArrivalRate < 0 ? 0.0 : ArrivalRate;

            simplePerfBeidouBase.HopeRate = HopeRate < 0 ? 0.0 : HopeRate;

            simplePerfBeidouBase.AvgResTime = AvgResTime < 0 ? 0 : AvgResTime;

            simplePerfBeidouBase.DirectTrans = DirectTrans < 0 ? 0 : DirectTrans;

            simplePerfBeidouBase.InDirectTrans = InDirectTrans < 0 ? 0 : InDirectTrans;


            return simplePerfBeidouBase;


        }


        /// <summary>
        /// Each subclass builds its key from its own ID or name together with the ID of its parent
        /// level.
        /// </summary>
        public abstract ReportObjectKey ToReportKey();
        
    }
}
