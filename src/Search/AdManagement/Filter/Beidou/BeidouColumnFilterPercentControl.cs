/*
 * Lets the user set a percentage range for one column and saves it as numeric conditions in
 * fraction form. The constructor builds the layout, zeroes both boxes and then loads saved
 * conditions scaled by 100, in that order. BuildCondition reads the box text as double and divides
 * it by 100. It then orders the bounds, drops any bound of zero or less and appends the result of
 * BuildNumericCondition to _columnFilterConditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// Range filter for percentage columns. Saved values are fractions and the boxes show percent,
    /// so a stored 0.125 displays as 12.5 and a typed 12.5 is saved as 0.125.
    /// </summary>
    public class BeidouColumnFilterPercentControl : BeidouColunmnFilterControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown txtMin;
        private System.Windows.Forms.NumericUpDown txtMax;
        private System.Windows.Forms.Label labPercent;
        private System.Windows.Forms.Label label2;

        public BeidouColumnFilterPercentControl(BeidouConditionObject condition, int condtionIndex, 
            IEnumerable<ConditionObject> conditionObject, SEMObjectType type)
            : base(condition, condtionIndex, conditionObject, type)
        {
            // Must come before InitControls and InitData, which set the boxes created here.
            InitializeComponent();

            InitControls();

            InitData();
        }

        private void InitControls()
        {
            // These zeros stand when InitData returns early because nothing is saved.
            txtMin.Value = Convert.ToDecimal(0);
            txtMax.Value = Convert.ToDecimal(0);
        }

        private void InitData()
        {
            if (_existConditions == null ||
                _existConditions.Count() == 0)
            {
                return;
            }

            foreach (var condtion in _existConditions)
            {
                // Conditions are replayed in order, so a later condition for the same bound
                // overwrites an earlier one.
                switch (condtion.Operator)
                {
                    case FilterComparer.Equal:
                        // Equal means an exact value, so both boxes get it.
                        txtMin.Value = decimal.Parse(condtion.Value.ToString()) * 100;
                        txtMax.Value = decimal.Parse(condtion.Value.ToString()) * 100;
                        break;
                    case FilterComparer.BiggerEqual:
                        // A stored 0.05 shows as 5. Text that is not a number makes decimal.Parse
                        // throw FormatException.
                        txtMin.Value = decimal.Parse(condtion.Value.ToString()) * 100;
                        break;
                    case FilterComparer.LessEqual:
                        txtMax.Value = decimal.Parse(condtion.Value.ToString()) * 100;
                        break;
                }
            }
        }

        protected override void BuildCondition()
        {
            double min = -1;
            double max = -1;

            // An empty box keeps -1. Text that fails to parse leaves min at 0, because TryParse
            // writes 0 on failure. Both cases end up as no bound.
            if (!string.IsNullOrEmpty(txtMin.Text) && double.TryParse(txtMin.Text, out min))
            {
                // Typing 12.5 gives 0.125. double.TryParse uses the current culture, so the
                // decimal separator follows that culture.
                min = min / 100;
            }

            if (!string.IsNullOrEmpty(txtMax.Text) && double.TryParse(txtMax.Text, out max))
            {
                max = max / 100;
            }

            // 互换最大最小值
            if (min > 0 && max > 0 && min > max)
            {
                // The swap happens after division. Typing 30 and 10 gives 0.3 and 0.1, which swap
                // to min 0.1 and max 0.3.
                var temp = min;
                min = max;
                max = temp;
            }

            // The bounds are boxed as double, so BuildNumericCondition receives doubles here,
            // unlike the ints from the number control.
            object minValue = min;
            object maxValue = max;

            // A bound of 0% is dropped, so a lower limit of zero is the same as no lower limit.
            if (min <= 0) minValue = null;
            if (max <= 0) maxValue = null;

            // AddRange appends to the conditions already collected.
            _columnFilterConditions.AddRange(BeidouColumnFilterUtil.BuildNumericCondition(_bdConditionObject, minValue, maxValue));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both boxes show four decimal places. BuildCondition reads Text, so it sees at most four
        /// decimals: 12.3456 becomes 0.123456.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnFilterPercentControl));
            this.label1 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.NumericUpDown();
            this.txtMax = new System.Windows.Forms.NumericUpDown();
            this.labPercent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMax)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            resources.ApplyResources(this.pnlButton, "pnlButton");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMin
            // 
            this.txtMin.DecimalPlaces = 4;
            resources.ApplyResources(this.txtMin, "txtMin");
            this.txtMin.Name = "txtMin";
            // 
            // txtMax
            // 
            this.txtMax.DecimalPlaces = 4;
            resources.ApplyResources(this.txtMax, "txtMax");
            this.txtMax.Name = "txtMax";
            // 
            // labPercent
            // 
            resources.ApplyResources(this.labPercent, "labPercent");
            this.labPercent.Name = "labPercent";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ColumnFilterPercentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labPercent);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.label1);
            this.Name = "ColumnFilterPercentControl";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtMin, 0);
            this.Controls.SetChildIndex(this.txtMax, 0);
            this.Controls.SetChildIndex(this.labPercent, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
