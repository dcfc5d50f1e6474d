/*
 * Edits a numeric range filter for one column with two decimal spin boxes. The constructor passes
 * the condition data to the base class, then builds the controls and fills them from conditions
 * already applied. BuildCondition later reads the boxes back into range conditions and adds them
 * to the base's condition list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public partial class BeidouColumnFilterDoubleControl : BeidouColunmnFilterControlBase
    {
        public BeidouColumnFilterDoubleControl(GarveRel.Beidou.Design.FilterObjects.BeidouConditionObject condition, int condtionIndex, IEnumerable<ConditionObject> conditionObject, SEMObjectType type) : base(condition, condtionIndex, conditionObject, type)
        {
            InitializeComponent();
            InitControls();
            InitData();
        }

        private void InitControls()
        {
        }

        private void InitData()
        {
            if (_existConditions == null || _existConditions.Count() == 0)
            {
                return;
            }
            // Conditions are applied in order, so a later one overwrites a bound set by an earlier
            // one. Operators other than these three leave the boxes untouched.
            foreach (var existCondition in _existConditions)
            {
                switch(existCondition.Operator)
                {
                    case FilterComparer.Equal:
                        // Equal pins both ends to the same value; for example, 5 sets min to 5 and
                        // max to 5.
                        txtMin.Value = decimal.Parse(existCondition.Value.ToString());
                        txtMax.Value = decimal.Parse(existCondition.Value.ToString());
                        break;
                    case FilterComparer.BiggerEqual:
                        txtMin.Value = decimal.Parse(existCondition.Value.ToString());
                        break;
                    case FilterComparer.LessEqual:
                        txtMax.Value = decimal.Parse(existCondition.Value.ToString());
                        break;
                }
            }
        }
        protected override void BuildCondition()
        {
            double doubleValueMin = -1;
            double doubleValueMax = -1;
            // A value of -1 marks a missing or unparsable bound.
            if (string.IsNullOrEmpty(txtMin.Text) || !double.TryParse(txtMin.Text, out doubleValueMin))
            {
                doubleValueMin = -1;
            }
            if (string.IsNullOrEmpty(txtMax.Text) || !double.TryParse(txtMax.Text, out doubleValueMax))
            {
                doubleValueMax = -1;
            }
            // Reversed bounds are swapped only when both are positive; for example, min 50 and max
            // 10 become 10 to 50.
            if (doubleValueMin > 0 && doubleValueMax > 0 && doubleValueMin > doubleValueMax)
            {
                double temp = doubleValueMin;
                doubleValueMin = doubleValueMax;
                doubleValueMax = temp;
            }
            object minValue = doubleValueMin;
            object maxValue = doubleValueMax;
            // Any bound at or below zero, including a typed 0, becomes null, so that side of the
            // range is left open.
            if (doubleValueMin <= 0)
            {
                minValue = null;
            }
            if (doubleValueMax <= 0)
            {
                maxValue = null;
            }
            _columnFilterConditions.AddRange(BeidouColumnFilterUtil.BuildNumericCondition(_bdConditionObject, minValue, maxValue));
        }
    }
}
