using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages.DisplaySiteTabPage
{
    /// <summary>
    /// 编辑组件
    /// </summary>
    public class DisplaySiteEditor : GarveRel.SEMObjects.Design.SEMObjectGenericNoControlEditorBase
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            this.UnsubscribeCultureChangedEvent();

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplaySiteEditor));
            this.LBSite = new System.Windows.Forms.Label();
            this.txtPrice = new GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor();
            this.LBPrice = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblSiteName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LBSite
            // 
            resources.ApplyResources(this.LBSite, "LBSite");
            this.LBSite.ForeColor = System.Drawing.Color.DimGray;
            this.LBSite.Name = "LBSite";
            // 
            // txtPrice
            // 
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.AllowNullValue = false;
            this.txtPrice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtPrice.DefaultMultiDisplayText = null;
            this.txtPrice.DefaultSingleDisplayText = null;
            this.txtPrice.ForeColor = System.Drawing.Color.Black;
            this.txtPrice.GetMultiDefaultValueFunc = null;
            this.txtPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtPrice.GetSignDefaultValueFunc = null;
            this.txtPrice.MaxByteLength = 0;
            this.txtPrice.MaxDouble = null;
            this.txtPrice.MinDouble = null;
            this.txtPrice.Name = "txtPrice";
            // 
            // LBPrice
            // 
            resources.ApplyResources(this.LBPrice, "LBPrice");
            this.LBPrice.ForeColor = System.Drawing.Color.DimGray;
            this.LBPrice.Name = "LBPrice";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.ForeColor = System.Drawing.Color.DimGray;
            this.lblUnit.Name = "lblUnit";
            // 
            // lblSiteName
            // 
            resources.ApplyResources(this.lblSiteName, "lblSiteName");
            this.lblSiteName.ForeColor = System.Drawing.Color.Black;
            this.lblSiteName.Name = "lblSiteName";
            // 
            // DisplaySiteEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSiteName);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.LBPrice);
            this.Controls.Add(this.LBSite);
            this.Name = "DisplaySiteEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 构造函数
        public DisplaySiteEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DisplaySiteEditor(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
            : base(sourceSEMObjs, parentSource)
        {
            InitializeComponent();

            this.BindControlData();
        }
        #endregion

        #region 默认价格/最低价


        private Label LBSite;
        private GarveRel.PhoenixManagementObjects.Design.PhoenixBaiduTextInputEditor txtPrice;
        private Label LBPrice;
        private Label lblUnit;
        private Label lblSiteName;

        string GetSiteDefaultPrice(GarveRel.SEMObjects.SEMObjectBase tr)
        {
            return "-";
        }

        string GetMulSiteDefaultPrice(IList<GarveRel.SEMObjects.SEMObjectBase> semObjs)
        {
            int i = 0;
            string prePrice = null;
            string price = null;
            foreach (GarveRel.SEMObjects.SEMObjectBase semObj in semObjs)
            {
                price = GetSiteDefaultPrice(semObj);

                if (i++ == 0)
                {
                    prePrice = price;
                }
                else if (prePrice != price)
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }
            return prePrice;
        }

        string GetMulSiteDefaultLeavePrice(IList<GarveRel.SEMObjects.SEMObjectBase> semObjs)
        {
            return GetMulSiteDefaultPrice(semObjs);
        }
        #endregion

        #region SEMObject属性变化
        protected override void OnSEMObjectPropertyChanged()
        {
            this.UpdateInputTextCount();

            base.OnSEMObjectPropertyChanged();
        }
        #endregion

        #region UI设值/取值
        protected override void SetSingleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectedSEMObj = selectObject as SelectedObject;
            GarveRel.SEMObjects.SEMObjectBase semObj = selectedSEMObj.ActiveObject;
            Beidou.Entity.BeidouDisplaySite displaySite = semObj as Beidou.Entity.BeidouDisplaySite;
            txtPrice.SetSource(selectedSEMObj);
            lblSiteName.Text = displaySite.Name;
            
            if (GarveRel.SEMObjects.Design.SEMObjectDesignUtils.IsLocked(displaySite))
            {
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                SetControlStatus(true, !(displaySite.LocalStatus == GarveRel.SEMObjects.SEMObjectStatus.Delete));
                SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        protected override void SetMultipleModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectedSEMObj = selectObject as SelectedObject;
            GarveRel.SEMObjects.SEMObjectBase semObj = selectedSEMObj.ActiveObject;
            this.txtPrice.Text = GetMulSiteDefaultPrice(selectedSEMObj.SEMObjects);
            this.lblSiteName.Text = BeidouObjectUtils.GetMutiDisplayText(selectedSEMObj.SEMObjects.Select(x => x.Name).ToArray());
            if (selectedSEMObj.SEMObjects.Find(x => GarveRel.SEMObjects.Design.SEMObjectDesignUtils.IsLocked(x)) != null)
            {
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectedSEMObj = selectObject as SelectedObject;
            this.txtPrice.SetSource(selectedSEMObj);
            this.lblSiteName.Text = string.Empty;
            SetControlStatus(false, true);
            SetLinkButtonStatus(false);

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;

            SelectedObject selectedSEMObj = selectObject as SelectedObject;
            GarveRel.SEMObjects.SEMObjectBase semObj = selectedSEMObj.ActiveObject;
            this.txtPrice.Text = GetMulSiteDefaultPrice(selectedSEMObj.SEMObjects);
            this.lblSiteName.Text = BeidouObjectUtils.GetMutiDisplayText(selectedSEMObj.SEMObjects.Select(x => x.Name).ToArray());
            if (selectedSEMObj.SEMObjects.Find(x => GarveRel.SEMObjects.Design.SEMObjectDesignUtils.IsLocked(x)) != null)
            {
                SetControlStatus(false, false);
                SetLinkButtonStatus(false);
            }
            else
            {
                SetControlStatus(true, false);
                SetLinkButtonStatus(true);
            }

            this.ignoreEvent = false;

            UpdateSiteInputStatus();
        }

        private void UpdateInputTextCount()
        {
        }

        private void SetControlStatus(bool commonStatus, bool nameReadOnly)
        {
            this.txtPrice.Enabled = false;

            UpdateInputTextCount();
        }

        private void SetLinkButtonStatus(bool status)
        {

        }

        private void SetOldValueControl(string value)
        {

        }

        #endregion

        #region UI事件/UI重绘

        private void RefreshControlLayout()
        {
            this.Height = MinHeight;
        }


        #endregion

        #region 对外操作

        private const int MaxHeight = 325;
        private const int MinHeight = 300;

        public override void SelectedEditorControl(string propertyName)
        {
        }

        private void UpdateSiteInputStatus()
        {

        }
        #endregion





    }
}
