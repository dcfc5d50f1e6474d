namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// Whether a Beidou filter field is a status or an ordinary property, and which operators it
    /// offers (those of a list of values, of a number or of a text).
    /// </summary>
    public class BeidouAttributeObject
    {
        public BeidouAttributeObject(BeidouAttributeType attributeType, OperatorType operatorType)
        {
            this.AttributeType = attributeType;
            this.OperatorType = operatorType;
        }

        public BeidouAttributeType AttributeType { get; private set; }

        public OperatorType OperatorType { get; private set; }
    }
}
