namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Read-only text column of the marked figures of a grid (e.g. search volumes), shown
    /// right-aligned.
    /// </summary>
    public class EditorGridViewTextBoxMarkColumn : EditorGridViewTextBoxColumnBase
    {
        public EditorGridViewTextBoxMarkColumn()
        {
            this.ReadOnly = true;
            this.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        }
    }
}
