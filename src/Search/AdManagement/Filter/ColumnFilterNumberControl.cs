/*
 * Shows two whole-number boxes for one column's filter, fills them from the column's saved
 * conditions, and turns them back into a lower and an upper bound when the base class asks for
 * conditions. The constructor runs InitializeComponent, then InitControls to zero both boxes, then
 * InitData to write saved values over those zeros, so a saved value always beats the default.
 * BuildCondition reads the boxes' text, puts the bounds in order, turns a bound that is not
 * positive into null, and appends what ColumnFilterUtil.BuildNumericCondition returns to
 * columnFilterConditions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Range filter for whole-number columns. The two boxes become the lower and upper bounds
    /// passed to ColumnFilterUtil.BuildNumericCondition.
    /// </summary>
    public class ColumnFilterNumberControl : ColunmnFilterControlBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Both boxes accept only 0 to 999999999, because Minimum keeps its default of 0 and
        /// Maximum is set in InitializeComponent, so assigning a saved value outside that range in
        /// InitData throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtMax;
        private System.Windows.Forms.NumericUpDown txtMin;

        public ColumnFilterNumberControl(PhoenixConditionObject condition, int condtionIndex, IEnumerable<ConditionObject> conditionObject)
            : base(condition, condtionIndex, conditionObject)
        {
            // InitializeComponent has to run first, because InitControls and InitData set values
            // on the boxes it creates.
            InitializeComponent();

            InitControls();

            InitData();
        }

        private void InitControls()
        {
            // Zero stands for "no bound", because BuildCondition turns any value of zero or less
            // into null.
            txtMin.Value = 0;
            txtMax.Value = 0;
        }

        private void InitData()
        {
            if (existConditions == null ||
                existConditions.Count() == 0)
            {
                return;
            }

            // Saved conditions are replayed in order, so a later condition for the same bound
            // overwrites an earlier one. Equal fills both boxes with the same value.
            foreach (var condtion in existConditions)
            {
                switch (condtion.Operator)
                {
                    case FilterComparer.Equal:
                        // The value's text goes through decimal.Parse, so a saved value that is
                        // not numeric text throws here.
                        txtMin.Value = decimal.Parse(condtion.Value.ToString());
                        txtMax.Value = decimal.Parse(condtion.Value.ToString());
                        break;
                    case FilterComparer.BiggerEqual:
                        txtMin.Value = decimal.Parse(condtion.Value.ToString());
                        break;
                    case FilterComparer.LessEqual:
                        txtMax.Value = decimal.Parse(condtion.Value.ToString());
                        break;
                }
            }
        }

        protected override void BuildCondition()
        {
            int min = -1;
            int max = -1;

            // Empty or non-integer text falls back to -1, which is later read as no bound.
            if (string.IsNullOrEmpty(txtMin.Text) || !int.TryParse(txtMin.Text, out min))
            {
                min = -1;
            }

            if (string.IsNullOrEmpty(txtMax.Text) || !int.TryParse(txtMax.Text, out max))
            {
                max = -1;
            }

            // 互换最大最小值
            if (min > 0 && max > 0 && min > max)
            {
                // Example: min 50 and max 10 become min 10 and max 50. If either bound is -1 or 0
                // no swap happens, so a single bound stays in the box it was typed in.
                var temp = min;
                min = max;
                max = temp;
            }

            object minValue = min;
            object maxValue = max;

            // Example: an empty min box and a max of 20 pass null and 20, so only an upper bound
            // reaches BuildNumericCondition.
            if (min <= 0) minValue = null;
            if (max <= 0) maxValue = null;

            // Appends rather than replaces, so conditions already in columnFilterConditions are
            // kept.
            columnFilterConditions.AddRange(ColumnFilterUtil.BuildNumericCondition(phoenixCondition, minValue, maxValue));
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
        /// Designer layout: sizes, positions and texts come from the class's resources, both boxes
        /// are capped at 999999999, and each SetChildIndex call brings that control to the front,
        /// so the boxes end up above pnlButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnFilterNumberControl));
            this.label1 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.NumericUpDown();
            this.txtMax = new System.Windows.Forms.NumericUpDown();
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
            resources.ApplyResources(this.txtMin, "txtMin");
            this.txtMin.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMin.Name = "txtMin";
            // 
            // txtMax
            // 
            resources.ApplyResources(this.txtMax, "txtMax");
            this.txtMax.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtMax.Name = "txtMax";
            // 
            // ColumnFilterNumberControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.label1);
            this.Name = "ColumnFilterNumberControl";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtMin, 0);
            this.Controls.SetChildIndex(this.txtMax, 0);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
