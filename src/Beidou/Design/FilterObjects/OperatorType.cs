/*
 * Names three operator kinds by property type: list, numeric and text, 0 to 2.
 */
namespace GarveRel.Beidou.Design.FilterObjects
{
    public enum OperatorType
    {
        ListProperty = 0,
        NumericProperty = 1,
        TextProperty = 2
    }
}
