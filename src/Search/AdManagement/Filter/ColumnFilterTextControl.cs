/*
 * Builds its own operator list and text box in code instead of through a designer method, loads
 * the first saved condition into them, and turns them back into one condition when asked. The
 * combo box is bound to the text operator list, shows Name and returns Value, so SelectedValue is
 * the comparer that BuildCondition casts to FilterComparer. InitControls has to run before
 * InitData, because InitData writes into the controls it creates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Text column filter for a Phoenix column: an operator of the text operator list and the
    /// text to compare, one value per line.
    /// </summary>
    public class ColumnFilterTextControl : ColunmnFilterControlBase
    {
        private ComboBox cbOperator;
        private TextBox txtValue;

        public ColumnFilterTextControl(PhoenixConditionObject phoenixCondition, int phoenixCondtionIndex, IEnumerable<ConditionObject> conditionObject)
            : base(phoenixCondition, phoenixCondtionIndex, conditionObject)
        {
            InitControls();
            InitData();
        }

        private void InitControls()
        {
            // Bound to the text operator list. InitData selects one of its items through
            // SelectedItem, and BuildCondition reads the bound Value back through SelectedValue.
            cbOperator = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(15, 32),
                Width = 150,
                DisplayMember = "Name",
                ValueMember = "Value",
                DataSource = FilterHelper.FilterObjects.OperatorType.TextProperty.ToList()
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
            if (this.Width < 180)
            {
                this.Width = 180;
            }
            // The height follows the text box. Its bottom is 62 + 60 = 122, and adding 44 gives
            // 166 pixels, leaving room below the box. The width never drops below 180.
            this.Height = txtValue.Bottom + 44;
        }

        /// <summary>
        /// The first saved condition gives the operator and the text.
        /// </summary>
        private void InitData()
        {
            if (existConditions == null || existConditions.Count() == 0)
                return;

            ConditionObject existCondition = existConditions.First();
            ObjectBase oper = ColumnFilterUtil.GetOperatorByFilterComparer(this.phoenixCondition, existCondition.Operator);
            if (oper != null)
            {
                cbOperator.SelectedItem = oper;
            }
            // A null saved value leaves the box empty, and BuildCondition then treats the box as
            // giving no condition.
            txtValue.Text = existCondition.Value == null ? string.Empty : existCondition.Value.ToString();
        }

        /// <summary>
        /// Empty text adds no condition.
        /// </summary>
        protected override void BuildCondition()
        {
            // The text is trimmed, so a box holding only spaces counts as empty. The trimmed text
            // is what gets saved, including the line breaks between values.
            string text = txtValue.Text.Trim();
            // A null SelectedValue also skips the condition, for example when the bound list is
            // empty.
            if (string.IsNullOrEmpty(text) || cbOperator.SelectedValue == null)
                return;

            columnFilterConditions.Add(new ConditionObject
            {
                ValueObjectType = this.phoenixCondition.ValueObject.ValueType,
                PropertyName = this.phoenixCondition.FieldObject.Value,
                Operator = (FilterComparer)cbOperator.SelectedValue,
                Value = text
            });
        }
    }
}
