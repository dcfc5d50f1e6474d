/*
 * Edits one site URL for exclude-site objects through a labelled text input bound to the current
 * SelectedObject. Overrides for single, multiple, none and all selection modes each raise
 * ignoreEvent, bind txtSite to the selection, set its enabled and read-only state from lock
 * status, lower the flag, and end with UpdateSiteInputStatus. That last call has the final say on
 * ReadOnly. SelectedEditorControl moves focus to the input for a property name. Dispose also drops
 * the culture-change subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.ExcludeSiteTabPage
{
    public class ExcludeSiteEditor : SEMObjectGenericNoControlEditorBase
    {
        private const int MaxHeight = 325;
        /// <summary>
        /// Minimum height that RefreshControlLayout assigns to the panel.
        /// </summary>
        private const int MinHeight = 300;

        private System.ComponentModel.IContainer components;
        private PhoenixBaiduTextInputEditor txtSite;
        private System.Windows.Forms.Label LBSite;

        #region 构造函数

        /// <summary>
        /// Builds the controls only; nothing is bound until a selection is supplied.
        /// </summary>
        public ExcludeSiteEditor() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindControlData runs after InitializeComponent because it needs txtSite and LBSite to
        /// exist.
        /// </summary>
        public ExcludeSiteEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();
            BindControlData();
        }

        #endregion

        #region 事件处理

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateInputTextCount();
        }

        /// <summary>
        /// The count refresh runs before the base handler.
        /// </summary>
        protected override void OnSEMObjectPropertyChanged()
        {
            UpdateInputTextCount();
            base.OnSEMObjectPropertyChanged();
        }

        /// <summary>
        /// Clears the input on focus only while it still shows its default text, so typing starts
        /// from empty. Any other text is kept.
        /// </summary>
        private void txtTitle_GotFocus(object sender, EventArgs e)
        {
            if (this.txtSite.Text == this.txtSite.GetDefaultText())
            {
                this.txtSite.Text = string.Empty;
            }
        }

        #endregion

        #region 重要方法：当控件内容变化需要改变时 进行相应的设置
        protected override void SetSingleModeControlValue()
        {
            // ignoreEvent stays true only while the input is rebound and its state is set. It is
            // lowered before UpdateSiteInputStatus runs.
            this.ignoreEvent = true;

            SelectedObject selected = this.selectObject as SelectedObject;
            BeidouExcludeSite excludeSite = selected.ActiveObject as BeidouExcludeSite;

            this.txtSite.SetSource(selected);

            // A locked object disables the input. Otherwise the input is enabled, and it is
            // read-only unless LocalStatus is Original. For example, an Original object gives
            // Enabled true and ReadOnly false.
            if (SEMObjectDesignUtils.IsLocked(excludeSite))
            {
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(false);
            }
            else
            {
                this.SetControlStatus(true, !(excludeSite.LocalStatus == SEMObjectStatus.Original));
                this.SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            // This runs last, so its ReadOnly decision replaces the one set above.
            UpdateSiteInputStatus();
        }

        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selected = this.selectObject as SelectedObject;

            this.txtSite.SetSource(selected);

            // Find returns the first locked object, so any single locked member of the selection
            // counts as locked.
            if (selected.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                //锁住
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(false);
            }
            else
            {
                // The one-argument overload leaves txtSite's Enabled and ReadOnly as they are and
                // only refreshes the count.
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selected = this.selectObject as SelectedObject;

            this.txtSite.SetSource(selected);

            // With no selection mode the input ends disabled and read-only.
            this.SetControlStatus(false, true);
            this.SetLinkButtonStatus(false);

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selected = this.selectObject as SelectedObject;

            this.txtSite.SetSource(selected);

            if (selected.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                //锁住
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(false);
            }
            else
            {
                this.SetControlStatus(false);
                this.SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        #endregion

        /// <summary>
        /// 当输入的字符串改变后更新各控件的内容
        /// </summary>
        private void UpdateInputTextCount()
        {
            // When called off the UI thread, the method posts itself back through BeginInvoke and
            // returns at once. On the UI thread it returns without posting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateInputTextCount));
            }
        }

        private void SetControlStatus(bool commonStatus)
        {
            this.UpdateInputTextCount();
        }

        //设置网站输入框可用和只读的状态
        private void SetControlStatus(bool commonStatus, bool nameReadOnly)
        {
            // Enabled and ReadOnly are set separately, so an enabled input can still be read-only.
            this.txtSite.Enabled = commonStatus;

            this.txtSite.ReadOnly = nameReadOnly;

            this.UpdateInputTextCount();
        }

        private void SetLinkButtonStatus(bool status)
        {
        }

        private void SetOldValueControl(string value)
        {
        }

        private void RefreshControlLayout()
        {
            this.Height = ExcludeSiteEditor.MinHeight;
        }

        #region 获取编辑器对应的焦点设置功能
        /// <summary>
        /// 根据属性名定位到对应的编辑控件
        /// </summary>
        /// <param name="propertyName"></param>
        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
            // BeidouExcludeSiteProperty member.
            BeidouExcludeSiteProperty beidouMaterialProperty = (BeidouExcludeSiteProperty)Enum.Parse(typeof(BeidouExcludeSiteProperty), propertyName);

            Control controlItem;
            switch (beidouMaterialProperty)
            {
                case BeidouExcludeSiteProperty.ExcludeSiteURL:
                    controlItem = this.txtSite;
                    break;
                // Any other property maps to null, which is passed on to the base unchanged.
                default:
                    controlItem = null;
                    break;
            }

            base.SelectedEditorControl(controlItem);
        }
        #endregion

        #region 打开替换文字对话
        private void lblReplaceText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblAdvancedUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void lblAppendText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion

        #region 打开替换文字对话
        public override void ShowAdvancedReplaceText()
        {
            // The link handlers do not read their arguments, so null sender and args are passed.
            this.lblReplaceText_LinkClicked(null, null);
        }
        public override void ShowAdvancedAppendText()
        {
            this.lblAppendText_LinkClicked(null, null);
        }
        public override void ShowAdvancedUrl()
        {
            this.lblAdvancedUrl_LinkClicked(null, null);
        }
        #endregion

        #region 插入修饰符
        private void llbInsKeyTitle_Click(object sender, EventArgs e)
        {
            // Inserts the keyword marker into txtSite.
            this.txtSite.InputKeywordChar();
        }

        private void llbInsEntTitle_Click(object sender, EventArgs e)
        {
            this.txtSite.InputEnterChar();
        }
        #endregion

        #region 修改输入框的状态
        /// <summary>
        /// The input is editable only when at least one object is selected and every selected
        /// object has LocalStatus Original. With three selected objects where one is not Original,
        /// the loop sets ReadOnly true and stops.
        /// </summary>
        private void UpdateSiteInputStatus()
        {
            // 没有选中对象
            if (!(this.selectObject is SelectedObject) || (this.selectObject as SelectedObject).SEMObjects == null || (this.selectObject as SelectedObject).SEMObjects.Count == 0)
            {
                this.txtSite.ReadOnly = true;
                return;
            }

            // 存在非导入状态的对象时只读
            foreach (SEMObjectBase excludeSite in (this.selectObject as SelectedObject).SEMObjects)
            {
                if (excludeSite.LocalStatus != SEMObjectStatus.Original)
                {
                    this.txtSite.ReadOnly = true;
                    return;
                }
            }

            this.txtSite.ReadOnly = false;
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The culture-change subscription is dropped before base disposal, on either disposing
            // path.
            base.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Layout and text come from the class's resources. The GotFocus handler is attached here,
        /// and PropertyName ties the input to the URL property name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcludeSiteEditor));
            this.LBSite = new System.Windows.Forms.Label();
            this.txtSite = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
            this.SuspendLayout();
            // 
            // LBSite
            // 
            resources.ApplyResources(this.LBSite, "LBSite");
            this.LBSite.ForeColor = System.Drawing.Color.DimGray;
            this.LBSite.Name = "LBSite";
            // 
            // txtSite
            // 
            resources.ApplyResources(this.txtSite, "txtSite");
            this.txtSite.AllowNullValue = false;
            this.txtSite.DefaultMultiDisplayText = null;
            this.txtSite.DefaultSingleDisplayText = null;
            this.txtSite.ForeColor = System.Drawing.Color.Black;
            this.txtSite.GetMultiDefaultValueFunc = null;
            this.txtSite.GetMultiDefaultValueLeaveFunc = null;
            this.txtSite.GetSignDefaultValueFunc = null;
            this.txtSite.MaxByteLength = 0;
            this.txtSite.MaxDouble = null;
            this.txtSite.MinDouble = null;
            this.txtSite.Name = "txtSite";
            this.txtSite.GotFocus += new System.EventHandler(this.txtTitle_GotFocus);
            this.txtSite.PropertyName = BeidouExcludeSiteProperty.URL.ToString();
            // 
            // ExcludeSiteEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSite);
            this.Controls.Add(this.LBSite);
            this.Name = "ExcludeSiteEditor";
            this.BackColor = System.Drawing.Color.White;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
