using System;
using System.Windows.Forms;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Editing control of the editor grids' drop-down cells: a combo box whose text is the cell's
    /// value. One control serves all such columns, so the grid fills Items for the column being
    /// edited when the control is shown; the item equal to the cell's text is then selected.
    /// </summary>
    public class DataGridViewComboxControl : ComboBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged;
        private bool loading;

        public DataGridViewComboxControl()
        {
            this.TabStop = false;
            this.DropDownStyle = ComboBoxStyle.DropDown;
        }

        public DataGridView EditingControlDataGridView
        {
            get { return this.dataGridView; }
            set { this.dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set
            {
                this.loading = true;
                try
                {
                    this.Text = Convert.ToString(value);
                }
                finally
                {
                    this.loading = false;
                }
            }
        }

        public int EditingControlRowIndex
        {
            get { return this.rowIndex; }
            set { this.rowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return this.valueChanged; }
            set { this.valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        /// <summary>
        /// The combo box keeps the keys that move in its list while it is open, and the keys that
        /// move in its text.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Enter:
                case Keys.Escape:
                    return this.DroppedDown;
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                case Keys.F4:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        /// <summary>
        /// Called once the grid has filled Items: selects the item that matches the cell's text.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            string text = this.Text;
            int index = this.FindStringExact(text);
            this.loading = true;
            try
            {
                if (index >= 0)
                {
                    this.SelectedIndex = index;
                }
                else
                {
                    this.Text = text;
                }
            }
            finally
            {
                this.loading = false;
            }
            if (selectAll)
            {
                this.SelectAll();
            }
            this.valueChanged = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NotifyChanged();
        }

        private void NotifyChanged()
        {
            if (this.loading || this.dataGridView == null || this.dataGridView.EditingControl != this)
            {
                return;
            }
            this.valueChanged = true;
            this.dataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
