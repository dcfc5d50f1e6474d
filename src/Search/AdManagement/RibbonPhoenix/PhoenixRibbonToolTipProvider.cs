/*
 * Builds a lookup from ribbon button ids to tooltip entries and answers tooltip queries from it.
 * The constructor fills the map once through SetAllToolTipInfo, which calls AddToolTip for each
 * button; AddToolTip stores the enum value as an int key with an Action-type entry.
 * TryGetToolTipInfo only reads that map. Dispose empties it, so later lookups return false until
 * ResetAllToolTips clears and refills it from the current SR values.
 */
using System;
using System.Collections.Generic;
using GarveRel.Search.Presentation.Ribbon;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    class PhoenixRibbonToolTipProvider : IRibbonToolTipProvider, IDisposable
    {
        /// <summary>
        /// Keyed by the int value of a RibbonButtonId, and filled only through AddToolTip.
        /// </summary>
        Dictionary<int, RibbonToolTipInfo> _dictToolTips = new Dictionary<int, RibbonToolTipInfo>();

        /// <summary>
        /// Filling the map here means lookups work as soon as the provider is created.
        /// </summary>
        public PhoenixRibbonToolTipProvider()
        {
            SetAllToolTipInfo();
        }

        #region IRibbonToolTipProvider Members

        /// <summary>
        /// Callers must pass the button id cast to int, as AddToolTip does. An unknown key, or any
        /// key after Dispose, returns false and leaves info at its default value.
        /// </summary>
        public bool TryGetToolTipInfo(int iKey, out RibbonToolTipInfo info)
        {
            return _dictToolTips.TryGetValue(iKey, out info);
        }

        #endregion        

        #region IDisposable Members

        /// <summary>
        /// Only the map is released. The object can still be used, and ResetAllToolTips fills it
        /// again.
        /// </summary>
        public void Dispose()
        {
            _dictToolTips.Clear();
        }

        #endregion

        #region Private
        /// <summary>
        /// Every entry added by AddToolTip goes through this overload, so all stored tooltips have
        /// the Action type.
        /// </summary>
        static RibbonToolTipInfo CreateInfo(string title, string description)
        {
            return CreateInfo(title, description, RibbonToolTipType.Action);
        }

        static RibbonToolTipInfo CreateInfo(string title, string description, RibbonToolTipType ttType)
        {
            return new RibbonToolTipInfo
            {
                Title = title,
                Description = description,
                ToolTipType = ttType
            };
        }


        /// <summary>
        /// Each id may appear only once here. Dictionary.Add throws ArgumentException on a repeated
        /// key, so a duplicate line, or two RibbonButtonId members with the same int value, makes
        /// the constructor fail.
        /// </summary>
        void SetAllToolTipInfo()
        {
            AddToolTip(RibbonButtonId.RTT_Open, SR.Tt_t_Open, SR.Tt_d_Open); // 打开 
            AddToolTip(RibbonButtonId.RTT_Import, SR.Tt_t_Import, SR.Tt_d_Import); // 导入
            AddToolTip(RibbonButtonId.RTT_Export, SR.Tt_t_Export, SR.Tt_d_Export); // 导出 
            AddToolTip(RibbonButtonId.RTT_DownLoadAccount, SR.Tt_t_DownLoadAccount, SR.Tt_d_DownLoadAccount); // 下载账户 
            AddToolTip(RibbonButtonId.RTT_UpdateUpdates, SR.Tt_t_UpdateUpdates, SR.Tt_d_UpdateUpdates); // 更新
            AddToolTip(RibbonButtonId.RTT_ViewStatisicsReport, SR.Tt_t_ViewStatisicsReport, SR.Tt_d_ViewStatisicsReport); // 查看统计报告 
            AddToolTip(RibbonButtonId.RTT_ExportStatisticsReport, SR.Tt_t_ExportStatisticsReport, SR.Tt_d_ExportStatisticsReport); // 导出统计报告 
            AddToolTip(RibbonButtonId.RTT_AdvancedEdit, SR.Tt_t_AdvancedEdit, SR.Tt_d_AdvancedEdit); // 高级编辑 
            AddToolTip(RibbonButtonId.RTT_AdvancedSearch, SR.Tt_t_AdvancedSearch, SR.Tt_d_AdvancedSearch); // 高级搜索 
            AddToolTip(RibbonButtonId.RTT_OtherFilter, SR.Tt_t_OtherFilter, SR.Tt_d_OtherFilter); // 其他过滤器 
            AddToolTip(RibbonButtonId.RTT_DupliacateKeywords, SR.Tt_t_DuplicateKeywords, SR.Tt_d_DuplicateKeywords); // 重复关键词 
            AddToolTip(RibbonButtonId.RTT_KR, SR.Tt_t_KR, SR.Tt_d_KR);
            AddToolTip(RibbonButtonId.RTT_SearchTermReport, SR.Tt_t_SearchTermReport, SR.Tt_d_SearchTermReport); // 搜索词报告
            AddToolTip(RibbonButtonId.RTT_AccountOptimization, SR.Tt_t_AccountOptimization, SR.Tt_d_AccountOptimization);
            AddToolTip(RibbonButtonId.RTT_FastAddCampaign, SR.Tt_t_FastAddCampaigns, SR.Tt_d_FastAddCampaigns);
            AddToolTip(RibbonButtonId.RTT_Plugin, SR.Tt_t_Plugin, SR.Tt_d_Plugin);
            AddToolTip(RibbonButtonId.RTT_Lexicon, SR.Tt_t_Lexicon, SR.Tt_d_Lexicon);
            AddToolTip(RibbonButtonId.RTT_MonitorFolder, SR.Tt_t_MonitorFolder, SR.Tt_d_MonitorFolder);
            AddToolTip(RibbonButtonId.RTT_EstimateTool, SR.Tt_t_EstimateTool, SR.Tt_d_EstimateTool);
            AddToolTip(RibbonButtonId.RTT_DataAnalysis, SR.Tt_t_EffectAnalysis, SR.Tt_d_EffectAnalysis);
            AddToolTip(RibbonButtonId.RTT_Settings, SR.Tt_t_Settings, SR.Tt_d_Settings);
            AddToolTip(RibbonButtonId.RTT_Help, SR.Tt_t_Help, SR.Tt_d_Help);
            AddToolTip(RibbonButtonId.RTT_Feedbacks, SR.Tt_t_Feedbacks, SR.Tt_d_Feedbacks);
            AddToolTip(RibbonButtonId.RTT_CustomerExpansion, SR.Tt_t_customerExpansion, SR.Tt_d_customerExpansion);
            AddToolTip(RibbonButtonId.RTT_EffectRenew, SR.Tt_t_effectRenew, SR.Tt_d_effectRenew);
            AddToolTip(RibbonButtonId.RTT_QualityOptimization, SR.Tt_t_qualityOptimization, SR.Tt_d_qualityOptimization);
            AddToolTip(RibbonButtonId.RTT_CoreWords, SR.Tt_t_coreWords, SR.Tt_d_coreWords);
            AddToolTip(RibbonButtonId.RTT_AddWords, SR.Tt_t_AddWords, SR.Tt_d_AddWords);

            // These three entries take their title and description from the DA_ resource pairs
            // rather than the Tt_ pairs.
            AddToolTip(RibbonButtonId.RTT_ExposureAnalysis, SR.DA_Exposure_Effect_Analysis, SR.DA_ToolTips_Exposure);
            AddToolTip(RibbonButtonId.RTT_ConversionAnalysis, SR.DA_Conversion_Effect_Analysis, SR.DA_ToolTips_Conversion);
            AddToolTip(RibbonButtonId.RTT_GeneralAnalysis, SR.DA_General_Effect_Analysis, SR.DA_ToolTips_General);

        }

        /// <summary>
        /// The Clear must come first. Without it, the first AddToolTip call would hit a key that
        /// already exists and throw.
        /// </summary>
        public void ResetAllToolTips()
        {
            _dictToolTips.Clear();
            SetAllToolTipInfo();
        }

        /// <summary>
        /// Casting to int makes the key match the int parameter that TryGetToolTipInfo looks up.
        /// </summary>
        void AddToolTip(RibbonButtonId id, string title, string description)
        {
            _dictToolTips.Add((int)id, CreateInfo(title, description));
        }

        #endregion
    }
}
