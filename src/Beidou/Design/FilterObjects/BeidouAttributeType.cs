/*
 * Names two attribute kinds, object status and object property, as 0 and 1.
 */
namespace GarveRel.Beidou.Design.FilterObjects
{
    public enum BeidouAttributeType
    {
        ObjectStatus = 0,
        ObjectProperty = 1
    }
}
