using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The program's own clipboard of objects: what was copied or cut (CopiedObjects), of which
    /// type, and how a paste is to treat it. Setting CopiedObjects raises ClipboardChanged.
    /// </summary>
    public class ClipboardObject
    {
        private static readonly ClipboardObject singletonInstance = new ClipboardObject();

        private SelectedObject copiedObjects;

        /// <summary>
        /// Raised when other objects were put on the clipboard (or it was emptied).
        /// </summary>
        public event EventHandler ClipboardChanged;

        private ClipboardObject()
        {
        }

        public static ClipboardObject SingletonInstance
        {
            get { return singletonInstance; }
        }

        /// <summary>
        /// The copied objects (null: the clipboard is empty).
        /// </summary>
        public SelectedObject CopiedObjects
        {
            get { return copiedObjects; }
            set
            {
                copiedObjects = value;
                EventHandler handler = ClipboardChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Ids of the copied objects.
        /// </summary>
        public IEnumerable<long> Ids { get; set; }

        /// <summary>
        /// Whether the copy was taken at campaign level.
        /// </summary>
        public bool CampaignLevel { get; set; }

        /// <summary>
        /// Copy or cut.
        /// </summary>
        public ClipboardType ClipboardType { get; set; }

        public SEMObjectDetailType ObjectDetailType { get; set; }

        public SEMObjectType ObjectType { get; set; }

        /// <summary>
        /// Whether a paste creates new objects instead of moving the copied ones.
        /// </summary>
        public bool DeepCopy { get; set; }

        /// <summary>
        /// The first copied object when it is an ad group, else null.
        /// </summary>
        public SEMObjectBase AdGroup
        {
            get
            {
                if (copiedObjects == null || copiedObjects.SEMObjects == null || copiedObjects.SEMObjects.Count == 0)
                {
                    return null;
                }
                SEMObjectBase first = copiedObjects.SEMObjects[0];
                return first != null && first.ObjectType == SEMObjectType.AdGroup ? first : null;
            }
        }

        /// <summary>
        /// Whether the clipboard holds ad groups of the given platform.
        /// </summary>
        public bool IsAdGroupInClipboard(SearchEngineType searchEngine)
        {
            SEMObjectBase adGroup = AdGroup;
            return adGroup != null && adGroup.SearchEngineID == searchEngine;
        }

        /// <summary>
        /// Drops every ClipboardChanged handler (when the account closes).
        /// </summary>
        public void ClearClipboardChanged()
        {
            ClipboardChanged = null;
        }
    }
}
