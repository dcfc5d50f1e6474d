using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Progress of a download or upload: the object just handled (or the batch of objects just
    /// handled), a message, and for a finished ad group the numbers of keywords, ads and monitors
    /// handled with it.
    /// </summary>
    public class SEMManagementProgressEventArgs : EventArgs
    {
        public SEMManagementProgressEventArgs()
            : this(null, String.Empty)
        {
        }

        /// <summary>
        /// One object just handled, without a message.
        /// </summary>
        public SEMManagementProgressEventArgs(SEMObjectBase semObject)
            : this(semObject, String.Empty)
        {
        }

        /// <summary>
        /// One object; SEMObjects then holds just that object (or nothing for null).
        /// </summary>
        public SEMManagementProgressEventArgs(SEMObjectBase semObject, string message)
        {
            this.CurrentObject = semObject;
            this.Message = message;
            this.SEMObjects = semObject == null ? new SEMObjectBase[0] : new SEMObjectBase[] { semObject };
        }

        /// <summary>
        /// A batch of objects; there is no single current object, so CurrentObject is null. A null
        /// batch counts as empty.
        /// </summary>
        public SEMManagementProgressEventArgs(IEnumerable<SEMObjectBase> semObjects)
        {
            this.CurrentObject = null;
            this.Message = String.Empty;
            this.SEMObjects = semObjects ?? Enumerable.Empty<SEMObjectBase>();
        }

        public SEMObjectBase CurrentObject { get; private set; }

        public string Message { get; private set; }

        public IEnumerable<SEMObjectBase> SEMObjects { get; private set; }

        /// <summary>
        /// Keywords handled together with CurrentObject (an ad group); set by the sender.
        /// </summary>
        public int CompletedKeywords { get; set; }

        /// <summary>
        /// Ads handled together with CurrentObject (an ad group); set by the sender.
        /// </summary>
        public int CompletedAds { get; set; }

        /// <summary>
        /// Monitors handled together with CurrentObject; set by the sender.
        /// </summary>
        public int CompletedMonitors { get; set; }
    }
}
