namespace GarveRel.SEMObjects.Design.EditorGridView
{
    /// <summary>
    /// What ShowColumnEditButtonFunc answers for a cell's edit button.
    /// </summary>
    public enum EditButtonType
    {
        /// <summary>
        /// 显示修改按钮
        /// </summary>
        ModifyButton = 0
    }
}
