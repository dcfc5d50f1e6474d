/*
 * Declares no property names for update or create, so the account exposes nothing to change or to
 * set on creation. Each call returns a new empty list.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// The current account; read only.
    /// </summary>
    [Serializable]
    public class PluginAccount : PluginMaterialBase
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
