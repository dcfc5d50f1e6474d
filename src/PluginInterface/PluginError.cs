using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// One error of a request: the object it concerns, its kind and what it names (a property
    /// name, an id or an object name).
    /// </summary>
    [Serializable]
    public class PluginError
    {
        public PluginError(long objectId, PluginErrorType errorType)
            : this(objectId, errorType, null)
        {
        }

        public PluginError(long objectId, PluginErrorType errorType, string info)
        {
            this.ObjectId = objectId;
            this.ErrorType = errorType;
            this.Info = info;
        }

        public long ObjectId { get; private set; }

        public PluginErrorType ErrorType { get; private set; }

        public string Info { get; private set; }
    }
}
