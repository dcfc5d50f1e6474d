namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// One entry of an operator or value list of the filter: the text shown (Name) and the value
    /// it stands for (Value), e.g. a FilterComparer or a status.
    /// </summary>
    public class ObjectBase
    {
        public ObjectBase(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
