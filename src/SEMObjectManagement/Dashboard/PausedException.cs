/*
 * A serializable exception that records whether a pause came from the user canceling; the
 * overloads without the flag chain to the flagged ones with false.
 */
using System;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    [Serializable]
    public sealed class PausedException : Exception
    {
        /// <summary>
        /// Set only by the constructors, and false unless a caller passes true.
        /// </summary>
        public bool IsUserCanceled { get; private set; }

        public PausedException(string message, Exception innerException, bool isUserCanceled) : base(message, innerException)
        {
            IsUserCanceled = isUserCanceled;
        }

        public PausedException(string message, Exception innerException) : this(message, innerException, false)
        {
        }

        public PausedException(string message, bool isUserCanceled) : base(message)
        {
            IsUserCanceled = isUserCanceled;
        }

        public PausedException(string message) : this(message, false)
        {
        }

        /// <summary>
        /// Delegates wholly to the base class, so only the standard exception fields get written.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
