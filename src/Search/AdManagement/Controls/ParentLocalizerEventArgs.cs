using System;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// Carries the parent the user picked as the target of an import or copy.
    /// </summary>
    public class ParentLocalizerEventArgs : EventArgs
    {
        public ParentLocalizerEventArgs(SEMObjectBase parentObject)
        {
            this.ParentObject = parentObject;
        }

        public SEMObjectBase ParentObject { get; private set; }
    }
}
