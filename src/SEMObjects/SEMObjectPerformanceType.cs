using System;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 获取报告时的SEM对象具体类型
    /// The named types are numbered from 1; Undefine is 0, the default value.
    /// </summary>
    public enum SEMObjectPerformanceType
    {
        /// <summary>
        /// Undefine is never returned by the mapping above.
        /// </summary>
        Undefine = 0,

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
        /// The Beidou values continue from 7 to 22, after the Phoenix ones.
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
        // The site and interest reports (BeidouDetailWork's report types 7 and 8) are the ones
        // the report file reader and the export read as the display site and interest reports.
        PerfBeidouSite = PerfBeidouDisplaySite,//十大网站
        PerfBeidouInterest = PerfBeidouDisplayInterest,//十大兴趣
        PerfBeidouTrade = 20,//十大行业
        PerfBeidouGroupMarket = 21,//通投类目
        PerfBeidouUseProfile = 22,
        // The detail reports the report worker and the report facade ask for besides the above.
        CampaignLocalDetail = 23,
        GroupLocalDetail = 24,
        AccountRegion = 25,
        AdRegion = 26,
        #endregion
        MatchType = 27,
        Consumption = 28
    }

    public static class SEMObjectPerformanceTypeUtils
    {
        /// <summary>
        /// Several object types share one report type: keyword, folder and monitor all give the
        /// keyword report, and the ad, image ad and word ad types all give the ad report.
        /// </summary>
        public static SEMObjectPerformanceType GetCorrespondingPerformanceType(SEMObjectDetailType semObjType)
        {
            switch (semObjType)
            {
                case SEMObjectDetailType.PhoenixAccount:
                    return SEMObjectPerformanceType.PerfPhoenixAccount;

                case SEMObjectDetailType.PhoenixCampaign:
                    return SEMObjectPerformanceType.PerfPhoenixCampaign;

                case SEMObjectDetailType.PhoenixAdGroup:
                    return SEMObjectPerformanceType.PerfPhoenixAdgroup;

                case SEMObjectDetailType.PhoenixAd:
                    return SEMObjectPerformanceType.PerfPhoenixAd;

                case SEMObjectDetailType.PhoenixKeyword:
                case SEMObjectDetailType.PhoenixFolder:
                case SEMObjectDetailType.PhoenixMonitor:
                    return SEMObjectPerformanceType.PerfPhoenixKeyword;

                case SEMObjectDetailType.BeidouAccount:
                    return SEMObjectPerformanceType.PerfBeidouAccount;

                case SEMObjectDetailType.BeidouAd:
                case SEMObjectDetailType.BeidouImageAd:
                case SEMObjectDetailType.BeidouWordAd:
                    return SEMObjectPerformanceType.PerfBeidouAd;

                case SEMObjectDetailType.BeidouAdGroup:
                    return SEMObjectPerformanceType.PerfBeidouAdGroup;

                case SEMObjectDetailType.BeidouCampaign:
                    return SEMObjectPerformanceType.PerfBeidouCampaign;

                case SEMObjectDetailType.BeidouSiteAdd:
                case SEMObjectDetailType.BeidouDisplaySite:
                    return SEMObjectPerformanceType.PerfBeidouDisplaySite;

                case SEMObjectDetailType.BeidouQTWord:
                    return SEMObjectPerformanceType.PerfBeidouKeyword;

                case SEMObjectDetailType.BeidouTrade:
                    return SEMObjectPerformanceType.PerfBeidouTrade;
                
                case SEMObjectDetailType.BeidouInterest:
                    return SEMObjectPerformanceType.PerfBeidouDisplayInterest;
                
                case SEMObjectDetailType.BeidouGroupMarket:
                    return SEMObjectPerformanceType.PerfBeidouGroupMarket;

                // Any object type not listed, including ones added later, throws
                // ArgumentException, so new types must be added here.
                default:
                    throw new ArgumentException("GetCorrespondingPerformanceType semObjType出错");
            }
        }
    }
}
