/*
 * Update accepts the name, budget, pause flag, ShowProb, device and mobile price ratio; create
 * accepts all of these except Name. Each call returns a new list.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// A campaign.
    /// </summary>
    [Serializable]
    public class PluginCampaign : PluginMaterialBase
    {
        public override List<string> GetUpdatePropertyNames()
        {
            return new List<string> { "Name", "Budget", "Pause", "ShowProb", "Device", "MobilePriceRatio" };
        }

        public override List<string> GetCreatePropertyNames()
        {
            return new List<string> { "Budget", "Pause", "ShowProb", "Device", "MobilePriceRatio" };
        }
    }
}
