/*
 * A WinForms editor panel for exclude-word objects, with one label and one text input editor tied
 * to the current selection. Four overrides handle the none, single, multiple and all selection
 * modes. Each one raises ignoreEvent while it works, points the input at the selection, and sets
 * the input's Enabled and ReadOnly from lock state and, for a single object, from whether that
 * object is new. The append and replace dialogs edit the same selection, then report a change and
 * reload the panel's values.
 */
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    public class ExcludeWordEditorControl : SEMObjectGenericNoControlEditorBase
    {
        private IContainer components;
        private Label labQTWordTitle;
        private BeidouExcludeTextInputEditor txtQTWordName;

        public ExcludeWordEditorControl(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
        {
            // InitializeComponent has to run first so that txtQTWordName exists before the base
            // binding touches the controls.
            this.InitializeComponent();

            base.BindControlData();
        }

        public ExcludeWordEditorControl()
            : this(null, null)
        {
        }

        /// <summary>
        /// 获取焦点处理默认提示
        /// </summary>
        private void txtQTWordName_GotFocus(Object sender, EventArgs e)
        {
            // Only text that exactly matches the default prompt is cleared, so anything the user
            // typed is kept on refocus.
            if (txtQTWordName.Text == this.txtQTWordName.GetDefaultText())
            {
                this.txtQTWordName.Text = String.Empty;
            }
        }

        protected override void SetAllModeControlValue()
        {
            // The flag stays raised until the end of the method, covering every control change
            // made while loading values.
            ignoreEvent = true;

            string explainText = string.Empty;

            SelectedObject sourceSEMObject = this.selectObject as SelectedObject;

            SEMObjectBase baseObject = sourceSEMObject.ActiveObject;

            txtQTWordName.SetSource(sourceSEMObject);

            string statusText = BeidouObjectUtils.GetMaterialStatusText(sourceSEMObject);

            //有锁定
            if (sourceSEMObject.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false, false, false);
                this.SetLabelStatus(false);
            }
            else
            {
                this.SetControlStatus(false, false, true);
                this.SetLabelStatus(true);
            }

            ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject sourceSEMObject = this.selectObject as SelectedObject;

            SEMObjectBase baseObject = sourceSEMObject.ActiveObject;

            txtQTWordName.SetSource(sourceSEMObject);

            // With no selection, the input is always disabled and not read-only.
            this.SetControlStatus(false, false, false);
            this.SetLabelStatus(false);

            ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            // Multi-selection uses the all-mode rules, including the lock check across every
            // selected object.
            this.SetAllModeControlValue();
        }

        protected override void SetSingleModeControlValue()
        {
            ignoreEvent = true;

            SelectedObject sourceSEMObject = this.selectObject as SelectedObject;

            BeidouExcludeWord activeObject = sourceSEMObject.ActiveObject as BeidouExcludeWord;

            txtQTWordName.SetSource(sourceSEMObject);

            if (SEMObjectDesignUtils.IsLocked(activeObject))
            {
                this.SetControlStatus(false, false, false);
                this.SetLabelStatus(false);
            }
            else
            {
                // An unlocked single word is enabled, but it is editable only while its status is
                // New. For example, a freshly added word gives ReadOnly false, while any other
                // status gives ReadOnly true.
                this.SetControlStatus(true, activeObject.LocalStatus != SEMObjectStatus.New, true);
                this.SetLabelStatus(true);
            }

            ignoreEvent = false;
        }

        private void SetMatchModelText()
        {
        }

        private void updateMatchModelStatus()
        {

        }

        private void SetControlStatus(bool name, bool nameReadOnly, bool commonStatus)
        {
            // The guard keeps mode updates that arrive after disposal from touching controls that
            // no longer exist.
            if (!IsDisposed)
            {
                this.txtQTWordName.ReadOnly = nameReadOnly;
                this.txtQTWordName.Enabled = name;

                this.updateMatchModelStatus();
            }
        }

        private void SetLabelStatus(bool enable)
        {
        }

        public override void SelectedEditorControl(string propertyName)
        {

            // Enum.Parse throws if propertyName is not a BeidouQTWordProperty member. Any value
            // other than QTWordName selects no control.
            BeidouQTWordProperty property = (BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), propertyName);
            Control control;
            switch (property)
            {
                case BeidouQTWordProperty.QTWordName:
                    control = this.txtQTWordName;
                    break;
                default:
                    control = null;
                    break;
            }
            // A null control goes to the base when the property is not QTWordName.
            base.SelectedEditorControl(control);
        }

        private void lblReplaceText_Click(object sender, EventArgs e)
        {
            using (BeidouAdvancedReplaceTextDialog dlg = new BeidouAdvancedReplaceTextDialog(this.selectObject as SelectedObject))
            {
                // OnSEMObjectAdded runs whatever the dialog returns, so closing it without changes
                // still reports a change.
                dlg.ShowDialog();

                //添加变更
                this.OnSEMObjectAdded();
            }

            // The refresh comes after the dialog is disposed, so the panel shows the selection as
            // the dialog left it.
            this.SetControlValue();
        }

        private void lblAppendText_Click(object sender, EventArgs e)
        {
            using (BeidouAdvancedAppendTextDialog dlg = new BeidouAdvancedAppendTextDialog(this.selectObject as SelectedObject))
            {
                dlg.ShowDialog();

                //添加变更
                this.OnSEMObjectAdded();
            }

            this.SetControlValue();
        }

        public override void ShowAdvancedAppendText()
        {
            // The handler ignores sender and args, so passing nulls is enough to reuse it.
            this.lblAppendText_Click(null, null);
        }

        public override void ShowAdvancedReplaceText()
        {
            this.lblReplaceText_Click(null, null);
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
        /// The input binds to the Name property, refuses empty values, and caps text at 256
        /// characters. It is anchored left and right so it stretches with the panel's width.
        /// </summary>
        private void InitializeComponent()
        {
            this.labQTWordTitle = new Label();
            this.txtQTWordName = new BeidouExcludeTextInputEditor();
            this.SuspendLayout();
            // 
            // labQTWordTitle
            // 
            this.labQTWordTitle.AccessibleDescription = "labQTWordTitle";
            this.labQTWordTitle.AccessibleName = "labQTWordTitle";
            this.labQTWordTitle.AutoSize = true;
            this.labQTWordTitle.ForeColor = Color.DimGray;
            this.labQTWordTitle.ImeMode = ImeMode.NoControl;
            this.labQTWordTitle.Location = new Point(11, 12);
            this.labQTWordTitle.Name = "labQTWordTitle";
            this.labQTWordTitle.Size = new Size(53, 12);
            this.labQTWordTitle.TabIndex = 277;
            this.labQTWordTitle.Text = "关键词：";
            // 
            // txtQTWordName
            // 
            this.txtQTWordName.AccessibleName = "txtQTWordName";
            this.txtQTWordName.PropertyName = BeidouExcludeWordProperty.Name.ToString();
            this.txtQTWordName.AllowNullValue = false;
            this.txtQTWordName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtQTWordName.DefaultMultiDisplayText = null;
            this.txtQTWordName.DefaultSingleDisplayText = null;
            this.txtQTWordName.GetMultiDefaultValueFunc = null;
            this.txtQTWordName.GetMultiDefaultValueLeaveFunc = null;
            this.txtQTWordName.GetSignDefaultValueFunc = null;
            this.txtQTWordName.Location = new Point(101, 9);
            this.txtQTWordName.MaxByteLength = 0;
            this.txtQTWordName.MaxDouble = null;
            this.txtQTWordName.MaxLength = 256;
            this.txtQTWordName.MinDouble = null;
            this.txtQTWordName.Name = "txtQTWordName";
            this.txtQTWordName.Size = new Size(467, 21);
            this.txtQTWordName.TabIndex = 281;
            // 
            // ExcludeWordEditorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtQTWordName);
            this.Controls.Add(this.labQTWordTitle);
            this.Name = "ExcludeWordEditorControl";
            this.Size = new Size(800, 68);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
