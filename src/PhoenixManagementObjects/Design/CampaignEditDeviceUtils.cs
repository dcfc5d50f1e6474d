/*
 * Passes a device switch for the selected campaigns to DeviceManager.SwitchCampaignsDevice, adding
 * no checks or steps of its own.
 */
using System.Collections.Generic;
using GarveRel.SEMObjectManagement;

namespace GarveRel.PhoenixManagementObjects.Design
{
    internal class CampaignEditDeviceUtils
    {
        public static void SwitchDevice(IEnumerable<PhoenixCampaign> selectedCampaigns, DeviceStatus targetDevice)
        {
            DeviceManager.SwitchCampaignsDevice(selectedCampaigns, targetDevice);
        }
    }
}
