/*
 * Numbers four properties 0 to 3: Selected, Name, PV and Competition.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum EosRecmWordProperty
    {
        Selected = 0,
        Name = 1,
        PV = 2,
        Competition = 3
    }
}
