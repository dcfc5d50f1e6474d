/*
 * The update and create lists hold the same five properties: the keyword text, its price, the
 * pause flag and both link urls. Each call returns a new list, so callers may modify it.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// A keyword.
    /// </summary>
    [Serializable]
    public class PluginKeyword : PluginMaterialBase
    {
        public override List<string> GetUpdatePropertyNames()
        {
            return new List<string> { "Keyword", "Price", "Pause", "LinkUrl", "MobileLinkUrl" };
        }

        public override List<string> GetCreatePropertyNames()
        {
            return new List<string> { "Keyword", "Price", "Pause", "LinkUrl", "MobileLinkUrl" };
        }
    }
}
