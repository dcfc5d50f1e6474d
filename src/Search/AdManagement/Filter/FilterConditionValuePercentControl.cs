using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Value editor of a numeric filter condition: a percentage, entered as 0 to 100 and kept as a fraction (25 gives 0.25).
    /// </summary>
    public class FilterConditionValuePercentControl : UserControl
    {
        private readonly NumericUpDown numericBox;

        public event Action ValueBeenModified;

        public FilterConditionValuePercentControl()
        {
            numericBox = new NumericUpDown();
            numericBox.DecimalPlaces = 2;
            numericBox.Minimum = 0;
            numericBox.Maximum = 100;
            numericBox.Width = 120;
            numericBox.Dock = DockStyle.Left;
            numericBox.ValueChanged += delegate
            {
                Action handler = ValueBeenModified;
                if (handler != null)
                    handler();
            };
            Controls.Add(numericBox);
            Label suffixLabel = new Label();
            suffixLabel.Text = "%";
            suffixLabel.AutoSize = true;
            suffixLabel.Dock = DockStyle.Left;
            suffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Controls.Add(suffixLabel);
            suffixLabel.BringToFront();
        }

        /// <summary>
        /// Values outside the box's range are taken as its nearest end.
        /// </summary>
        public double Value
        {
            get { return (double)numericBox.Value / 100; }
            set
            {
                decimal v = (decimal)(value * 100);
                numericBox.Value = Math.Max(numericBox.Minimum, Math.Min(numericBox.Maximum, v));
            }
        }
    }
}
