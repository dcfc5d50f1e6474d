/*
 * Byte-backed currency code; Other is zero, the default of an unset field.
 */
namespace GarveRel.SEMObjects
{
    public enum Currency : byte
    {
        Other = 0x00,
        CNY = 0x01,
        USD = 0x02
    }
}
