using System;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Cell of DataGridViewComboxEditColumn: shown as text, edited in a DataGridViewComboxControl.
    /// </summary>
    public class DataGridViewComboxEditCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(DataGridViewComboxControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewComboxControl control = this.DataGridView.EditingControl as DataGridViewComboxControl;
            if (control != null)
            {
                control.EditingControlFormattedValue = initialFormattedValue;
            }
        }
    }
}
