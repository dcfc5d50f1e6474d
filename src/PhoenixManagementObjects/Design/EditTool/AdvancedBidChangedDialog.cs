/*
 * Raises or lowers the bid prices of the selected keywords in one batch, by a percentage or a
 * fixed amount, with an optional ceiling on increases or floor on decreases. The two radio buttons
 * pick the direction, and their handlers enable only that side's controls and re-derive the state
 * of the limit controls. On Change, each keyword's starting price is taken from the keyword, else
 * from its ad group's maximum price, else 0. Each price is then adjusted, clamped, rounded to two
 * decimals and turned into null when it is zero. The list of results, in the same order as the
 * selected objects, goes to the object manager on a background task while the UI thread waits, and
 * then the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement;
using System.Threading;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared;
namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class AdvancedBidChangedDialog : SageForm
    {
        #region Fileds
        /// <summary>
        /// Source of the batch: its SEMObjects list supplies the starting prices and is also the
        /// list passed to UpdateObjects. Each entry is cast to PhoenixOrderItem, and each item's
        /// Parent is cast to PhoenixAdGroup.
        /// </summary>
        private SelectedObject selectedObject;
        private IContainer components;
        private Label lblTitle;
        private SageButton btnChange;
        private SageButton btnCancel;
        private RadioButton rbIncrease;
        private NumericUpDown txtIncreaseValue;
        private ComboBox cbIncreaseType;
        private CheckBox cboxMaxValue;
        private NumericUpDown txtMaxValue;
        private NumericUpDown txtMinValue;
        private CheckBox cboxMinValue;
        private ComboBox cbDecreaseType;
        private NumericUpDown txtDecreaseValue;
        private RadioButton rbDecrease;
        private Label labMaxLimit;
        private Label labMinLimit;
        private Label labMaxLimitMessage;
        private Label labMinLimitMessage;
        #endregion

        public AdvancedBidChangedDialog(SelectedObject selectedObject)
        {
            // The designer controls must exist before the GotFocus and Closed handlers can be
            // attached to them.
            InitializeComponent();
            this.selectedObject = selectedObject;
            this.txtIncreaseValue.GotFocus += txtIncreaseValue_GotFocus;
            this.txtDecreaseValue.GotFocus += txtDecreaseValue_GotFocus;
            this.Closed += AdvancedBidChangedDialog_Closed;

        }

        void txtDecreaseValue_GotFocus(object sender, EventArgs e)
        {
            // Puts the caret after the last character instead of selecting the text, so typing
            // appends to the current value.
            txtDecreaseValue.Select(txtDecreaseValue.Text.Length, 0);
        }

        void txtIncreaseValue_GotFocus(object sender, EventArgs e)
        {
            txtIncreaseValue.Select(txtIncreaseValue.Text.Length, 0);
        }

        void AdvancedBidChangedDialog_Closed(object sender, EventArgs e)
        {
            // Pairs with the FormLoad call in OnLoad, so the singleton sees both the opening and
            // the closing of this dialog.
            FormMemoryStorageManager.GetInstance().FormClose(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting this raises rbIncrease_CheckedChanged, which disables the decrease-side
            // controls before the dialog is first shown.
            this.rbIncrease.Checked = true;
            this.cbIncreaseType.Items.Add(SR.EditTool_AdvancedBidChanged_Percent);
            this.cbIncreaseType.Items.Add(SR.EditTool_AdvancedBidChanged_CurrencyType);
            this.cbDecreaseType.Items.Add(SR.EditTool_AdvancedBidChanged_Percent);
            this.cbDecreaseType.Items.Add(SR.EditTool_AdvancedBidChanged_CurrencyType);
            // Both combo boxes start on the percent entry. Selecting it on the decrease side
            // raises cbDecreaseType_SelectedIndexChanged, which caps the decrease value at 100.
            this.cbIncreaseType.SelectedIndex = 0;
            this.cbDecreaseType.SelectedIndex = 0;
            FormMemoryStorageManager.GetInstance().FormLoad(this);
            // The radio state is checked again after FormLoad, and whichever side is active gets
            // tab index 0 and the caret at the end of its value.
            if (rbIncrease.Checked)
            {
                txtIncreaseValue.TabIndex = 0;
                txtIncreaseValue.Select(txtIncreaseValue.Text.Length, 0);

            }
            else if (rbDecrease.Checked)
            {
                txtDecreaseValue.TabIndex = 0;
                txtDecreaseValue.Select(txtDecreaseValue.Text.Length, 0);

            }
        }
        private void rbIncrease_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIncrease.Checked)
            {
                this.txtDecreaseValue.Enabled = this.cbDecreaseType.Enabled =
                    this.cboxMinValue.Enabled = this.txtMinValue.Enabled = this.labMinLimit.Enabled= false;
                this.txtIncreaseValue.Enabled = this.cbIncreaseType.Enabled =
                    this.cboxMaxValue.Enabled = true;
                this.txtIncreaseValue.Focus();
            }
            // Disabling the checkbox does not raise its CheckedChanged event, so the handler is
            // called directly. It re-derives the enabled state of the max value box and its label,
            // and whether the max message is shown.
            cboxMaxValue_CheckedChanged(null, EventArgs.Empty);
        }

        private void rbDecrease_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbDecrease.Checked)
            {
                this.txtIncreaseValue.Enabled = this.cbIncreaseType.Enabled =
                    this.cboxMaxValue.Enabled = this.txtMaxValue.Enabled = this.labMaxLimit.Enabled = false;
                this.txtDecreaseValue.Enabled = this.cbDecreaseType.Enabled =
                    this.cboxMinValue.Enabled = true;
                this.txtDecreaseValue.Focus();
            }
            // Mirror of the increase case: re-derives the min-limit controls after the decrease
            // side is enabled or disabled.
            cboxMinValue_CheckedChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Returns one starting price per object, in list order. A keyword's own Price wins even
        /// when it is 0; otherwise the ad group's MaxPrice is used, otherwise 0. For example, Price
        /// null and MaxPrice 2.5 give 2.5.
        /// </summary>
        private static List<double> PrepareAllKeywordsPrice(List<SEMObjectBase> changeList)
        {

            List<double> allKeywordsPrice = new List<double>();
            foreach (SEMObjectBase semObject in changeList)
            {
                PhoenixOrderItem keyword = semObject as PhoenixOrderItem;

                if (keyword.Price != null) // 关键词在关键词设置有价格，无论是大于0还是等于0
                {
                    allKeywordsPrice.Add(keyword.Price.Value);
                }
                else
                {
                    PhoenixAdGroup adgroup = keyword.Parent as PhoenixAdGroup;
                    if (adgroup.MaxPrice != null)
                    {
                        allKeywordsPrice.Add(adgroup.MaxPrice.Value);
                    }
                    else
                    {
                        allKeywordsPrice.Add(0);
                    }

                }

            }
            return allKeywordsPrice;

        }
        /// <summary>
        /// 因为是根据当前价格进行的批量计算，有些对象在批量修改的过程中，与实际上的前一次批量修改操作的价格差别，
        /// 做一个批量操作，只会修改那些通过这一次运算，能得到设定的最高价或者最低价的结果的对象。其它的就没有修改。
        /// 需求确认，这个是正常的，因为这些通过这次批量修改设定的新价格说不定是几轮后的价格，而之前的那几轮修改过程中，关键词已经被修改成了这个最大值或者最小值。
        /// 因为不知道之前的轮次修改计算过程，只知道当前的结果是否有进行修改来设定上下限，{20,10} 第一次修改为 900% 会变成 {182,61} 而10会在第一次修改就变成了60。然后，10不会再被修改到182,因为通过第二次修改 10 * (900%/低于低线的价格60)也不会得到182。
        /// 这个实际上不好像用户解释。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            List<SEMObjectBase> changeList = selectedObject.SEMObjects;
            List<double> currentKeywordsPrice = PrepareAllKeywordsPrice(changeList);
            // An empty selection shows the invalid-edit message and stops before any confirmation
            // or update.
            if (0 == changeList.Count)
            {
                EditToolUtils.ShowInvalidAdvancedEditMessage();
                return;
            }

            // 显示批量改价提示
            if (!EditToolUtils.ConfirmAdvancedEdit(changeList.Count))
            {
                // The user declined the confirmation, so no price is computed or changed.
                return;
            }

            // The wait cursor stays up through the calculation and the blocking wait for the
            // update, and it is disposed before the dialog closes.
            using (WaitCursor cur = new WaitCursor(this))
            {
                #region 计算批量调价的结果值
                // Holds one entry per object, at the same index as changeList. A null entry means
                // the price is stored as empty rather than as 0.
                List<double?> results = new List<double?>();
                if (rbIncrease.Checked)
                {
                    double threshold = (double)txtIncreaseValue.Value;
                    if (cbIncreaseType.Text == SR.EditTool_AdvancedBidChanged_Percent)//按百分比计算
                    {
                        // For example, 20 percent gives a factor of 1.2, so 1.50 becomes 1.80.
                        double factor = 1 + threshold / 100.0;
                        foreach (double currentKeywordPrice in currentKeywordsPrice)
                        {
                            double itemValue = currentKeywordPrice;
                            double? value = itemValue * factor;
                            //如果设定了上限，则进行相关逻辑检查
                            value = cboxMaxValue.Checked ? (value.GetValueOrDefault() > (double)txtMaxValue.Value && value != null ? (double)txtMaxValue.Value : value) : value;
                            // Rounds to two decimals by formatting and parsing again. For example,
                            // 1.5996 becomes "1.60" and then 1.6.
                            value = double.Parse(((double)value.Value).ToString("0.00"));//对价格保留2位精度
                            results.Add((value == 0 && value != null) ? null : value);//如果添加的值为0，则保存在Cache中的值为null
                        }
                    }
                    else
                    {
                        // The fixed-amount increase adds the entered value to every starting
                        // price. For example, 0.30 added to 1.20 gives 1.50 before the ceiling is
                        // applied.
                        double changeVal = threshold;
                        foreach (double currentKeyworldPrice in currentKeywordsPrice)
                        {
                            double itemValue = currentKeyworldPrice;
                            double? value = itemValue + changeVal;
                            value = cboxMaxValue.Checked ? (value.GetValueOrDefault() > (double)txtMaxValue.Value && value != null ? (double)txtMaxValue.Value : value) : value;
                            value = double.Parse(((double)value.Value).ToString("0.00"));
                            results.Add((value == 0 && value != null) ? null : value);
                        }
                    }
                }
                else
                {
                    double threshold = (double)txtDecreaseValue.Value;
                    if (cbDecreaseType.Text == SR.EditTool_AdvancedBidChanged_Percent)
                    {
                        // The decrease percent is capped at 100, so the factor runs from 1 down to
                        // 0. At 100 percent every price becomes 0 and is then stored as null.
                        double factor = 1 - threshold / 100.0;
                        foreach (double currentKeyworldPrice in currentKeywordsPrice)
                        {
                            double itemValue = currentKeyworldPrice;
                            double? value = itemValue * factor;
                            // With a floor ticked, anything below it is raised to the floor.
                            // Without a floor, negative results are set to 0. For example, a floor
                            // of 0.30 turns 0.12 into 0.30, and with no floor the same 0.12 is
                            // kept.
                            value = cboxMinValue.Checked ? (value.GetValueOrDefault() < (double)txtMinValue.Value && value != null ? (double)txtMinValue.Value : value) : (((double)value.GetValueOrDefault() < 0 && value != null) ? 0 : value);
                            value = double.Parse(((double)value.Value).ToString("0.00"));//对价格保留2位精度
                            value = (value == 0 && value != null) ? null : value;
                            results.Add(value);
                        }
                    }
                    else
                    {
                        // The amount is negated so the same addition path as the increase case
                        // lowers the price. For example, 1.50 minus 2.00 gives -0.50, which
                        // becomes 0 (and then null) when no floor is set.
                        double changeVal = -threshold;
                        foreach (double currentKeyworldPrice in currentKeywordsPrice)
                        {
                            double itemValue = currentKeyworldPrice;
                            double? value = itemValue + changeVal;
                            value = cboxMinValue.Checked ? (value.GetValueOrDefault() < (double)txtMinValue.Value && value != null ? (double)txtMinValue.Value : value) : (((double)value.GetValueOrDefault() < 0 && value != null) ? 0 : value);
                            value = double.Parse(((double)value.Value).ToString("0.00"));
                            value = (value == 0 && value != null) ? null : value;
                            results.Add(value);
                        }
                    }
                } 
                #endregion

                // Starts unsignaled, so WaitOne below blocks the UI thread until the background
                // update has finished.
                AutoResetEvent autoEvent = new AutoResetEvent(false);
                TaskRunner.TaskRunnerInstance.RunAction(() =>
                                                        {
                                                            try
                                                            {
                                                                // The worker thread takes the application's chosen
                                                                // culture, so UpdateObjects runs under the same
                                                                // culture settings as the UI.
                                                                Thread.CurrentThread.CurrentCulture =
                                                                Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                                                                // Sets the Price property of each object in
                                                                // changeList to the result at the same index.
                                                                SEMObjectManagementManager.Manager.UpdateObjects(changeList, "Price", results);
                                                            }
                                                            finally
                                                            {
                                                                // Signalling in finally means the UI thread is
                                                                // released even if UpdateObjects throws; without it
                                                                // the dialog would hang in WaitOne.
                                                                autoEvent.Set();
                                                            }
                                                        }, false,
                                                            true, true);

                autoEvent.WaitOne();
            }
            // The dialog closes only after the update has completed and the wait cursor has been
            // disposed.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cboxMaxValue_CheckedChanged(object sender, EventArgs e)
        {
            // The max value box and its label stay enabled only while the checkbox is both ticked
            // and enabled, so they go dark when the decrease side is active.
            this.txtMaxValue.Enabled = this.labMaxLimit.Enabled = this.cboxMaxValue.Checked && this.cboxMaxValue.Enabled;
            // The ceiling message is shown only while a ceiling is ticked in increase mode.
            this.labMaxLimitMessage.Visible = this.cboxMaxValue.Checked && this.rbIncrease.Checked;
            RefreshMaxLabMessage();
        }

        private void cboxMinValue_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMinValue.Enabled = this.labMinLimit.Enabled = this.cboxMinValue.Checked && this.cboxMinValue.Enabled;
            labMinLimitMessage.Visible = (cboxMinValue.Checked && rbDecrease.Checked);
            RefreshMinLabMessage();
        }

        private void cbDecreaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDecreaseType.Text == SR.EditTool_AdvancedBidChanged_Percent)
            {
                // Limiting the percentage to 100 keeps the decrease factor from going below 0.
                txtDecreaseValue.Maximum = 100;
            }
            else
            {
                // A fixed-amount decrease gets the same 999999 upper bound that the designer gives
                // the other value boxes.
                txtDecreaseValue.Maximum = 999999;
            }
        }

        /// <summary>
        /// This handler is attached to both TextChanged and ValueChanged, so the message follows
        /// the text while the user is still typing.
        /// </summary>
        private void txtMaxValue_ValueChanged(object sender, EventArgs e)
        {
            RefreshMaxLabMessage();
        }

        private void txtMinValue_ValueChanged(object sender, EventArgs e)
        {
            RefreshMinLabMessage();
        }

        private void RefreshMaxLabMessage()
        {
            // The message text is rebuilt from the box's current Text only while the limit label
            // is visible.
            if (labMaxLimit.Visible)
                labMaxLimitMessage.Text = SR.Advanced_Bid_Max_Limit_Message(this.txtMaxValue.Text);
        }

        private void RefreshMinLabMessage()
        {
            if (labMinLimit.Visible)
                labMinLimitMessage.Text = SR.Advanced_Bid_Min_Limit_Message(this.txtMinValue.Text);
        }


        private void NumericControl_Leave(object sender, EventArgs e)
        {
            NumericUpDown numericControl = sender as NumericUpDown;
            // Writing the committed Value back into Text makes the displayed number match the
            // Value that btnChange_Click reads.
            numericControl.Text = numericControl.Value.ToString();
        }
        #region Windows Form Designer generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs even when there is no components container, so the form's own
            // resources are still released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedBidChangedDialog));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnChange = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.rbIncrease = new System.Windows.Forms.RadioButton();
            this.txtIncreaseValue = new System.Windows.Forms.NumericUpDown();
            this.cbIncreaseType = new System.Windows.Forms.ComboBox();
            this.cboxMaxValue = new System.Windows.Forms.CheckBox();
            this.txtMaxValue = new System.Windows.Forms.NumericUpDown();
            this.txtMinValue = new System.Windows.Forms.NumericUpDown();
            this.cboxMinValue = new System.Windows.Forms.CheckBox();
            this.cbDecreaseType = new System.Windows.Forms.ComboBox();
            this.txtDecreaseValue = new System.Windows.Forms.NumericUpDown();
            this.rbDecrease = new System.Windows.Forms.RadioButton();
            this.labMaxLimit = new System.Windows.Forms.Label();
            this.labMinLimit = new System.Windows.Forms.Label();
            this.labMaxLimitMessage = new System.Windows.Forms.Label();
            this.labMinLimitMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtIncreaseValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecreaseValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnChange
            // 
            this.btnChange.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnChange.ExtraTextSize = new System.Drawing.Size(4, 0);
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbIncrease
            // 
            resources.ApplyResources(this.rbIncrease, "rbIncrease");
            this.rbIncrease.Name = "rbIncrease";
            this.rbIncrease.TabStop = true;
            this.rbIncrease.UseVisualStyleBackColor = true;
            this.rbIncrease.CheckedChanged += new System.EventHandler(this.rbIncrease_CheckedChanged);
            // 
            // txtIncreaseValue
            // 
            this.txtIncreaseValue.DecimalPlaces = 2;
            resources.ApplyResources(this.txtIncreaseValue, "txtIncreaseValue");
            this.txtIncreaseValue.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtIncreaseValue.Name = "txtIncreaseValue";
            this.txtIncreaseValue.Leave += new System.EventHandler(this.NumericControl_Leave);
            // 
            // cbIncreaseType
            // 
            this.cbIncreaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIncreaseType.FormattingEnabled = true;
            resources.ApplyResources(this.cbIncreaseType, "cbIncreaseType");
            this.cbIncreaseType.Name = "cbIncreaseType";
            // 
            // cboxMaxValue
            // 
            resources.ApplyResources(this.cboxMaxValue, "cboxMaxValue");
            this.cboxMaxValue.Name = "cboxMaxValue";
            this.cboxMaxValue.UseVisualStyleBackColor = true;
            this.cboxMaxValue.CheckedChanged += new System.EventHandler(this.cboxMaxValue_CheckedChanged);
            // 
            // txtMaxValue
            // 
            this.txtMaxValue.DecimalPlaces = 2;
            resources.ApplyResources(this.txtMaxValue, "txtMaxValue");
            this.txtMaxValue.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtMaxValue.Name = "txtMaxValue";
            this.txtMaxValue.TextChanged += new System.EventHandler(this.txtMaxValue_ValueChanged);
            this.txtMaxValue.ValueChanged += new System.EventHandler(this.txtMaxValue_ValueChanged);
            this.txtMaxValue.Leave += new System.EventHandler(this.NumericControl_Leave);
            // 
            // txtMinValue
            // 
            this.txtMinValue.DecimalPlaces = 2;
            resources.ApplyResources(this.txtMinValue, "txtMinValue");
            this.txtMinValue.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtMinValue.Name = "txtMinValue";
            this.txtMinValue.TextChanged += new System.EventHandler(this.txtMinValue_ValueChanged);
            this.txtMinValue.ValueChanged += new System.EventHandler(this.txtMinValue_ValueChanged);
            this.txtMinValue.Leave += new System.EventHandler(this.NumericControl_Leave);
            // 
            // cboxMinValue
            // 
            resources.ApplyResources(this.cboxMinValue, "cboxMinValue");
            this.cboxMinValue.Name = "cboxMinValue";
            this.cboxMinValue.UseVisualStyleBackColor = true;
            this.cboxMinValue.CheckedChanged += new System.EventHandler(this.cboxMinValue_CheckedChanged);
            // 
            // cbDecreaseType
            // 
            this.cbDecreaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDecreaseType.FormattingEnabled = true;
            resources.ApplyResources(this.cbDecreaseType, "cbDecreaseType");
            this.cbDecreaseType.Name = "cbDecreaseType";
            this.cbDecreaseType.SelectedIndexChanged += new System.EventHandler(this.cbDecreaseType_SelectedIndexChanged);
            // 
            // txtDecreaseValue
            // 
            this.txtDecreaseValue.DecimalPlaces = 2;
            resources.ApplyResources(this.txtDecreaseValue, "txtDecreaseValue");
            this.txtDecreaseValue.Name = "txtDecreaseValue";
            this.txtDecreaseValue.Leave += new System.EventHandler(this.NumericControl_Leave);
            // 
            // rbDecrease
            // 
            resources.ApplyResources(this.rbDecrease, "rbDecrease");
            this.rbDecrease.Name = "rbDecrease";
            this.rbDecrease.TabStop = true;
            this.rbDecrease.UseVisualStyleBackColor = true;
            this.rbDecrease.CheckedChanged += new System.EventHandler(this.rbDecrease_CheckedChanged);
            // 
            // labMaxLimit
            // 
            resources.ApplyResources(this.labMaxLimit, "labMaxLimit");
            this.labMaxLimit.Name = "labMaxLimit";
            // 
            // labMinLimit
            // 
            resources.ApplyResources(this.labMinLimit, "labMinLimit");
            this.labMinLimit.Name = "labMinLimit";
            // 
            // labMaxLimitMessage
            // 
            resources.ApplyResources(this.labMaxLimitMessage, "labMaxLimitMessage");
            this.labMaxLimitMessage.Name = "labMaxLimitMessage";
            this.labMaxLimitMessage.Tag = "高于{0}元的关键词出价，将被调整为{0}元";
            // 
            // labMinLimitMessage
            // 
            resources.ApplyResources(this.labMinLimitMessage, "labMinLimitMessage");
            this.labMinLimitMessage.Name = "labMinLimitMessage";
            this.labMinLimitMessage.Tag = "低于{0}元的关键词出价，将被调整为{0}元";
            // 
            // AdvancedBidChangedDialog
            // 
            this.AcceptButton = this.btnChange;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.labMinLimitMessage);
            this.Controls.Add(this.labMinLimit);
            this.Controls.Add(this.labMaxLimitMessage);
            this.Controls.Add(this.labMaxLimit);
            this.Controls.Add(this.txtMinValue);
            this.Controls.Add(this.cboxMinValue);
            this.Controls.Add(this.cbDecreaseType);
            this.Controls.Add(this.txtDecreaseValue);
            this.Controls.Add(this.rbDecrease);
            this.Controls.Add(this.txtMaxValue);
            this.Controls.Add(this.cboxMaxValue);
            this.Controls.Add(this.cbIncreaseType);
            this.Controls.Add(this.txtIncreaseValue);
            this.Controls.Add(this.rbIncrease);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedBidChangedDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.txtIncreaseValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecreaseValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
