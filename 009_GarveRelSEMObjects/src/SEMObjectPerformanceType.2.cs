namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Numbered from 1 with no zero member, so default(SEMObjectPerformanceType) matches no named
    /// value.
    /// </summary>
    public enum SEMObjectPerformanceType
    {
        #region 推新
        PerfPhoenixAd = 1,//创意
        PerfPhoenixKeyword = 2,//关键词
        PerfPhoenixAccount = 3,//账户
        PerfPhoenixCampaign = 4,//计划
        PerfPhoenixAdgroup = 5,//推广组
        PerfPhoenixArea = 6,//单元
        #endregion

        #region 北斗
        /// <summary>
        /// The Beidou values continue from 7 to 21, after the Phoenix ones.
        /// </summary>
        PerfBeidouAccount = 7,//账户
        PerfBeidouCampaign = 8,//计划
        PerfBeidouAdGroup = 9,//推广组
        PerfBeidouAd = 10,//创意
        PerfBeidouKeyword = 11,//关键词
        PerfBeidouDisplaySite = 12,//网站定向
        PerfBeidouDisplayInterest = 13,//兴趣定向
        PerfBeidouGroupPack = 14,//通投人群
        PerfBeidouKeywordPack = 15,//扩展服务人群
        PerfBeidouRegion = 16,//地域定向
        PerfBeidouGender = 17,//性别定向
        PerfBeidouSite = 18,//十大网站
        PerfBeidouInterest = 19,//十大兴趣
        PerfBeidouTrade = 20,//十大行业
        PerfBeidouGroupMarket = 21,//通投类目
        #endregion
    }
}
