using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The account tree of the summary (HTML report) export. The report is written for Phoenix
    /// accounts only, so the tree offers only Phoenix accounts and their objects.
    /// </summary>
    public class ExportSummarySEMObjectTreeView : ExportSEMObjectTreeView
    {
        public ExportSummarySEMObjectTreeView()
        {
            this.CheckAppendNode = obj => obj.SearchEngineID == SearchEngineType.Phoenix;
        }
    }
}
