/*
 * Numbers geographic target kinds; Country is 0, so it is the default value.
 */
namespace GarveRel.Beidou.GeoTarget
{
    public enum GeoType
    {
        Area = 1,
        City = 3,
        Country = 0,
        Province = 2
    }
}
