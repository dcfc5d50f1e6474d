/*
 * Builds a dialog with a combo of four target types and a group box holding three behaviour check
 * boxes and a day count. The constructor seeds the controls from the first group it is given. It
 * then wires every control change to UpdateEnabled, which greys out the box unless the
 * keyword-interest type is chosen, and greys out the day count when CT is the only ticked
 * behaviour. OK runs a check before closing, and Cancel closes through the form's CancelButton.
 * The caller reads ComboResult, CheckResult and AliveDaysResult once the dialog is closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Edits the behaviour targeting of one or several ad groups: the target type, and for the
    /// keyword-interest type which behaviours count (AdGroupQueryType, flags of
    /// AdgroupQueryInfoType) and for how many days a behaviour stays alive (QTAliveDays; not used
    /// when only the current browsing counts). ComboResult, CheckResult and AliveDaysResult give
    /// the choice back.
    /// </summary>
    public class BeidouBehaviorEditor : SageForm
    {
        private const int DefaultAliveDays = 30;
        /// <summary>
        /// Sets the order of the combo items. The constructor looks the given type up here, so a
        /// type missing from this array opens as None at index 0.
        /// </summary>
        private static readonly AdgroupTargetInfoType[] TargetTypes =
        {
            AdgroupTargetInfoType.None, AdgroupTargetInfoType.Query, AdgroupTargetInfoType.Retargeting, AdgroupTargetInfoType.Visiting
        };

        private Label lblType;
        private ComboBox cbType;
        private GroupBox gbQuery;
        private CheckBox cbQueryBehavior;
        private CheckBox cbCT;
        private CheckBox cbHCT;
        private Label lblAliveDays;
        private NumericUpDown nudAliveDays;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Edits one ad group, opening with its values.
        /// </summary>
        public BeidouBehaviorEditor(BeidouAdGroup group)
            : this(group == null ? new List<BeidouAdGroup>() : new List<BeidouAdGroup> { group },
                   group == null ? AdgroupTargetInfoType.None : group.AdGroupTargetType)
        {
        }

        /// <summary>
        /// Edits several ad groups, opening with targetType and the query values of the first
        /// group.
        /// </summary>
        public BeidouBehaviorEditor(List<BeidouAdGroup> groups, AdgroupTargetInfoType targetType)
        {
            InitializeComponent();
            foreach (AdgroupTargetInfoType type in TargetTypes)
            {
                this.cbType.Items.Add(new TypeItem(type));
            }
            // Array.IndexOf returns -1 for a type that is not listed, and the next line turns that
            // into the first entry.
            int index = Array.IndexOf(TargetTypes, targetType);
            this.cbType.SelectedIndex = index < 0 ? 0 : index;

            // Only the first group's mask and day count are read; any further groups in the list
            // do not change the opening state.
            BeidouAdGroup first = groups == null ? null : groups.FirstOrDefault();
            int queryType = first == null ? 7 : first.AdGroupQueryType;
            this.cbQueryBehavior.Checked = (queryType & (int)AdgroupQueryInfoType.QueryBehavior) != 0;
            this.cbCT.Checked = (queryType & (int)AdgroupQueryInfoType.CT) != 0;
            this.cbHCT.Checked = (queryType & (int)AdgroupQueryInfoType.HCT) != 0;
            // A missing group or a null QTAliveDays opens with 30 days. The next line clamps the
            // value into the spinner's 1 to 30 range, so 45 opens as 30 and 0 opens as 1.
            int aliveDays = first != null && first.QTAliveDays.HasValue ? first.QTAliveDays.Value : DefaultAliveDays;
            this.nudAliveDays.Value = Math.Max(this.nudAliveDays.Minimum, Math.Min(this.nudAliveDays.Maximum, aliveDays));

            // Handlers are attached only after the controls are seeded, so the seeding does not
            // fire them; the single call below sets the first enabled state.
            this.cbType.SelectedIndexChanged += (sender, e) => UpdateEnabled();
            this.cbCT.CheckedChanged += (sender, e) => UpdateEnabled();
            this.cbQueryBehavior.CheckedChanged += (sender, e) => UpdateEnabled();
            this.cbHCT.CheckedChanged += (sender, e) => UpdateEnabled();
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            UpdateEnabled();
        }

        /// <summary>
        /// The target type chosen.
        /// </summary>
        public AdgroupTargetInfoType ComboResult
        {
            // Every item is a TypeItem and the constructor always selects an index, so
            // SelectedItem is set whenever this is read.
            get { return ((TypeItem)this.cbType.SelectedItem).Type; }
        }

        /// <summary>
        /// The behaviours chosen for the keyword-interest type (flags of AdgroupQueryInfoType).
        /// </summary>
        public int CheckResult
        {
            get
            {
                // ORs together the flags of the ticked boxes: with CT and HCT ticked the result is
                // CT | HCT, and with none ticked it is 0.
                int result = 0;
                if (this.cbQueryBehavior.Checked)
                {
                    result |= (int)AdgroupQueryInfoType.QueryBehavior;
                }
                if (this.cbCT.Checked)
                {
                    result |= (int)AdgroupQueryInfoType.CT;
                }
                if (this.cbHCT.Checked)
                {
                    result |= (int)AdgroupQueryInfoType.HCT;
                }
                return result;
            }
        }

        /// <summary>
        /// The days a behaviour stays alive.
        /// </summary>
        public int? AliveDaysResult
        {
            // Reads the spinner whether or not it is enabled, so a value comes back even while the
            // control is greyed.
            get { return (int)this.nudAliveDays.Value; }
        }

        private void UpdateEnabled()
        {
            bool query = this.ComboResult == AdgroupTargetInfoType.Query;
            this.gbQuery.Enabled = query;
            // For the Query type, the day count is off only when the mask is exactly CT; CT with
            // another flag, or no flag at all, leaves it on.
            this.nudAliveDays.Enabled = query && this.CheckResult != (int)AdgroupQueryInfoType.CT;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The Query type with no behaviour ticked shows a warning and keeps the dialog open.
            // Other types close without looking at the boxes.
            if (this.ComboResult == AdgroupTargetInfoType.Query && this.CheckResult == 0)
            {
                SageMessageBox.Show(this, "请至少选择一种行为。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ToString supplies the text shown in the combo, taken from BeidouObjectUtils, while
        /// SelectedItem still yields the enum value.
        /// </summary>
        private class TypeItem
        {
            public TypeItem(AdgroupTargetInfoType type)
            {
                this.Type = type;
            }

            public AdgroupTargetInfoType Type { get; private set; }

            public override string ToString()
            {
                return BeidouObjectUtils.GetTargetInfoType(this.Type);
            }
        }

        private void InitializeComponent()
        {
            this.lblType = new Label();
            this.cbType = new ComboBox();
            this.gbQuery = new GroupBox();
            this.cbQueryBehavior = new CheckBox();
            this.cbCT = new CheckBox();
            this.cbHCT = new CheckBox();
            this.lblAliveDays = new Label();
            this.nudAliveDays = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.gbQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAliveDays)).BeginInit();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(12, 14);
            this.lblType.Name = "lblType";
            this.lblType.Text = "推广目标：";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Location = new Point(90, 10);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(218, 21);
            this.cbType.TabIndex = 0;
            // 
            // gbQuery
            // 
            this.gbQuery.Controls.Add(this.cbQueryBehavior);
            this.gbQuery.Controls.Add(this.cbCT);
            this.gbQuery.Controls.Add(this.cbHCT);
            this.gbQuery.Controls.Add(this.lblAliveDays);
            this.gbQuery.Controls.Add(this.nudAliveDays);
            this.gbQuery.Location = new Point(12, 42);
            this.gbQuery.Name = "gbQuery";
            this.gbQuery.Size = new Size(296, 120);
            this.gbQuery.Text = "关注指定关键词";
            // 
            // cbQueryBehavior
            // 
            this.cbQueryBehavior.AutoSize = true;
            this.cbQueryBehavior.Location = new Point(10, 20);
            this.cbQueryBehavior.Name = "cbQueryBehavior";
            this.cbQueryBehavior.Text = BeidouObjectUtils.GetTargetQueryInfoType(AdgroupQueryInfoType.QueryBehavior);
            // 
            // cbCT
            // 
            this.cbCT.AutoSize = true;
            this.cbCT.Location = new Point(10, 44);
            this.cbCT.Name = "cbCT";
            this.cbCT.Text = BeidouObjectUtils.GetTargetQueryInfoType(AdgroupQueryInfoType.CT);
            // 
            // cbHCT
            // 
            this.cbHCT.AutoSize = true;
            this.cbHCT.Location = new Point(10, 68);
            this.cbHCT.Name = "cbHCT";
            this.cbHCT.Text = BeidouObjectUtils.GetTargetQueryInfoType(AdgroupQueryInfoType.HCT);
            // 
            // lblAliveDays
            // 
            this.lblAliveDays.AutoSize = true;
            this.lblAliveDays.Location = new Point(10, 94);
            this.lblAliveDays.Name = "lblAliveDays";
            this.lblAliveDays.Text = "有效天数：";
            // 
            // nudAliveDays
            // 
            this.nudAliveDays.Location = new Point(90, 91);
            this.nudAliveDays.Maximum = 30;
            this.nudAliveDays.Minimum = 1;
            this.nudAliveDays.Name = "nudAliveDays";
            this.nudAliveDays.Size = new Size(60, 20);
            this.nudAliveDays.Value = DefaultAliveDays;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(152, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // BeidouBehaviorEditor
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 209);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.gbQuery);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouBehaviorEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "行为定向";
            this.gbQuery.ResumeLayout(false);
            this.gbQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAliveDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
