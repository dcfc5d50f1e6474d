namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Editor of the objects of a page in the normal editor view; the advanced bid tool opens from it first.
    /// </summary>
    public class SEMObjectGenericEditorBase : SEMObjectEditorBase
    {
        public SEMObjectGenericEditorBase()
            : base()
        {
        }

        public SEMObjectGenericEditorBase(SelectedObject source)
            : base(source)
        {
        }

        public SEMObjectGenericEditorBase(SelectedObject source, QuickEditorSourceObject parentSource)
            : base(source, parentSource)
        {
        }
    }
}
