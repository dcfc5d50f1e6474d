/*
 * Lists the same eight properties for update and for create, covering the title, both
 * descriptions, the desktop and mobile urls, and the pause flag. Each call builds a new list, so a
 * caller may change it without affecting later calls.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// An ad (creative).
    /// </summary>
    [Serializable]
    public class PluginAd : PluginMaterialBase
    {
        public override List<string> GetUpdatePropertyNames()
        {
            return new List<string> { "Title", "Description1", "Description2", "ShowUrl", "LinkUrl", "MobileShowUrl", "MobileLinkUrl", "Pause" };
        }

        public override List<string> GetCreatePropertyNames()
        {
            return new List<string> { "Title", "Description1", "Description2", "ShowUrl", "LinkUrl", "MobileShowUrl", "MobileLinkUrl", "Pause" };
        }
    }
}
