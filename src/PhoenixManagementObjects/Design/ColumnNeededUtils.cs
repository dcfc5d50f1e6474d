/*
 * Decides whether the device-dependent column is needed by gathering the campaigns that matter for
 * the quick editor's current view and parent, then asking DeviceUtils about their devices.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    internal static class ColumnNeededUtils
    {
        public static bool IsDeviceAllColumnNeeded()
        {
            var currentViewMode = QuickEditorSourceObject.Instance.CurrentViewMode;
            var parent = QuickEditorSourceObject.Instance.CurrentParent;
            if (parent == null)
            {
                // With no current parent the column is never needed.
                return false;
            }
            List<SEMObjectBase> parentList = new List<SEMObjectBase>();
            // Tile view or a campaign parent covers all campaigns of the current account;
            // otherwise only the parent's own ancestor campaign counts.
            if (currentViewMode == SEMViewMode.Tile || parent.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                var account = SEMObjectManagementManager.Manager.CurrentAccount as SEMAccountBase;
                parentList.AddRange(SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixCampaign, null));
            }
            else
            {
                var campaign = parent.GetParentByParentType(SEMObjectType.Campaign);
                if (campaign != null)
                {
                    parentList.Add(campaign);
                }
            }
            if (parentList.Count > 0)
            {
                var deviceList = DeviceUtils.GetAllDevices(parentList.Cast<PhoenixCampaign>());
                return DeviceUtils.CheckPCUrlNeeded(deviceList);
            }
            // When no campaign was found the column is kept, so the answer defaults to true.
            return true;
        }
    }
}
