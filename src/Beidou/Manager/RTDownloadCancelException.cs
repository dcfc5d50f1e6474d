/*
 * Defines a serializable exception that adds no fields or behavior, with three constructors
 * passing their arguments unchanged to Exception.
 */
using System;

namespace GarveRel.Beidou.Manager
{
    [Serializable]
    public class RTDownloadCancelException : Exception
    {
        public RTDownloadCancelException()
            : base()
        {
        }

        public RTDownloadCancelException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the passed exception as InnerException, so the underlying cause stays available to
        /// whoever catches this one.
        /// </summary>
        public RTDownloadCancelException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
