using System;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Cell of DataGridViewComboxEditColumn: shown as text, edited in a DataGridViewComboxControl.
    /// </summary>
    public class DataGridViewComboxEditCell : DataGridViewTextBoxCell
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        public override Type EditType
        {
            get { return typeof(DataGridViewComboxControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            DataGridViewComboxControl combo = this.DataGridView == null ? null : this.DataGridView.EditingControl as DataGridViewComboxControl;
            // Mono's text cell puts a text box of its own in place of any other editing control,
            // so there the combo is set up here only.
            if (combo == null || !IsMono)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            }
            if (combo != null)
            {
                combo.EditingControlDataGridView = this.DataGridView;
                combo.EditingControlRowIndex = rowIndex;
                combo.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
                combo.EditingControlFormattedValue = initialFormattedValue;
            }
        }
    }
}
