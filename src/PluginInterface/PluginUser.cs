/*
 * Returns empty lists for both update and create, so no user property can be changed or set on
 * creation. Each call builds a new list.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// The signed-in user; read only.
    /// </summary>
    [Serializable]
    public class PluginUser : PluginMaterialBase
    {
        public override List<string> GetUpdatePropertyNames()
        {
            return new List<string>();
        }

        public override List<string> GetCreatePropertyNames()
        {
            return new List<string>();
        }
    }
}
