using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.Utils
{
    /// <summary>
    /// Helpers over the cell collections of a grid.
    /// </summary>
    public static class DataGridViewCellExtensions
    {
        /// <summary>
        /// The selected cells as a list, in the order the grid gives them.
        /// </summary>
        public static List<DataGridViewCell> ToList(this DataGridViewSelectedCellCollection cells)
        {
            List<DataGridViewCell> list = new List<DataGridViewCell>(cells.Count);
            foreach (DataGridViewCell cell in cells)
            {
                list.Add(cell);
            }
            return list;
        }
    }
}
