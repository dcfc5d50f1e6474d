/*
 * Ribbon bar with three large buttons that act as a radio group for choosing the data-analysis
 * view. A click on an unchecked button traces the click, checks only that button and asks
 * DataAnalysisManager to switch the analysis type. The manager's change event in turn checks the
 * matching button, so both sides stay in step. The constructor creates the controls, sets tooltip
 * keys and click handlers and subscribes to the manager. Layout, images and texts are set on Load,
 * and texts and layout again on a culture change. Dispose removes the manager subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.SEMObjects;
using System.Linq;
using GarveRel.Search.AdManagement.DataAnalysis;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    public class DataAnalysisRibbonBar : PhoenixRibbonBar
    {
        #region 成员变量
        private RibbonGroupLayout g_advancedAnalysis;
        private Dictionary<RibbonButtonLarge, AnalysisType> _dictButtonToAnalysisType;
        private List<RibbonButtonLarge> _analysisRadioButtonList;
        private IContainer components;
        #endregion

        public DataAnalysisRibbonBar()
        {
            // This must run first: the tooltips, the click wiring and the lazy button list all
            // read the button fields it creates. Built any earlier, the list would hold nulls.
            InitializeComponent();
            SetAllRibbonControlTooltips();
            InitButtonEvent();
            // Layout, images and texts wait for Load.
            Load += DataAnalysisRibbonBar_Load;
            RegisterEvent();
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvent()
        {
            // The manager holds a reference to this bar through the subscription until Dispose
            // removes it.
            DataAnalysisManager.Manager.CurrentAnalysisTypeChanged += Manager_CurrentAnalysisTypeChanged;
        }

        /// <summary>
        /// 释放事件
        /// </summary>
        private void UnregisterEvent()
        {
            DataAnalysisManager.Manager.CurrentAnalysisTypeChanged -= Manager_CurrentAnalysisTypeChanged;
        }

        /// <summary>
        /// 分析视图方式改变事件
        /// </summary>
        /// <param name="analysisType"></param>
        private void Manager_CurrentAnalysisTypeChanged(AnalysisType analysisType)
        {
            // Checks the first button mapped to the new type and stops. A type with no button
            // leaves the current check state unchanged.
            foreach (var item in DictButtonToAnalysisType)
            {
                if (item.Value == analysisType)
                {
                    SetChecked(item.Key);
                    break;
                }
            }
        }

        /// <summary>
        /// 语言改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCultureChanged(CultureChangeEvent e)
        {
            // Layout is adjusted after the new texts are set, since their length depends on the
            // language.
            SetAllRibbonControlText();
            AdjustRibbonLayout();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataAnalysisRibbonBar_Load(object sender, EventArgs e)
        {
            // The layout groups are built before images and texts, and AdjustRibbonLayout runs
            // last so it works with the final content.
            InitRibbonLayout();
            SetAllRibbonControlImage();
            SetAllRibbonControlText();
            AdjustRibbonLayout();
        }

        /// <summary>
        /// 初始化ribbonlayout
        /// </summary>
        void InitRibbonLayout()
        {
            //高级分析
            g_advancedAnalysis = new RibbonGroupLayout();
            // The group receives the three buttons in display order.
            g_advancedAnalysis.SetRibbonGroup(rg_effectAnalysis);
            g_advancedAnalysis.AddRibbonBtn(rbl_exposureAnalysis);
            g_advancedAnalysis.AddRibbonBtn(rbl_conversionAnalysis);
            g_advancedAnalysis.AddRibbonBtn(rbl_generalAnalysis);
            //统一添加到栏layout里面
            RibbonBarLayout.AddGroupLayout(g_advancedAnalysis);
        }

        /// <summary>
        /// 初始化图片
        /// </summary>
        void SetAllRibbonControlImage()
        {
            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            rbl_exposureAnalysis.Image=theme.GetPixel32Image("exposure_effect_analysis.png");
            rbl_conversionAnalysis.Image = theme.GetPixel32Image("conversion_effect_analysis.png");
            rbl_generalAnalysis.Image = theme.GetPixel32Image("general_effect_analysis.png");
        }

        /// <summary>
        /// 初始化文字
        /// </summary>
        void SetAllRibbonControlText()
        {
            rg_effectAnalysis.Header = SR.DataAnalysis_TwoDimensionalAnalysis;
            rbl_exposureAnalysis.LineText = SR.DA_Ribbon_Exposure_Effect_Analysis;
            rbl_conversionAnalysis.LineText = SR.DA_Ribbon_Conversion_Effect_Analysis;
            rbl_generalAnalysis.LineText = SR.DA_Ribbon_General_Effect_Analysis;
        }

        /// <summary>
        /// 字典集合：button--AnalysisType
        /// </summary>
        Dictionary<RibbonButtonLarge, AnalysisType> DictButtonToAnalysisType
        {
            get
            {
                // Built on first use from the button fields, so it must not be read before
                // InitializeComponent has run.
                if (_dictButtonToAnalysisType == null)
                {
                    _dictButtonToAnalysisType = new Dictionary<RibbonButtonLarge, AnalysisType>();
                    _dictButtonToAnalysisType.Add(rbl_exposureAnalysis, AnalysisType.Exposure);
                    _dictButtonToAnalysisType.Add(rbl_conversionAnalysis, AnalysisType.Conversion);
                    _dictButtonToAnalysisType.Add(rbl_generalAnalysis, AnalysisType.General);
                }
                return _dictButtonToAnalysisType;
            }
        }

        /// <summary>
        /// 单选子button集合
        /// </summary>
        List<RibbonButtonLarge> AnalysisRadioButtonList
        {
            get
            {
                if (_analysisRadioButtonList == null)
                {
                    _analysisRadioButtonList = new List<RibbonButtonLarge>();
                    _analysisRadioButtonList.Add(rbl_exposureAnalysis);
                    _analysisRadioButtonList.Add(rbl_conversionAnalysis);
                    _analysisRadioButtonList.Add(rbl_generalAnalysis);
                }
                return _analysisRadioButtonList;
            }
        }
        /// <summary>
        /// Radio button的点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AnalysisRadioButton_ButtonClick(object sender, EventArgs e)
        {
            RibbonButtonLarge theButton = sender as RibbonButtonLarge;
            // Clicking the button that is already checked does nothing: no trace and no switch.
            if (theButton.IsChecked)
            {
                return;
            }
            //Trace
            switch (theButton.Name)
            {
                case "rbl_exposureAnalysis":
                    TraceUtils.GetInstance().TraceClickActionMain(TraceEvents.TypicalExposureEffectAnalysisButton);
                    break;
                case "rbl_conversionAnalysis":
                    TraceUtils.GetInstance().TraceClickActionMain(TraceEvents.TypicalConvertEffectAnalysisButton);
                    break;
                case "rbl_userDefinedAnalysis":
                    TraceUtils.GetInstance().TraceClickActionMain(TraceEvents.TypicalCustomEffectAnalysisButton);
                    break;
            }

            //处理其余按钮为不选中状态
            SetChecked(theButton);
            //切换视图
            if (DictButtonToAnalysisType.Keys.Contains(theButton))
            {
                DataAnalysisManager.Manager.SwitchCurrentAnalysisType(DictButtonToAnalysisType[theButton]);
            }
        }

        /// <summary>
        /// 单选button选择一个button，就要处理其它的状态
        /// </summary>
        /// <param name="theButton"></param>
        void SetChecked(RibbonButtonLarge theButton)
        {
            // Exactly one button ends up checked; a button not in the list leaves all three
            // unchecked.
            foreach (var rb in AnalysisRadioButtonList)
            {
                if (theButton == rb)
                {
                    rb.IsChecked = true;
                }
                else
                {
                    rb.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// 设置所有按钮的tooltip
        /// </summary>
        private void SetAllRibbonControlTooltips()
        {
            // Keys for the tooltip lookup. InitializeComponent sets them to 0, so this must run
            // after it.
            rbl_exposureAnalysis.ToolTipButtonKey = 28;
            rbl_conversionAnalysis.ToolTipButtonKey = 29;
            rbl_generalAnalysis.ToolTipButtonKey = 30;
        }

        /// <summary>
        /// 初始化按钮的点击事件
        /// </summary>
        private void InitButtonEvent()
        {
            // All three buttons share one handler, which tells them apart by sender.
            foreach (var rb in AnalysisRadioButtonList)
            {
                rb.ButtonClick += new EventHandler(AnalysisRadioButton_ButtonClick);
            }
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Runs on every call, whether disposing or not, so the manager subscription is dropped
            // before the base control is disposed.
            UnregisterEvent();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbl_exposureAnalysis = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_conversionAnalysis = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_generalAnalysis = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rg_effectAnalysis = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.SuspendLayout();
            // 
            // rbl_exposureAnalysis
            // 
            this.rbl_exposureAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.rbl_exposureAnalysis.Image = null;
            this.rbl_exposureAnalysis.IsChecked = false;
            this.rbl_exposureAnalysis.LineText = "";
            this.rbl_exposureAnalysis.LineTextColor = System.Drawing.Color.Black;
            this.rbl_exposureAnalysis.Location = new System.Drawing.Point(11, 13);
            this.rbl_exposureAnalysis.Name = "rbl_exposureAnalysis";
            this.rbl_exposureAnalysis.Size = new System.Drawing.Size(50, 75);
            this.rbl_exposureAnalysis.TabIndex = 0;
            this.rbl_exposureAnalysis.ToolTipButtonKey = 0;
            // 
            // rbl_conversionAnalysis
            // 
            this.rbl_conversionAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.rbl_conversionAnalysis.Image = null;
            this.rbl_conversionAnalysis.IsChecked = false;
            this.rbl_conversionAnalysis.LineText = null;
            this.rbl_conversionAnalysis.LineTextColor = System.Drawing.Color.Black;
            this.rbl_conversionAnalysis.Location = new System.Drawing.Point(91, 13);
            this.rbl_conversionAnalysis.Name = "rbl_conversionAnalysis";
            this.rbl_conversionAnalysis.Size = new System.Drawing.Size(50, 75);
            this.rbl_conversionAnalysis.TabIndex = 1;
            this.rbl_conversionAnalysis.ToolTipButtonKey = 0;
            // 
            // rbl_generalAnalysis
            // 
            this.rbl_generalAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.rbl_generalAnalysis.Image = null;
            this.rbl_generalAnalysis.IsChecked = false;
            this.rbl_generalAnalysis.LineText = null;
            this.rbl_generalAnalysis.LineTextColor = System.Drawing.Color.Black;
            this.rbl_generalAnalysis.Location = new System.Drawing.Point(185, 13);
            this.rbl_generalAnalysis.Name = "rbl_userDefinedAnalysis";
            this.rbl_generalAnalysis.Size = new System.Drawing.Size(50, 75);
            this.rbl_generalAnalysis.TabIndex = 2;
            this.rbl_generalAnalysis.ToolTipButtonKey = 0;
            // 
            // rg_effectAnalysis
            // 
            this.rg_effectAnalysis.BackColor = System.Drawing.Color.Transparent;
            this.rg_effectAnalysis.Header = "组";
            this.rg_effectAnalysis.Location = new System.Drawing.Point(11, 0);
            this.rg_effectAnalysis.Name = "rg_advancedAnalysis";
            this.rg_effectAnalysis.Size = new System.Drawing.Size(287, 100);
            this.rg_effectAnalysis.TabIndex = 3;
            // 
            // DataAnalysisRibbonBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbl_generalAnalysis);
            this.Controls.Add(this.rbl_conversionAnalysis);
            this.Controls.Add(this.rbl_exposureAnalysis);
            this.Controls.Add(this.rg_effectAnalysis);
            this.Name = "DataAnalysisRibbonBar";
            this.Size = new System.Drawing.Size(793, 100);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created and placed in InitializeComponent. The three buttons are also the keys of
        /// DictButtonToAnalysisType and the items of AnalysisRadioButtonList.
        /// </summary>
        private RibbonButtonLarge rbl_exposureAnalysis;
        private RibbonButtonLarge rbl_conversionAnalysis;
        private RibbonButtonLarge rbl_generalAnalysis;
        private RibbonGroup rg_effectAnalysis;
    }
}
