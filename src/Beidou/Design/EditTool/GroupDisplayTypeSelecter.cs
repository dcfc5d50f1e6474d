/*
 * Dialog that turns an ad group's display type into three check boxes and back. The constructor
 * converts the incoming value to text with BeidouObjectUtils.GetDisplayType and ticks each box
 * whose constant appears in that text. DisplayType joins the ticked constants with "+" and
 * converts that text back through the same utility. OK closes the dialog with OK only after
 * btnOK_Click's checks pass; Cancel closes it through its own DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Edits an ad group's display type: fixed, floating and patch, any combination of at least
    /// one. Patch alone may only be chosen when the caller allows it (canSelectOnlyPatch). The
    /// group handed in names the dialog (null when several groups are edited). DisplayType gives
    /// the choice back.
    /// </summary>
    public class GroupDisplayTypeSelecter : SageForm
    {
        private const string FixedText = "固定";
        private const string FloatText = "悬浮";
        private const string PatchText = "贴片";

        /// <summary>
        /// Set once by the constructor and read only by btnOK_Click.
        /// </summary>
        private readonly bool canSelectOnlyPatch;
        private CheckBox cbFixed;
        private CheckBox cbFloat;
        private CheckBox cbPatch;
        private Button btnOK;
        private Button btnCancel;

        public GroupDisplayTypeSelecter(AdgroupDisplayTypes displayType, SEMObjectBase adgroup, bool canSelectOnlyPatch)
        {
            InitializeComponent();
            this.canSelectOnlyPatch = canSelectOnlyPatch;
            // A zero value becomes an empty string, so no box is ticked. Any other value is
            // matched by substring, so a text that holds two of the constants ticks both boxes.
            string text = displayType == 0 ? string.Empty : BeidouObjectUtils.GetDisplayType(displayType);
            this.cbFixed.Checked = text.Contains(FixedText);
            this.cbFloat.Checked = text.Contains(FloatText);
            this.cbPatch.Checked = text.Contains(PatchText);
            if (adgroup != null)
            {
                this.Text = this.Text + " - " + adgroup.Name;
            }
            // btnOK carries no DialogResult, so this handler is the only way the dialog closes
            // with OK, whether the button is clicked or Enter triggers it through AcceptButton.
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// The display types ticked.
        /// </summary>
        public AdgroupDisplayTypes DisplayType
        {
            get
            {
                List<string> parts = new List<string>();
                if (this.cbFixed.Checked)
                {
                    parts.Add(FixedText);
                }
                if (this.cbFloat.Checked)
                {
                    parts.Add(FloatText);
                }
                if (this.cbPatch.Checked)
                {
                    parts.Add(PatchText);
                }
                // With no ticks the result is 0, and GetDisplayType is not called. Otherwise the
                // text is always built in the order fixed, float, patch: for example, fixed and
                // patch ticked give FixedText + "+" + PatchText, whatever order they were ticked
                // in.
                return parts.Count == 0 ? (AdgroupDisplayTypes)0 : BeidouObjectUtils.GetDisplayType(string.Join("+", parts.ToArray()));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.cbFixed.Checked && !this.cbFloat.Checked && !this.cbPatch.Checked)
            {
                SageMessageBox.Show(this, "请至少选择一种展现方式。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Patch alone is refused only when canSelectOnlyPatch is false. Patch together with
            // fixed or float always passes, and after either warning the dialog stays open.
            if (!this.canSelectOnlyPatch && this.cbPatch.Checked && !this.cbFixed.Checked && !this.cbFloat.Checked)
            {
                SageMessageBox.Show(this, "不能只选择贴片展现方式。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cbFixed = new CheckBox();
            this.cbFloat = new CheckBox();
            this.cbPatch = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // cbFixed
            // 
            this.cbFixed.AutoSize = true;
            this.cbFixed.Location = new Point(20, 16);
            this.cbFixed.Name = "cbFixed";
            this.cbFixed.TabIndex = 0;
            this.cbFixed.Text = FixedText;
            // 
            // cbFloat
            // 
            this.cbFloat.AutoSize = true;
            this.cbFloat.Location = new Point(20, 42);
            this.cbFloat.Name = "cbFloat";
            this.cbFloat.TabIndex = 1;
            this.cbFloat.Text = FloatText;
            // 
            // cbPatch
            // 
            this.cbPatch.AutoSize = true;
            this.cbPatch.Location = new Point(20, 68);
            this.cbPatch.Name = "cbPatch";
            this.cbPatch.TabIndex = 2;
            this.cbPatch.Text = PatchText;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(40, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(125, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            // 
            // GroupDisplayTypeSelecter
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 141);
            this.Controls.Add(this.cbFixed);
            this.Controls.Add(this.cbFloat);
            this.Controls.Add(this.cbPatch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupDisplayTypeSelecter";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "展现方式";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
