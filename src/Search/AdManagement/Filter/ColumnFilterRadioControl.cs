/*
 * Lets the user pick one of two values for a column, or neither, and turns the choice into one
 * Equal condition. InitControls reads the column's value collection through
 * ColumnFilterUtil.GetCollectionByValueType and stores each item's Value in a button's Tag.
 * InitData then compares the saved value against those tags, and BuildCondition copies the chosen
 * tag into the condition. The constructor has to run InitControls before InitData, because the
 * tags are empty until then. OnPaint draws a dotted grey line across the control.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using System.Drawing;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Two-option filter. "All" adds no condition, and the other two buttons take their text and
    /// value from the collection for the column's value type.
    /// </summary>
    public class ColumnFilterRadioControl : ColunmnFilterControlBase
    {
        /// <summary>
        /// Set in InitControls, and only its first two items are used.
        /// </summary>
        IEnumerable<ObjectBase> Collection;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbtnAll;
        private System.Windows.Forms.RadioButton rbtnFirst;
        private System.Windows.Forms.RadioButton rbtnSecond;
        /// <summary>
        /// Grey colour of the dotted line drawn in OnPaint.
        /// </summary>
        Color LineForeColor = Color.FromArgb(153, 153, 153);

        public ColumnFilterRadioControl(PhoenixConditionObject condition,
            int condtionIndex, IEnumerable<ConditionObject> conditionObject)
            : base(condition, condtionIndex, conditionObject)
        {
            InitializeComponent();

            InitControls();

            InitData();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Draws a dotted separator at y = 58, inset 10 pixels from each side.
            Pen p = new Pen(LineForeColor, 1f);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // The line spans the current width, so it follows any widening done in InitControls.
            pe.Graphics.DrawLine(p, new Point(10, 58), new Point(this.Width - 10, 58));
        }

        private void InitControls()
        {
            // Widens the control so the title, the icon and a 30-pixel margin fit.
            int x = lblTitle.Location.X + lblTitle.Width + pictureBox1.Width + 30;
            // Example: a title at X 10 that is 120 wide, plus a 16-pixel icon and the margin,
            // needs 176 pixels. The width only ever grows here and never shrinks.
            if (x > this.Width)
            {
                this.Width = x;
            }
            // "All" stays checked when no saved value matches either option.
            rbtnAll.Checked = true;

            // The collection must hold at least two items, or ElementAt throws. Items beyond the
            // second are not shown.
            Collection = ColumnFilterUtil.GetCollectionByValueType(phoenixCondition.ValueObject.ValueType);
            var firstItem = Collection.ElementAt(0);
            rbtnFirst.Text = firstItem.Name;
            rbtnFirst.Tag = firstItem.Value;

            var secondItem = Collection.ElementAt(1);
            rbtnSecond.Text = secondItem.Name;
            rbtnSecond.Tag = secondItem.Value;
        }

        private void InitData()
        {
            if (existConditions == null ||
                existConditions.Count() == 0)
            {
                return;
            }

            // Only the first saved condition and the first of its values are read.
            var firstCondtion = existConditions.FirstOrDefault();
            var values = firstCondtion.Value as IEnumerable<object>;

            // object.Equals falls back to the tag's own Equals, so a saved value of a different
            // type than the collection's value (a long against an int, for instance) does not
            // match, and All stays checked.
            if (Equals(rbtnFirst.Tag, values.FirstOrDefault()))
            {
                rbtnFirst.Checked = true;
            }

            // Both checks run. If both tags equal the value, the second button ends up checked,
            // because checking a radio button unchecks the others in the same container.
            if (Equals(rbtnSecond.Tag, values.FirstOrDefault()))
            {
                rbtnSecond.Checked = true;
            }
        }

        protected override void BuildCondition()
        {
            IList<object> newValues = new List<object>();
            // At most one of the two buttons is checked, so newValues holds zero or one tag.
            if (rbtnFirst.Checked)
            {
                newValues.Add(rbtnFirst.Tag);
            }

            if (rbtnSecond.Checked)
            {
                newValues.Add(rbtnSecond.Tag);
            }

            // newValues is never null here. The count check skips the condition when "All" is
            // checked.
            if (newValues != null && newValues.Count() > 0)
            {
                ConditionObject columnFilterCondition;
                // One Equal condition whose Value is a list holding the chosen tag, the shape
                // InitData reads back.
                columnFilterCondition = new ConditionObject
                {
                    ValueObjectType = phoenixCondition.ValueObject.ValueType,
                    PropertyName = phoenixCondition.FieldObject.Value,
                    Operator = FilterComparer.Equal,
                    Value = newValues,
                };
                columnFilterConditions.Add(columnFilterCondition);
            }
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
        /// Designer layout: positions, sizes and texts come from the class's resources, and the
        /// three buttons are brought to the front in the order All, first, second.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnFilterRadioControl));
            this.rbtnAll = new System.Windows.Forms.RadioButton();
            this.rbtnFirst = new System.Windows.Forms.RadioButton();
            this.rbtnSecond = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Font = null;
            // 
            // rbtnAll
            // 
            this.rbtnAll.AccessibleDescription = null;
            this.rbtnAll.AccessibleName = null;
            resources.ApplyResources(this.rbtnAll, "rbtnAll");
            this.rbtnAll.BackgroundImage = null;
            this.rbtnAll.Font = null;
            this.rbtnAll.Name = "rbtnAll";
            this.rbtnAll.TabStop = true;
            this.rbtnAll.UseVisualStyleBackColor = true;
            // 
            // rbtnFirst
            // 
            this.rbtnFirst.AccessibleDescription = null;
            this.rbtnFirst.AccessibleName = null;
            resources.ApplyResources(this.rbtnFirst, "rbtnFirst");
            this.rbtnFirst.BackgroundImage = null;
            this.rbtnFirst.Font = null;
            this.rbtnFirst.Name = "rbtnFirst";
            this.rbtnFirst.TabStop = true;
            this.rbtnFirst.UseVisualStyleBackColor = true;
            // 
            // rbtnSecond
            // 
            this.rbtnSecond.AccessibleDescription = null;
            this.rbtnSecond.AccessibleName = null;
            resources.ApplyResources(this.rbtnSecond, "rbtnSecond");
            this.rbtnSecond.BackgroundImage = null;
            this.rbtnSecond.Font = null;
            this.rbtnSecond.Name = "rbtnSecond";
            this.rbtnSecond.TabStop = true;
            this.rbtnSecond.UseVisualStyleBackColor = true;
            // 
            // ColumnFilterRadioControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.rbtnSecond);
            this.Controls.Add(this.rbtnFirst);
            this.Controls.Add(this.rbtnAll);
            this.Font = null;
            this.Name = "ColumnFilterRadioControl";
            this.Controls.SetChildIndex(this.rbtnAll, 0);
            this.Controls.SetChildIndex(this.rbtnFirst, 0);
            this.Controls.SetChildIndex(this.rbtnSecond, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
