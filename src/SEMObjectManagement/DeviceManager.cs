/*
 * Switches the device setting of the selected campaigns, such as from all devices to mobile only.
 * It first keeps only the campaigns whose local status is Normal and whose device differs from the
 * target. When a campaign moves from all devices to mobile only, it fills empty mobile URLs from
 * the matching ordinary URLs: keyword MobileLinkUrl from LinkUrl, ad MobileLinkUrl from LinkUrl,
 * and ad MobileShowUrl from ShowUrl. After those URL writes, it sets Device on the campaigns and
 * validates them in memory. A progress form stays open for the whole run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 设备迁移
    /// </summary>
    public class DeviceManager
    {
        #region 改变设备

        /// <summary>
        /// 改变选中推广计划的Device，进行推广计划发布迁移
        /// </summary>
        /// <param name="selectedCampaigns">选中的推广计划</param>
        /// <param name="targetDevice">目标设备状态</param>
        public static void SwitchCampaignsDevice(IEnumerable<PhoenixCampaign> selectedCampaigns, DeviceStatus targetDevice)
        {
            // 获取状态为非发布，且设备需要修改的推广计划
            List<PhoenixCampaign> needUpdateCampaigns = selectedCampaigns
                .Where(c => c.LocalStatus == SEMObjectStatus.Normal && c.Device != targetDevice)
                .ToList<PhoenixCampaign>();
            // With nothing to change, it returns before any query or progress form, so no empty
            // form flashes up.
            if (needUpdateCampaigns.Count == 0)
            {
                return;
            }
            List<SEMObjectBase> updateMUrlKeywords;
            List<string> keywordsMUrlValues;
            List<SEMObjectBase> updateMLinkUrlAds;
            List<string> adsMLinkUrlValues;
            List<SEMObjectBase> updateMShowUrlAds;
            List<string> adsMShowUrlValues;

            // Each value list lines up by index with its object list, so the nth value is written
            // to the nth object.
            QueryNeedUpdateObjs(needUpdateCampaigns, targetDevice,out updateMUrlKeywords, out keywordsMUrlValues, out updateMLinkUrlAds, 
                out adsMLinkUrlValues, out updateMShowUrlAds, out adsMShowUrlValues);
            // 更新进度条最大进度：包 = 1 + 关键词类型  + 创意类型数 * 2 + 推广计划数量
            // 预估数据库更新N条数据的时间与更新包的时间相同
            int maxProcess = 1 
                + updateMUrlKeywords.Count 
                + updateMLinkUrlAds.Count 
                + updateMShowUrlAds.Count 
                + needUpdateCampaigns.Count;
            // 包处理时间
            int packetPreTime = (int)(maxProcess * 0.3);
            // 总进度条最大值
            int totalMaxProcess = maxProcess + packetPreTime;

            // 获取当前账户信息
            SEMAccountBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;

            //
            // 监视发布进度的进度条
            //
            using (LoadingTool<ProgressForm> loadingTool = new LoadingTool<ProgressForm>(() =>
            {
                ProgressForm form = new ProgressForm(SR.Device_Switching);
                // The cancel button is hidden, and none of the steps below checks for
                // cancellation.
                form.SetCancelButtonVisible(false);
                return form;
            }))
            {
                // 设置最大值
                int currentPackCount = 1;
                // The maximum counts each object to update, plus one, plus 30% for packet time.
                // For example, 4 keywords, 3 link-URL ads, 2 show-URL ads and 2 campaigns give
                // 1+4+3+2+2 = 12, then (int)(12*0.3) = 3, so the maximum is 15.
                loadingTool.LoadingForm.SetMaxProgress(totalMaxProcess);
                loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);

                // Each URL block runs only when it has objects, so accounts with no gaps skip
                // straight to the device change.
                if (updateMUrlKeywords.Count > 0)
                {
                    //关键词M类型URL
                    int keywordMUrlCount = updateMUrlKeywords.Count;
                    // Progress moves by half the count before the batch update and by the rest
                    // after it. With 5 keywords it moves 2 then 3, so an odd count still adds up
                    // to exactly 5.
                    currentPackCount += keywordMUrlCount / 2;
                    loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);
                    // The keywords' MobileLinkUrl is set from the values collected alongside them,
                    // which are their own LinkUrl values.
                    SEMObjectManagementManager.Manager.UpdateObjects(updateMUrlKeywords,
                        PhoenixKeywordProperty.MobileLinkUrl.ToString(), keywordsMUrlValues);
                    currentPackCount += (keywordMUrlCount - keywordMUrlCount / 2);
                    loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);
                }

                if (updateMLinkUrlAds.Count > 0)
                {
                    //创意M类型到访URL
                    int adMLinkUrlCount = updateMLinkUrlAds.Count;
                    currentPackCount += adMLinkUrlCount / 2;
                    loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);
                    // The ads' MobileLinkUrl is filled with the ads' own LinkUrl values, using the
                    // same half-before, half-after progress steps as the keywords.
                    SEMObjectManagementManager.Manager.UpdateObjects(updateMLinkUrlAds,
                        PhoenixAdProperty.MobileLinkUrl.ToString(), adsMLinkUrlValues);
                    currentPackCount += (adMLinkUrlCount - adMLinkUrlCount / 2);
                    loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);
                }

                if (updateMShowUrlAds.Count > 0)
                {
                    //创意M类型显示URL
                    int adMShowUrlCount = updateMShowUrlAds.Count;
                    currentPackCount += adMShowUrlCount / 2;
                    loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);
                    // The ads' MobileShowUrl is filled with their ShowUrl values. An ad can appear
                    // both here and in the link-URL batch.
                    SEMObjectManagementManager.Manager.UpdateObjects(updateMShowUrlAds,
                        PhoenixAdProperty.MobileShowUrl.ToString(), adsMShowUrlValues);
                    currentPackCount += (adMShowUrlCount - adMShowUrlCount / 2);
                    loadingTool.LoadingForm.RefreshProgress(null, currentPackCount);
                }

                // 修改设备属性
                SEMObjectManagementManager.Manager.UpdateObjects
                    (needUpdateCampaigns.Cast<SEMObjectBase>(), PhoenixCampaignProperty.Device.ToString(), targetDevice);
                currentPackCount += needUpdateCampaigns.Count;

                // 将要更新的对象进行验证
                SEMObjectManagementManager.Manager.ValidateInMemoryObjects(needUpdateCampaigns.Cast<SEMObjectBase>().ToList(), null, true);
                // 进度设置为最大暂时解决进度条到达最大值后不消失的问题
                loadingTool.LoadingForm.RefreshProgress(null, totalMaxProcess);
            }
        }

        /// <summary>
        /// 判断当前推广计划的设备以及用户要切换后的设备，是否全部设备，切换成M设备
        /// </summary>
        /// <param name="fromDevice"></param>
        /// <param name="toDevice"></param>
        /// <returns></returns>
        public static bool IsDeviceAllToM(DeviceStatus fromDevice, DeviceStatus toDevice)
        {
            // Only the move from All to OnlyM counts. For example, OnlyM to All, or All to All,
            // gives false, and then no URLs are copied.
            return fromDevice == DeviceStatus.All && toDevice == DeviceStatus.OnlyM;
        }

        /// <summary>
        /// 查询获取M类型关键词及创意
        /// </summary>
        /// <param name="campaigns"></param>
        /// <param name="targetDevice"></param>
        /// <param name="updateMUrlKeywords"></param>
        /// <param name="keywordsMUrlValues"></param>
        /// <param name="updateMLinkUrlAds"></param>
        /// <param name="adsMLinkUrlValues"></param>
        /// <param name="updateMShowUrlAds"></param>
        /// <param name="adsMShowUrlValues"></param>
        private static void QueryNeedUpdateObjs(List<PhoenixCampaign> campaigns, DeviceStatus targetDevice,
            out List<SEMObjectBase> updateMUrlKeywords, out List<string> keywordsMUrlValues,
            out List<SEMObjectBase> updateMLinkUrlAds, out List<string> adsMLinkUrlValues, 
            out List<SEMObjectBase> updateMShowUrlAds, out List<string> adsMShowUrlValues)
        {
            // All six lists are always created, so the caller gets empty lists rather than null
            // when nothing needs filling.
            updateMUrlKeywords = new List<SEMObjectBase>();
            keywordsMUrlValues = new List<string>();

            updateMLinkUrlAds = new List<SEMObjectBase>();
            adsMLinkUrlValues = new List<string>();

            updateMShowUrlAds = new List<SEMObjectBase>();
            adsMShowUrlValues = new List<string>();
            //查询每个推广计划下的关键词和创意
            foreach (var campaign in campaigns)
            {

                // The walk goes from campaign to its ad groups, then to each group's Keywords and
                // to the ads held as the group's children.
                foreach (PhoenixAdGroup adGroup in campaign.Children)
                {

                    //关键词M类型URL
                    foreach (PhoenixOrderItem orderItem in adGroup.Keywords)
                    {
                        // 目的设备是M且当前推广计划设备是全部设备
                        if (IsDeviceAllToM(campaign.Device, targetDevice) && string.IsNullOrEmpty(orderItem.MobileLinkUrl)
                            && !string.IsNullOrEmpty(orderItem.LinkUrl))
                        {
                            updateMUrlKeywords.Add(orderItem);
                            keywordsMUrlValues.Add(orderItem.LinkUrl);
                        }
                    }

                    //创意
                    foreach (PhoenixAd ad in adGroup.Children)
                    {
                        // This test depends only on the campaign and the target, so for a campaign
                        // that is not going All to OnlyM, none of its ads are collected.
                        if (IsDeviceAllToM(campaign.Device, targetDevice))
                        {
                            if (string.IsNullOrEmpty(ad.MobileLinkUrl) && !string.IsNullOrEmpty(ad.LinkUrl))
                            {  //M类型创意的到访url
                                updateMLinkUrlAds.Add(ad);
                                adsMLinkUrlValues.Add(ad.LinkUrl);
                            }
                            // This check is separate from the link-URL check, so one ad can need
                            // its link URL, its show URL, both, or neither.
                            if (string.IsNullOrEmpty(ad.MobileShowUrl) && !string.IsNullOrEmpty(ad.ShowUrl))
                            {   //创意M类型显示
                                updateMShowUrlAds.Add(ad);
                                adsMShowUrlValues.Add(ad.ShowUrl);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
