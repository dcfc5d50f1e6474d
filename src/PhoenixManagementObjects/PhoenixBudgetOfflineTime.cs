using System;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// One budget offline time of a Phoenix campaign, as the API's OfflineTimeType carries it:
    /// flag 0 marks an offline caused by the budget running out, time is when it happened.
    /// Kept in the local database as XML, so it is a plain serializable class.
    /// </summary>
    [Serializable]
    public class PhoenixBudgetOfflineTime
    {
        public int flag { get; set; }

        public DateTime time { get; set; }
    }
}
