/*
 * Device filter values where 0 stands for All, 1 for Computer and 2 for Mobile.
 */
namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public enum DeviceType
    {
        All = 0, 
        Computer = 1,
        Mobile = 2
    }
}
