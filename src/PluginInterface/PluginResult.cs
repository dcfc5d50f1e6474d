using System;
using System.Collections.Generic;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// The answer to a PluginMessage: the data asked for, whether the request succeeded, the
    /// exception that stopped it and the errors met on single objects.
    /// </summary>
    [Serializable]
    public class PluginResult
    {
        public PluginResult(object result, bool success)
            : this(result, success, null, null)
        {
        }

        public PluginResult(object result, bool success, Exception exception)
            : this(result, success, exception, null)
        {
        }

        public PluginResult(object result, bool success, List<PluginError> errors)
            : this(result, success, null, errors)
        {
        }

        public PluginResult(object result, bool success, Exception exception, List<PluginError> errors)
        {
            this.Result = result;
            this.Success = success;
            this.Exception = exception;
            this.Errors = errors;
        }

        public object Result { get; private set; }

        public bool Success { get; private set; }

        public Exception Exception { get; private set; }

        public List<PluginError> Errors { get; private set; }
    }
}
