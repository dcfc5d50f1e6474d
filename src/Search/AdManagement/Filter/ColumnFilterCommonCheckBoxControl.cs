/*
 * Builds a column filter popup with one checkbox per option, stacked vertically, ticking the
 * options already chosen in the existing condition. On OK, the checked options become a single
 * MiddleLike condition. Subclasses provide the checkboxes through CreateAllCheckBoxes, and each
 * checkbox Tag string is the value written to and read from the condition. The constructor order
 * matters: InitControls fills _allCheckBoxes before InitData ticks the boxes.
 */
using System;
using GarveRel.Shared.TraceManage;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    public partial class ColumnFilterCommonCheckBoxControl : ColunmnFilterControlBase
    {
        /// <summary>
        /// Gap in pixels between stacked checkboxes; subclasses can override it to change both the
        /// layout and the final control height.
        /// </summary>
        virtual protected int Spacing { get { return SPACING; } }

        private const int SPACING = 9;

        private const int LOCATION_X_START = 15;
        private const int LOCATION_Y_START = 32;

        /// <summary>
        /// Holds the checkboxes in display order; InitData and BuildCondition walk this list.
        /// </summary>
        private List<CheckBox> _allCheckBoxes;

        protected ColumnFilterCommonCheckBoxControl(PhoenixConditionObject phoenixCondition, int phoenixCondtionIndex, IEnumerable<ConditionObject> conditionObject)
            : base(phoenixCondition, phoenixCondtionIndex, conditionObject)
        {
            InitializeComponent();
            InitControls();
            InitData();
        }

        /// <summary>
        /// Runs only the designer layout; no checkboxes are created or ticked.
        /// </summary>
        protected ColumnFilterCommonCheckBoxControl()
        {
            InitializeComponent();
        }

        private void InitControls()
        {
            _allCheckBoxes = new List<CheckBox>();
            IEnumerable<CheckBox> checkBoxes = CreateAllCheckBoxes();
            // Without checkboxes the list stays empty and the control keeps its designer height.
            if (checkBoxes == null)
                return;
            _allCheckBoxes.AddRange(checkBoxes);

            int y = LOCATION_Y_START;
            foreach (CheckBox cb in _allCheckBoxes)
            {
                cb.Location = new Point(LOCATION_X_START, y);
                this.Controls.Add(cb);
                // Each box starts Height plus Spacing below the previous one. With three 16-pixel
                // boxes and spacing 9, they sit at y = 32, 57 and 82, and y ends at 107.
                y += cb.Height + this.Spacing;
            }

            // Removes the trailing gap and adds 44 below the last box. With the example above, 107
            // - 9 + 44 = 142.
            this.Height = (y - this.Spacing) + 44;
        }

        virtual protected IEnumerable<CheckBox> CreateAllCheckBoxes()
        {
            return null;
        }

        private void InitData()
        {
            if (existConditions == null || existConditions.Count() == 0)
                return;

            // Only the first existing condition is read; its Value is expected to hold the Tag
            // strings saved by BuildCondition.
            ConditionObject existCondition = existConditions.FirstOrDefault();
            IEnumerable<object> existSelected = existCondition.Value as IEnumerable<object>;
            foreach (CheckBox cb in _allCheckBoxes)
            {
                if (existSelected.Contains(cb.Tag.ToString()))
                {
                    cb.Checked = true;
                }
            }
        }

        protected override void BuildCondition()
        {
            List<object> statuses = new List<object>();

            foreach (CheckBox checkBox in _allCheckBoxes)
            {
                if (checkBox.Checked)
                    statuses.Add(checkBox.Tag.ToString());
            }

            // Having none or all of the boxes checked adds no condition, because either case
            // leaves the column unfiltered.
            if (statuses.Count() == 0 || statuses.Count() == _allCheckBoxes.Count())
                return;

            ConditionObject condition = new ConditionObject()
            {
                ValueObjectType = this.phoenixCondition.ValueObject.ValueType,
                PropertyName = this.phoenixCondition.FieldObject.Value,
                Operator = FilterComparer.MiddleLike,
                Value = statuses
            };

            columnFilterConditions.Add(condition);

        }

    }
}
