using GarveRel.SEMObjectManagement;

namespace GarveRel.DataAccess.Entites
{
    /// <summary>
    /// The perf order of one day of a Beidou report, as the store keeps it (see
    /// SEMObjectManagementManager.GetAllPerfOrderBeidou, which reads the orders of one report
    /// type, optionally of one level object, as these).
    /// </summary>
    public class ReportOrderObject : PerformanceOrderObject
    {
    }
}
