/*
 * Ribbon button identifiers numbered from 1 in declaration order, ending with RTT_SearchTermReport
 * at 31; the blank lines only group members and do not change the numbering.
 */
namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    internal enum RibbonButtonId
    {
        RTT_Open=1,
        RTT_Import,
        RTT_Export,
        RTT_DownLoadAccount,
        RTT_UpdateUpdates,

        RTT_ViewStatisicsReport,
        RTT_ExportStatisticsReport,

        RTT_AdvancedEdit,
        RTT_AdvancedSearch,
        RTT_OtherFilter,

        RTT_DupliacateKeywords,
        /// <summary>
        /// The member names overlap with BeidouRibbonButtonId but the values do not: RTT_KR is 12
        /// here and 7 there.
        /// </summary>
        RTT_KR,


        RTT_AccountOptimization, 
        RTT_FastAddCampaign,
        RTT_Plugin,
        RTT_Lexicon,
        RTT_MonitorFolder,

        RTT_EstimateTool,
        RTT_DataAnalysis,

        /// <summary>
        /// RTT_Settings is 20, so adding a member above it shifts this value and every value after
        /// it.
        /// </summary>
        RTT_Settings,
        RTT_Help,
        RTT_Feedbacks,
        RTT_CustomerExpansion,
        RTT_EffectRenew,
        RTT_QualityOptimization,
        RTT_CoreWords,
        RTT_AddWords,
        RTT_ExposureAnalysis,
        RTT_ConversionAnalysis,
        RTT_GeneralAnalysis,
        RTT_SearchTermReport,
    }
}
