/*
 * Ribbon button identifiers numbered from 1 in declaration order, so RTT_KR is 7 and
 * RTT_Feedbacks, the last member, is 13.
 */
namespace GarveRel.Search.AdManagement.Beidou.BeidouRibbon
{
    internal enum BeidouRibbonButtonId
    {
        RTT_Open = 1,
        RTT_Import,
        RTT_Export,
        RTT_DownLoadAccount,
        RTT_UpdateUpdates,

        RTT_AdvancedSearch,

        RTT_KR,

        RTT_CopyTool,
        RTT_Admaker, 
        RTT_ExcludeSetting,

        RTT_Settings,
        RTT_Help,
        RTT_Feedbacks,
    }
}
