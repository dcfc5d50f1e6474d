using System;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Thrown when a report step or a download stops before it ends: cancelled by the user, or
    /// cancelled because of another error (kept as the inner exception).
    /// </summary>
    [Serializable]
    public class FailedException : ApplicationException
    {
        /// <summary>
        /// True when the user cancelled; false for a cancel caused by an error.
        /// </summary>
        public bool IsUserCanceled { get; private set; }

        public FailedException(string message)
            : this(message, false)
        {
        }

        public FailedException(string message, bool isUserCanceled)
            : base(message)
        {
            IsUserCanceled = isUserCanceled;
        }

        public FailedException(string message, Exception innerException)
            : base(message, innerException)
        {
            IsUserCanceled = false;
        }

        /// <summary>
        /// Only the fields of the base exception are serialized; IsUserCanceled is not.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
