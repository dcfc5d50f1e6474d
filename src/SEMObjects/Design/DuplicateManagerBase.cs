namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Builds the text keys that tell imported objects apart: ComparableString identifies an
    /// object (equal keys are duplicates), UpdatebleString also covers the editable fields (a
    /// different key means the object changed). The ForInput forms are used for rows typed or
    /// pasted by the user; by default they are the same keys.
    /// </summary>
    public abstract class DuplicateManagerBase
    {
        public abstract string ComparableString(SEMObjectBase a);

        public abstract string UpdatebleString(SEMObjectBase a);

        public virtual string ComparableStringForInput(SEMObjectBase a)
        {
            return this.ComparableString(a);
        }

        public virtual string UpdatebleStringForInput(SEMObjectBase a)
        {
            return this.UpdatebleString(a);
        }
    }
}
