using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The objects an editor works on: the selected objects, the one among them that is active,
    /// and how they were selected.
    /// </summary>
    public class SelectedObject
    {
        private List<SEMObjectBase> semObjects;
        private SEMObjectBase activeObject;
        private int activeIndex;

        public SelectedObject()
        {
            this.semObjects = new List<SEMObjectBase>();
            this.SelectMode = SourceMode.None;
        }

        /// <summary>
        /// Selection under a parent object; the first object is the active one.
        /// </summary>
        public SelectedObject(SEMObjectBase parent, List<SEMObjectBase> semObjects)
        {
            this.Parent = parent;
            this.semObjects = semObjects ?? new List<SEMObjectBase>();
            this.SelectMode = this.semObjects.Count > 1 ? SourceMode.Multiple
                : this.semObjects.Count == 1 ? SourceMode.Single : SourceMode.None;
            this.ActiveIndex = 0;
        }

        /// <summary>
        /// Object under which the selection was made (null when not known).
        /// </summary>
        public SEMObjectBase Parent { get; set; }

        public SourceMode SelectMode { get; set; }

        public List<SEMObjectBase> SEMObjects
        {
            get { return this.semObjects; }
            set { this.semObjects = value; }
        }

        /// <summary>
        /// Index of the active object in SEMObjects; setting it makes that object active.
        /// </summary>
        public int ActiveIndex
        {
            get { return this.activeIndex; }
            set
            {
                this.activeIndex = value;
                if (this.semObjects != null && value >= 0 && value < this.semObjects.Count)
                {
                    this.activeObject = this.semObjects[value];
                }
            }
        }

        /// <summary>
        /// The object the editor shows; setting one that is in SEMObjects moves ActiveIndex to it.
        /// </summary>
        public SEMObjectBase ActiveObject
        {
            get
            {
                if (this.activeObject == null && this.semObjects != null
                    && this.activeIndex >= 0 && this.activeIndex < this.semObjects.Count)
                {
                    return this.semObjects[this.activeIndex];
                }
                return this.activeObject;
            }
            set
            {
                this.activeObject = value;
                if (this.semObjects != null)
                {
                    int index = this.semObjects.IndexOf(value);
                    if (index >= 0)
                    {
                        this.activeIndex = index;
                    }
                }
            }
        }
    }
}
