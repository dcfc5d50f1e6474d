/*
 * Allows Name, Pause and MaxPrice on update but leaves Name out of the create list. Each call
 * returns a new list that the caller may modify.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// An ad group.
    /// </summary>
    [Serializable]
    public class PluginAdGroup : PluginMaterialBase
    {
        public override List<string> GetUpdatePropertyNames()
        {
            return new List<string> { "Name", "Pause", "MaxPrice" };
        }

        public override List<string> GetCreatePropertyNames()
        {
            return new List<string> { "Pause", "MaxPrice" };
        }
    }
}
