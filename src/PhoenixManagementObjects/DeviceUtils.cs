/*
 * Static checks that decide, from a campaign's DeviceStatus, whether PC URL and PC quality apply
 * and whether the PC URL or mobile price ratio controls are read-only. Only DeviceStatus.All
 * passes the PC checks, and only OnlyM makes the ratio read-only. GetAllDevices maps campaigns to
 * their devices, and that result can feed CheckPCUrlNeeded.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.PhoenixManagementObjects
{
    public static class DeviceUtils
    {

        /// <summary>
        /// only PC has PC URL
        /// </summary>
        public static bool HasPCUrl(DeviceStatus device)
        {
            return device == DeviceStatus.All;
        }

        /// <summary>
        /// Returns true as soon as any entry is All, so {OnlyM, All} gives true; a null or empty
        /// sequence gives false.
        /// </summary>
        public static bool CheckPCUrlNeeded(IEnumerable<DeviceStatus> devices)
        {
            if (devices != null)
            {
                return devices.Any(d => d == DeviceStatus.All);
            }

            return false;
        }

        public static IEnumerable<DeviceStatus> GetAllDevices(IEnumerable<PhoenixCampaign> campaigns)
        {
            if (campaigns == null)
            {
                return null;
            }

            // Null input gives null rather than an empty sequence, and Select is lazy, so each
            // Device is read only when the result is enumerated.
            return campaigns.Select(c => c.Device);
        }

        public static bool CheckPCUrlEditControlReadOnly(DeviceStatus device)
        {
            return !CanEditPCUrl(new DeviceStatus[] { device });
        }

        /// <summary>
        /// only PC can edit PC URL
        /// </summary>
        private static bool CanEditPCUrl(IEnumerable<DeviceStatus> devices)
        {
            return devices.All(d => d == DeviceStatus.All);
        }

        public static bool IsMobilePriceRatioReadOnly(DeviceStatus device)
        {
            return device == DeviceStatus.OnlyM;
        }

        /// <summary>
        /// only PC campaign has PC creativity quality
        /// </summary>
        public static bool HasPCQuality(DeviceStatus device)
        {
            return device == DeviceStatus.All;
        }
    }
}
