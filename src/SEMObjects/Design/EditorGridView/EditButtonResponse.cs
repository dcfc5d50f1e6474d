namespace GarveRel.SEMObjects.Design.EditorGridView
{
    /// <summary>
    /// What a column did when its cell's edit button was clicked.
    /// </summary>
    public enum EditButtonResponse
    {
        /// <summary>
        /// The cell was put into inline editing.
        /// </summary>
        BeginEdit = 0,

        /// <summary>
        /// A handler edited the object; the grid shows the new values.
        /// </summary>
        Refresh = 1
    }
}
