using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// One command that a plugin offers in the editor's plugin menu. It is a remote object, so
    /// Operate runs in the plugin's AppDomain.
    /// </summary>
    public class Operation : PluginRemoteObjectBase
    {
        private readonly Action operate;

        public Operation(string name, Action operate)
        {
            this.Name = name;
            this.operate = operate;
            this.CurrentState = PluginOperationState.Normal;
        }

        public string Name { get; private set; }

        public PluginOperationState CurrentState { get; set; }

        public virtual void Operate()
        {
            operate();
        }
    }
}
