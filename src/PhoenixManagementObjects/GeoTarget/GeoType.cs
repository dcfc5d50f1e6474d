/*
 * Three geographic levels numbered 0 to 2: Country, Area and Province.
 */
namespace GarveRel.PhoenixManagementObjects.GeoTarget
{
    public enum GeoType
    {
        Country = 0,
        Area = 1,
        Province = 2,

    }
}
