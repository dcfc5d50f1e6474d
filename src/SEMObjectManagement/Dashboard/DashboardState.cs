/*
 * Dashboard fetch states; Init is the zero value and the default.
 */
namespace GarveRel.SEMObjectManagement.Dashboard
{
    public enum DashboardState
    {
        Init,
        Failed,
        Succeed,
        Getting
    }
}
