namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// What an import wizard is opened for: the account, the parent the objects go under and
    /// the type of the objects.
    /// </summary>
    public class TitleObject
    {
        public SEMObjectBase Account { get; set; }

        public SEMObjectBase DestParent { get; set; }

        public SEMObjectType ObjectType { get; set; }

        public SEMObjectDetailType DetailType { get; set; }
    }
}
