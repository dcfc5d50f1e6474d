using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Value editor of a numeric filter condition: a whole number.
    /// </summary>
    public class FilterConditionValueNumberControl : UserControl
    {
        private readonly NumericUpDown numericBox;

        public event Action ValueBeenModified;

        public FilterConditionValueNumberControl()
        {
            numericBox = new NumericUpDown();
            numericBox.DecimalPlaces = 0;
            numericBox.Minimum = 0;
            numericBox.Maximum = 2147483647;
            numericBox.Width = 120;
            numericBox.Dock = DockStyle.Left;
            numericBox.ValueChanged += delegate
            {
                Action handler = ValueBeenModified;
                if (handler != null)
                    handler();
            };
            Controls.Add(numericBox);
        }

        /// <summary>
        /// Values outside the box's range are taken as its nearest end.
        /// </summary>
        public int Value
        {
            get { return (int)numericBox.Value; }
            set
            {
                decimal v = (decimal)(value);
                numericBox.Value = Math.Max(numericBox.Minimum, Math.Min(numericBox.Maximum, v));
            }
        }
    }
}
