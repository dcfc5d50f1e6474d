/*
 * Builds a filter editor for a text-valued Beidou column: a drop-down list of the text operators
 * and a multi-line value box. The constructor creates the controls first and then fills them from
 * the first saved condition, if there is one. BuildCondition turns the current choice into at most
 * one ConditionObject in _columnFilterConditions, taking its value type and property name from
 * _bdConditionObject.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// Text column filter for a Beidou column: an operator of the text operator list and the
    /// text to compare, one value per line.
    /// </summary>
    public class BeidouColumnFilterTextControl : BeidouColunmnFilterControlBase
    {
        private ComboBox cbOperator;
        private TextBox txtValue;

        public BeidouColumnFilterTextControl(BeidouConditionObject condition, int condtionIndex, IEnumerable<ConditionObject> conditionObject, SEMObjectType type)
            : base(condition, condtionIndex, conditionObject, type)
        {
            // InitData writes into cbOperator and txtValue, so the controls have to exist before
            // it runs.
            InitControls();
            InitData();
        }

        private void InitControls()
        {
            cbOperator = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(15, 32),
                Width = 150,
                DisplayMember = "Name",
                ValueMember = "Value",
                DataSource = BeidouFilterHelper.FilterObjects.OperatorType.TextProperty.ToList()
            };
            txtValue = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                Location = new Point(15, 62),
                Size = new Size(150, 60)
            };
            this.Controls.Add(cbOperator);
            this.Controls.Add(txtValue);
            // The controls are 150 wide and start at x 15, so they reach 165; the minimum width of
            // 180 leaves room on the right.
            if (this.Width < 180)
            {
                this.Width = 180;
            }
            // The text box bottom is 62 + 60 = 122, so the height becomes 166.
            this.Height = txtValue.Bottom + 44;
        }

        /// <summary>
        /// The first saved condition gives the operator and the text.
        /// </summary>
        private void InitData()
        {
            // When there are no saved conditions, the controls keep the state InitControls gave
            // them.
            if (_existConditions == null || _existConditions.Count() == 0)
                return;

            ConditionObject existCondition = _existConditions.First();
            // Only the first saved condition is read; any further ones are ignored. If no operator
            // matches, the current selection stays.
            ObjectBase oper = BeidouColumnFilterUtil.GetOperatorByFilterComparer(_bdConditionObject, existCondition.Operator);
            if (oper != null)
            {
                cbOperator.SelectedItem = oper;
            }
            // A null stored value leaves the box empty instead of throwing.
            txtValue.Text = existCondition.Value == null ? string.Empty : existCondition.Value.ToString();
        }

        /// <summary>
        /// Empty text adds no condition.
        /// </summary>
        protected override void BuildCondition()
        {
            string text = txtValue.Text.Trim();
            // Without trimmed text or a selected operator, no condition is added.
            if (string.IsNullOrEmpty(text) || cbOperator.SelectedValue == null)
                return;

            // The whole trimmed text, line breaks included, becomes one string value, and the
            // operator is the FilterComparer bound as the list's value.
            _columnFilterConditions.Add(new ConditionObject
            {
                ValueObjectType = _bdConditionObject.ValueObject.ValueType,
                PropertyName = _bdConditionObject.FieldObject.Value,
                Operator = (FilterComparer)cbOperator.SelectedValue,
                Value = text
            });
        }
    }
}
