using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Value editor of a numeric filter condition: an amount of money, with two decimals.
    /// </summary>
    public class FilterConditionValueCurrencyControl : UserControl
    {
        private readonly NumericUpDown numericBox;

        public event Action ValueBeenModified;

        public FilterConditionValueCurrencyControl()
        {
            numericBox = new NumericUpDown();
            numericBox.DecimalPlaces = 2;
            numericBox.Minimum = 0;
            numericBox.Maximum = 1000000000;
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
        public double Value
        {
            get { return (double)numericBox.Value; }
            set
            {
                decimal v = (decimal)value;
                numericBox.Value = Math.Max(numericBox.Minimum, Math.Min(numericBox.Maximum, v));
            }
        }
    }
}
