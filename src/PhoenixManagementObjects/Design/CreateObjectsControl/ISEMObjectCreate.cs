namespace GarveRel.PhoenixManagementObjects.Design.CreateObjectsControl
{
    using GarveRel.SEMObjects;

    /// <summary>
    /// A control that builds a new object from what the user entered in it.
    /// </summary>
    public interface ISEMObjectCreate
    {
        /// <summary>
        /// Creates the object under <paramref name="parent"/>; false, with the reason in
        /// <paramref name="message"/>, when the input does not make a valid object.
        /// </summary>
        bool TryCreateSEMObject(SEMObjectBase parent, out string message, out SEMObjectBase createdObject);
    }
}
