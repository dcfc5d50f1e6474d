namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// An imported row that matches an object already in the account: the cached object and the
    /// imported object that replaces its values.
    /// </summary>
    public class UpdateObject
    {
        public SEMObjectBase OldObject { get; set; }

        public SEMObjectBase NewObject { get; set; }
    }
}
