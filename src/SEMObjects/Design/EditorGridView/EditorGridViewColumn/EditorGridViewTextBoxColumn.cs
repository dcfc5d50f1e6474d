namespace GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn
{
    /// <summary>
    /// Text column whose header can run an action of its own when clicked (HeaderClick).
    /// </summary>
    public class EditorGridViewTextBoxColumn : EditorGridViewTextBoxColumnBase
    {
        public EditorGridViewTextBoxColumn()
        {
        }

        /// <summary>
        /// Run instead of sorting when the header is clicked (null: the header sorts).
        /// </summary>
        public HeaderClickHandler HeaderClick { get; set; }

        public override object Clone()
        {
            EditorGridViewTextBoxColumn column = (EditorGridViewTextBoxColumn)base.Clone();
            column.HeaderClick = this.HeaderClick;
            return column;
        }
    }
}
