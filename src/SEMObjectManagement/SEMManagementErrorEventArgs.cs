using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// An error of an online (download or upload) run: the object being processed, the objects
    /// that failed (null when the error is not about single objects), and the error.
    /// </summary>
    public class SEMManagementErrorEventArgs : EventArgs
    {
        public SEMManagementErrorEventArgs(SEMObjectBase errorObject, IEnumerable<SEMObjectBase> errorObjects, string message, Exception error)
        {
            ErrorObject = errorObject;
            ErrorObjects = errorObjects;
            Message = message;
            Error = error;
        }

        public SEMManagementErrorEventArgs(SEMObjectBase errorObject, string message, Exception error)
            : this(errorObject, null, message, error)
        {
        }

        public SEMManagementErrorEventArgs(IEnumerable<SEMObjectBase> errorObjects, string message, Exception error)
            : this(null, errorObjects, message, error)
        {
        }

        public SEMObjectBase ErrorObject { get; private set; }

        public IEnumerable<SEMObjectBase> ErrorObjects { get; private set; }

        public string Message { get; private set; }

        public Exception Error { get; private set; }
    }
}
