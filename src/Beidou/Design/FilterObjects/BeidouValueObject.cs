namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// The kind of value a Beidou filter condition compares; it picks the value editor and the
    /// list of values offered.
    /// </summary>
    public class BeidouValueObject
    {
        public BeidouValueObject(ValueObjectType valueType)
        {
            this.ValueType = valueType;
        }

        public ValueObjectType ValueType { get; private set; }
    }
}
