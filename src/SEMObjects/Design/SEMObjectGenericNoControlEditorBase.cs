namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Editor of the objects of a page whose controls its subclass lays out itself (source and monitor views).
    /// </summary>
    public class SEMObjectGenericNoControlEditorBase : SEMObjectEditorBase
    {
        public SEMObjectGenericNoControlEditorBase()
            : base()
        {
        }

        public SEMObjectGenericNoControlEditorBase(SelectedObject source)
            : base(source)
        {
        }

        public SEMObjectGenericNoControlEditorBase(SelectedObject source, QuickEditorSourceObject parentSource)
            : base(source, parentSource)
        {
        }
    }
}
