using GarveRel.SEMObjects;

namespace GarveRel.Beidou
{
    /// <summary>
    /// 简单的北斗Performance去除了和报告文件相关的属性信息
    /// </summary>
    public class BeidouSimplePerfBase : SEMObjectSimplePerfBase
    {
        #region 属性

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


        //搜索结果平均展现量
        public double? SrsurForDouble { get; set; }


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
    }
}
