using System;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 获取报告时的SEM对象具体类型
    /// </summary>
    public enum SEMObjectPerformanceType
    {
        /// <summary>
        /// Undefine is never returned by the mapping above.
        /// </summary>
        Undefine,
        PerfPhoenixAccount,
        PerfPhoenixCampaign,
        PerfPhoenixAdgroup,
        PerfPhoenixKeyword,
        PerfPhoenixAd,
        PerfBeidouAccount,
        PerfBeidouAdGroup,
        PerfBeidouCampaign,
        PerfBeidouDisplaySite,
        PerfBeidouDisplayInterest,
        PerfBeidouGroupMarket,
        PerfBeidouAd,
        PerfBeidouKeyword,
        PerfBeidouUseProfile,
        PerfBeidouTrade,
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
