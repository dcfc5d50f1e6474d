using System;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Raised by QuickEditorSourceObject.OnObjectSelected: the object to show and the type of the
    /// editor page that shows it.
    /// </summary>
    public class SelectObjectEventArgs : EventArgs
    {
        public SelectObjectEventArgs(SEMObjectBase selectObject, SEMObjectType targetPage)
        {
            this.SelectObject = selectObject;
            this.TargetPage = targetPage;
        }

        public SEMObjectBase SelectObject { get; private set; }

        public SEMObjectType TargetPage { get; private set; }
    }
}
