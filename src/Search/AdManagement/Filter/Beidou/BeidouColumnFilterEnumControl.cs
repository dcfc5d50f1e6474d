using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// Check-box column filter for a Beidou column with a fixed set of values (statuses, display
    /// types, sizes): one box for each value the column's value type offers, in that order.
    /// </summary>
    public class BeidouColumnFilterEnumControl : BeidouColunmnFilterControlBase
    {
        private const int SPACING = 9;
        private const int LOCATION_X_START = 15;
        private const int LOCATION_Y_START = 32;

        private List<CheckBox> _allCheckBoxes = new List<CheckBox>();

        public BeidouColumnFilterEnumControl(BeidouConditionObject condition, int condtionIndex, IEnumerable<ConditionObject> conditionObject, SEMObjectType type)
            : base(condition, condtionIndex, conditionObject, type)
        {
            InitControls();
            InitData();
        }

        private void InitControls()
        {
            IEnumerable<ObjectBase> values = BeidouColumnFilterUtil.GetCollectionByValueType(_bdConditionObject.ValueObject.ValueType);
            if (values == null)
                return;

            int y = LOCATION_Y_START;
            foreach (ObjectBase value in values)
            {
                CheckBox cb = new CheckBox()
                {
                    Tag = value.Value,
                    Text = value.Name,
                    AutoSize = true,
                    AccessibleName = value.Name,
                    Location = new Point(LOCATION_X_START, y)
                };
                _allCheckBoxes.Add(cb);
                this.Controls.Add(cb);
                y += cb.Height + SPACING;
            }

            this.Height = (y - SPACING) + 44;
        }

        /// <summary>
        /// Only the first saved condition is read; its values are matched against each box's
        /// value text.
        /// </summary>
        private void InitData()
        {
            if (_existConditions == null || _existConditions.Count() == 0)
                return;

            IEnumerable<object> existSelected = _existConditions.First().Value as IEnumerable<object>;
            if (existSelected == null)
                return;
            foreach (CheckBox cb in _allCheckBoxes)
            {
                if (existSelected.Any(v => v.ToString() == cb.Tag.ToString()))
                {
                    cb.Checked = true;
                }
            }
        }

        /// <summary>
        /// None or all checked means no restriction, so no condition is added.
        /// </summary>
        protected override void BuildCondition()
        {
            List<object> values = new List<object>();
            foreach (CheckBox cb in _allCheckBoxes)
            {
                if (cb.Checked)
                    values.Add(cb.Tag.ToString());
            }

            if (values.Count == 0 || values.Count == _allCheckBoxes.Count)
                return;

            _columnFilterConditions.Add(new ConditionObject
            {
                ValueObjectType = _bdConditionObject.ValueObject.ValueType,
                PropertyName = _bdConditionObject.FieldObject.Value,
                Operator = FilterComparer.Equal,
                Value = values
            });
        }
    }
}
