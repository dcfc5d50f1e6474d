using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Estimate
{
    /// <summary>
    /// Picks the regions a keyword estimate is made for, on the region tree of the region
    /// editor. An estimate has no account to fall back on, so the regions are picked as for an
    /// account ("0" all regions, else the region codes).
    /// </summary>
    public class EstimateLocationEditor : PhoenixLocationEditor
    {
        /// <summary>
        /// Shows the regions of the estimate (null or empty: all regions).
        /// </summary>
        public void SetSelectedItems(string[] regionTarget)
        {
            SetSelectedItems(regionTarget, SEMObjectDetailType.PhoenixAccount);
        }
    }
}
