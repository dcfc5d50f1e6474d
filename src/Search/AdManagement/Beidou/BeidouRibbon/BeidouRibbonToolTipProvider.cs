/*
 * Holds the tooltip title and description for each Beidou ribbon button, keyed by the button id
 * cast to int. The constructor fills the table from the SR resource strings, and the ribbon then
 * looks entries up through TryGetToolTipInfo. ResetAllToolTips clears the table and fills it
 * again, while Dispose only empties it. Every entry is built with the Money tooltip type.
 */
using System;
using System.Collections.Generic;
using GarveRel.Search.Presentation.Ribbon;

namespace GarveRel.Search.AdManagement.Beidou.BeidouRibbon
{
    internal class BeidouRibbonToolTipProvider : IRibbonToolTipProvider, IDisposable
    {
        #region data
        /// <summary>
        /// Keyed by (int)BeidouRibbonButtonId; each id may appear only once, because entries are
        /// inserted with Dictionary.Add.
        /// </summary>
        private Dictionary<int, RibbonToolTipInfo> _dictToolTips = new Dictionary<int, RibbonToolTipInfo>();
        #endregion

        #region interface
        /// <summary>
        /// constructer class
        /// </summary>
        public BeidouRibbonToolTipProvider()
        {
            // Fills the table during construction so lookups work straight away, with no separate
            // setup call.
            SetAllToolTipInfo();
        }

        /// <summary>
        /// 根据按钮的ID唯一匹配Ribbon ToolTip的绑定信息
        /// </summary>
        /// <param name="iKey"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool TryGetToolTipInfo(int iKey, out RibbonToolTipInfo info)
        {
            // Returns false and sets info to its default value for an id with no entry, which
            // includes every id once Dispose has emptied the table.
            return _dictToolTips.TryGetValue(iKey, out info);
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only clears the entries; the object stays usable, and ResetAllToolTips can fill it
            // again.
            _dictToolTips.Clear();
        }

        #endregion

        #region private function
        /// <summary>
        /// 生成默认的money图片的ToolTip项
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        private static RibbonToolTipInfo CreateInfo(string title, string description)
        {
            // AddToolTip uses this two-argument overload, so every registered tooltip gets
            // RibbonToolTipType.Money.
            return CreateInfo(title, description, RibbonToolTipType.Money);
        }

        /// <summary>
        /// Create 文字类型的ToolTip的Info
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        private static RibbonToolTipInfo CreateInfo(string title, string description, RibbonToolTipType ttType)
        {
            return new RibbonToolTipInfo()
            {
                Title = title,
                Description = description,
                ToolTipType = ttType
            };
        }

        /// <summary>
        /// set all the ribbon tooltips information.
        /// </summary>
        private void SetAllToolTipInfo()
        {
            #region 设置按钮的tooltip
            /*********************** 文件 ****************************/
            AddToolTip(BeidouRibbonButtonId.RTT_Open, SR.Beidou_tt_t_Open, SR.Beidou_tt_d_Open);
            AddToolTip(BeidouRibbonButtonId.RTT_Import, SR.Beidou_tt_t_Import, SR.Beidou_tt_d_Import);
            AddToolTip(BeidouRibbonButtonId.RTT_Export, SR.Beidou_tt_t_Export, SR.Beidou_tt_d_Export);
            AddToolTip(BeidouRibbonButtonId.RTT_DownLoadAccount, SR.Beidou_tt_t_DownLoadAccount, SR.Beidou_tt_d_DownLoadAccount);
            AddToolTip(BeidouRibbonButtonId.RTT_UpdateUpdates, SR.Beidou_tt_t_UpdateUpdates, SR.Beidou_tt_d_UpdateUpdates);

            /*********************** 工具 ****************************/
            AddToolTip(BeidouRibbonButtonId.RTT_AdvancedSearch, SR.Beidou_tt_t_AdvancedSearch, SR.Beidou_tt_d_AdvancedSearch);
            AddToolTip(BeidouRibbonButtonId.RTT_KR, SR.Beidou_tt_t_KeywordTool, SR.Beidou_tt_d_KeywordTool);
            AddToolTip(BeidouRibbonButtonId.RTT_Admaker, SR.Beidou_tt_t_AdMaker, SR.Beidou_tt_d_AdMaker);
            AddToolTip(BeidouRibbonButtonId.RTT_CopyTool, SR.Beidou_tt_t_CopyTool, SR.Beidou_tt_d_CopyTool);
            AddToolTip(BeidouRibbonButtonId.RTT_ExcludeSetting, SR.Beidou_tt_t_ExcludeSetting, SR.Beidou_tt_d_ExcludeSetting);

            /*********************** 其他 ****************************/
            AddToolTip(BeidouRibbonButtonId.RTT_Settings, SR.Beidou_tt_t_Settings, SR.Beidou_tt_d_Settings);
            AddToolTip(BeidouRibbonButtonId.RTT_Help, SR.Beidou_tt_t_Help, SR.Beidou_tt_d_Help);
            // The feedback button takes its title and description from general resource strings
            // rather than the Beidou_tt_ strings the other buttons use.
            AddToolTip(BeidouRibbonButtonId.RTT_Feedbacks, SR.Rbs_Feedbacks_Suggestions, SR.Tt_d_Feedbacks);
            #endregion
        }

        /// <summary>
        /// reset all infomation.
        /// </summary>
        public void ResetAllToolTips()
        {
            // Clearing first is required: SetAllToolTipInfo calls Dictionary.Add, which throws
            // ArgumentException for a key that is already present, so refilling a table that still
            // holds entries would fail on the first button.
            this._dictToolTips.Clear();
            SetAllToolTipInfo();
        }

        /// <summary>
        /// 将各个Ribbon按钮ToolTip的绑定信息放到集合_dictToolTips字典中
        /// </summary>
        /// <param name="id"></param>
        /// <param name="title"></param>
        /// <param name="description"></param>
        private void AddToolTip(BeidouRibbonButtonId id, string title, string description)
        {
            // Adding an id that is already registered throws ArgumentException, so each
            // BeidouRibbonButtonId must be listed only once in SetAllToolTipInfo.
            _dictToolTips.Add((int)id, CreateInfo(title, description));
        }
        #endregion
    }
}
