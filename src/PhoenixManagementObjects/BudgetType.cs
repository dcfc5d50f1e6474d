/*
 * Three budget kinds: Unlimited as 0, then Daily and Weekly.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum BudgetType
    {
        Unlimited = 0,
        Daily = 1,
        Weekly = 2
    }
}
