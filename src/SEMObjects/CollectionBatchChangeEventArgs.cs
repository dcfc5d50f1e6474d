using System;
using System.Collections;
using System.ComponentModel;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Describes one change that adds or removes several elements of a collection at once.
    /// </summary>
    public class CollectionBatchChangeEventArgs : EventArgs
    {
        public CollectionBatchChangeEventArgs(CollectionChangeAction action, IEnumerable elements)
        {
            this.Action = action;
            this.Elements = elements;
        }

        /// <summary>
        /// Add for added elements; Remove or Refresh for removed ones.
        /// </summary>
        public CollectionChangeAction Action { get; private set; }

        /// <summary>
        /// The elements concerned, kept as given (not copied).
        /// </summary>
        public IEnumerable Elements { get; private set; }
    }
}
