using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Image column of the editor grids: shows a picture (or an icon) per row. The columns built
    /// on it add the cell template and the edit button.
    /// </summary>
    public class EditorGridViewImageColumnBase : DataGridViewImageColumn
    {
        public EditorGridViewImageColumnBase()
        {
        }

        /// <param name="isIcon">true when the cell values are icons rather than images</param>
        public EditorGridViewImageColumnBase(bool isIcon) : base(isIcon)
        {
        }
    }
}
