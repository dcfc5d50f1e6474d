/*
 * Converts between the campaign device setting and its display text, for one value, for a
 * multi-selection and back from text, and picks what a PC URL cell shows for a device.
 */
using System.Linq;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public static class CampaignDeviceUtils
    {
        public static string GetDeviceText(DeviceStatus device)
        {
            switch (device)
            {
                case DeviceStatus.All:
                    return SR.Campaign_Device_All;
                case DeviceStatus.OnlyM:
                    return SR.Campaign_Device_OnlyM;
            }
            // Any device value other than All and OnlyM gets an empty string.
            return string.Empty;
        }

        public static string GetMultiDeviceText(SelectedObject selectedObject)
        {
            if (selectedObject != null
                && selectedObject.SEMObjects != null
                && selectedObject.SEMObjects.Count > 0)
            {
                PhoenixCampaign cam = selectedObject.SEMObjects.First() as PhoenixCampaign;
                // An empty string here, when the first selected object is not a campaign, differs
                // from null below, which means no selection or mixed devices.
                if (cam == null) return string.Empty;
                DeviceStatus device = cam.Device;
                if (selectedObject.SEMObjects.Any(obj => ((obj as PhoenixCampaign).Device != device)))
                {
                    return null;
                }
                return GetDeviceText(device);
            }
            return null;
        }
        
        public static string[] GetAllDevicesText()
        {
            return new string[] { SR.Campaign_Device_All, SR.Campaign_Device_OnlyM };
        }

        public static DeviceStatus GetDeviceFromText(string text)
        {
            if (text == SR.Campaign_Device_OnlyM)
            {
                return DeviceStatus.OnlyM;
            }
            // Any other text, including null, falls back to All.
            return DeviceStatus.All;
        }

        public static string GetPCUrl(DeviceStatus device, string rawText)
        {
            if (DeviceUtils.HasPCUrl(device)) return rawText;
            // Devices for which DeviceUtils.HasPCUrl is false show a dash instead of the URL.
            return "-";
        }
    }
}
