/*
 * Builds the breadcrumb entries for the data analysis navigation bar from DataAnalysisManager's
 * current navigation object and view mode. GenerateNavigationLevelInfo clears one static list,
 * lets the private Set helpers append prefix and content pairs in display order, and returns that
 * same list. In Single mode a campaign or ad group adds its campaign name, and for an ad group its
 * own name after it. In Folder mode an account adds an all-folders entry, and a folder adds that
 * entry followed by its own name. A selected keywords entry is appended last whenever the manager
 * reports that selection.
 */
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.Collections.Generic;
using System.Linq;


namespace GarveRel.Search.AdManagement.DataAnalysis
{
    /// <summary>
    /// 数据分析Navigation工具类
    /// </summary>
    public class DataAnalysisNavigationUtils
    {
        /// <summary>
        /// Shared by every call: GenerateNavigationLevelInfo clears and refills it and returns this
        /// same instance, so a sequence returned earlier changes when the next call runs.
        /// </summary>
        private static List<NavigationLevelInfo> _navigationLevelInfo = new List<NavigationLevelInfo>();


        private static void ClearNavigationLevelInfo()
        {
            _navigationLevelInfo.Clear();
        }


        /// <summary>
        /// 插入一条导航层级信息
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="content"></param>
        private static void AddNavigationLevelInfo(string prefix, string content)
        {
            _navigationLevelInfo.Add(new NavigationLevelInfo(prefix, content));
        }


        /// <summary>
        /// 将Campaign级别的导航层级信息放入容器中
        /// </summary>
        /// <param name="campaign"></param>
        private static void SetCampaignLevelInfo(SEMObjectBase campaign)
        {
            AddNavigationLevelInfo(SR.NavigateLinkCampaignText, campaign.Name);
        }


        /// <summary>
        /// 将AdGroup级别的导航层级信息放入容器中
        /// </summary>
        /// <param name="adGroup"></param>
        private static void SetAdGroupLevelInfo(SEMObjectBase adGroup)
        {
            // The parent is added first so the breadcrumb reads campaign, then ad group.
            SetCampaignLevelInfo(adGroup.Parent);
            AddNavigationLevelInfo(SR.NavigateLinkAdgroupText, adGroup.Name);
        }


        /// <summary>
        /// 将Account文件夹的层级信息放入容器中
        /// </summary>
        private static void SetAllFolderLevelInfo()
        {
            AddNavigationLevelInfo(string.Empty, SR.NavigateLinkAccountAllFolderText);
        }


        /// <summary>
        /// 将Folder级别的导航层级信息放入容器中
        /// </summary>
        /// <param name="folder"></param>
        private static void SetFolderLevelInfo(SEMObjectBase folder)
        {
            // The folder entry uses ">" as its prefix while the all-folders root has an empty one,
            // so the root shows without a leading separator.
            SetAllFolderLevelInfo();
            AddNavigationLevelInfo(">", folder.Name);
        }


        /// <summary>
        /// 将关键词层级信息放入容器中
        /// </summary>
        private static void SetSelectedKeywordsLevelInfo()
        {
            AddNavigationLevelInfo(">", SR.DA_Selected_Keywords);
        }


        /// <summary>
        /// 生成导航栏层级信息
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<NavigationLevelInfo> GenerateNavigationLevelInfo()
        {
            ClearNavigationLevelInfo();
            DataAnalysisManager manager = DataAnalysisManager.Manager;
            // Must be non-null when the mode is Single or Folder, because ObjectDetailType is read
            // from it in both branches; other modes never touch it.
            SEMObjectBase node = manager.NavigationObejct;
            if (manager.NavigationViewMode == SEMViewMode.Single)
            {
                // Example: an ad group G1 under campaign C1 yields (campaign text, C1), (ad group
                // text, G1); detail types not listed, including folders, add nothing in this mode.
                switch (node.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        // 为账户级别，不添加路径信息
                        break;
                    case SEMObjectDetailType.PhoenixCampaign:
                        SetCampaignLevelInfo(node);
                        break;
                    case SEMObjectDetailType.PhoenixAdGroup:
                        SetAdGroupLevelInfo(node);
                        break;
                    default:
                        break;
                }
            }
            else if (manager.NavigationViewMode == SEMViewMode.Folder)
            {
                switch (node.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        // 为账户级别，添加All Folder
                        SetAllFolderLevelInfo();
                        break;
                    case SEMObjectDetailType.PhoenixFolder:
                        SetFolderLevelInfo(node);
                        break;
                    default:
                        break;
                }
            }
            if (manager.IsNavigationSelectedKeywords)
            {
                SetSelectedKeywordsLevelInfo();
            }
            return _navigationLevelInfo;
        }
    }
}
