/*
 * Switches offline campaigns to a new device type and then revalidates everything beneath them.
 * Campaigns that are offline and not already on the target device get their Device property set in
 * memory without validation. The method then gathers their ad groups, every image creative, and
 * the word creatives of groups whose display type includes text. It validates the creatives first,
 * derives each group's state from its children, and finally validates the groups.
 */
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Beidou设备（计算机和移动设备）管理器
    /// </summary>
    public class BeidouDeviceManager
    {
        /// <summary>
        /// 切换Campaign的设备
        /// </summary>
        /// <param name="selectedCampaigns"></param>
        /// <param name="targetDevice"></param>
        public static void SwitchCampaignsDevice(IEnumerable<BeidouCampaign> selectedCampaigns,
            DeviceType targetDevice)
        {
            // 将未发布（离线）的设备类型发生改变的Campaign
            var cs = selectedCampaigns.Where(c => c.LocalStatus == SEMObjectStatus.Offline &&
                                                  c.Device != targetDevice).ToList();

            // With no campaign to change, nothing is updated or revalidated.
            if (cs.Count == 0) return;

            // 改掉设备类型，存内存
            // 1.Campaign
            SEMObjectManagementManager.Manager.UpdateObjectsWithOutValidation(cs.Cast<SEMObjectBase>(), "Device",
                                                               targetDevice);

            var bigGroup = new List<SEMObjectBase>();
            var smallGroup = new List<SEMObjectBase>();
            // Despite its name, this list holds the ad groups found under the changed campaigns.
            var campaigns = new List<SEMObjectBase>(); // 所有Campaign下的Group

            BeidouAdGroup aGroup = null;
            foreach (var c in cs)
            {
                #region 清除所有非法创意

                foreach (var child in c.Children)
                {
                    //2.Group，父Campaign的设备切换影响旗下创意的合法性
                    aGroup =
                        child as BeidouAdGroup;
                    if (aGroup != null)
                    {
                        campaigns.Add(aGroup);
                        bigGroup.AddRange(aGroup.ImageCreatives.Cast<SEMObjectBase>());
                        // DisplayType is a flag set; word creatives are revalidated only when the
                        // Text bit is present.
                        if ((aGroup.DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text)
                        {
                            smallGroup.AddRange(aGroup.WordCreatives);
                        }
                    }
                }

                #endregion
            }

            // Creatives are validated before SetParentStateByChildren so that group states are
            // derived from up-to-date child results.
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(bigGroup, null, false);
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(smallGroup, null, false);
            SEMObjectManagementManager.Manager.SetParentStateByChildren(campaigns);
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(campaigns, null, false);
        }
    }
}
