using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Parameter of PluginOperationParamMsg: the operation of another plugin to run.
    /// </summary>
    [Serializable]
    public class PluginOperationParameter
    {
        public string PluginName { get; set; }

        public string OperationName { get; set; }
    }
}
