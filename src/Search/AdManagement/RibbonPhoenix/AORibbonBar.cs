/*
 * A ribbon bar whose five large buttons work as a radio group for picking an optimization package
 * type. Each button's Tag holds its AOPackageType, and its label shows a count from AORibbonUtil.
 * A click may download that package, moves the checked state, writes a fresh filter into
 * AOSourceObject.Instance and then either leaves edit mode or refreshes. Labels are rebuilt on
 * culture change and whenever AORefreshManager raises refreshRibbon. Clicks share two fields:
 * currentRibbonButton, the checked button that GetAOFilter reads, and ignoreEvent, the re-entry
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    /// <summary>
    /// 奥源ribbonbar
    /// </summary>
    public class AORibbonBar : PhoenixRibbonBar
    {
        #region 字段
        /// <summary>
        /// 是否忽略事件
        /// </summary>
        private bool ignoreEvent = false;

        /// <summary>
        /// 当前单击的RibbonButton
        /// </summary>
        private RibbonButtonLarge currentRibbonButton = null;

        /// <summary>
        /// 优化包露出
        /// </summary>
        private RibbonGroupLayout _optimizPackage = null;

        /// <summary>
        /// 所有选中状态的Ribbonbutton的List
        /// </summary>
        private List<RibbonButtonLarge> _ribbonRadioCheckedButtonList = null;

        /// <summary>
        /// 必须的设计者变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These controls are created in InitializeComponent, so every helper the constructor calls
        /// after it depends on that call having run.
        /// </summary>
        private RibbonGroup rg_optimizationPackage;
        private RibbonButtonLarge rbl_effectRenew;
        private RibbonButtonLarge rbl_customerExpansion;
        private RibbonButtonLarge rbl_qualityOptimization;
        private RibbonButtonLarge rbl_coreWords;
        private RibbonButtonLarge rbl_AddWords;

        #endregion


        /// <summary>
        /// Order matters here: controls must exist first. Texts and images are set before the
        /// layout registers the buttons, and handlers are wired before tags are set. That is
        /// harmless because clicks can only arrive after construction.
        /// </summary>
        public AORibbonBar()
        {
            InitializeComponent();
            SetAllRibbonControlText();
            InitSetAllRibbonControlImage();
            SetAllControlToolTipsKey();
            InitRibbonLayout();
            InitEventHandler();
            InitData();
        }


        private void InitData()
        {
            // Tag is the only link from a button to its package type. The click handler,
            // SetAOPackage and GetAOFilter all unbox it to AOPackageType, so a button left without
            // a tag here would throw at that cast.
            this.rbl_effectRenew.Tag = AOPackageType.EffectDump;
            this.rbl_customerExpansion.Tag = AOPackageType.ExpandBusiness;
            this.rbl_qualityOptimization.Tag = AOPackageType.QualityOptimization;
            this.rbl_coreWords.Tag = AOPackageType.CoreWords;
            this.rbl_AddWords.Tag = AOPackageType.AddWords;
        }

        /// <summary>
        /// Labels carry localized names, so they are rebuilt in the new culture and the layout is
        /// adjusted afterwards to fit the new texts.
        /// </summary>
        protected override void OnCultureChanged(CultureChangeEvent e)
        {
            SetAllRibbonControlText();
            this.AdjustRibbonLayout();

        }


        #region Event processing
        /// <summary>
        /// AO Ribbonbar Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AORibbonBar_Load(object sender, EventArgs e)
        {
            //加载后执行
            this.AdjustRibbonLayout();
        }

        /// <summary>
        /// 设置在Ribbon上显示的文字
        /// </summary>
        private void SetAllRibbonControlText()
        {
            // Replaces the designer's literal header with the localized resource string.
            rg_optimizationPackage.Header = SR.Rg_optimizationPackage;

            // Each label is built from the localized name plus the package's updated count. The
            // click handler's tracing matches labels with StartsWith on these same names, so the
            // name must stay at the start of the label.
            rbl_customerExpansion.LineText = AORibbonUtil.GetAORibbonButtonText(SR.Rbl_customerExpansion,
                AORibbonUtil.GetUpdatedCount(AOPackageType.ExpandBusiness));

            rbl_effectRenew.LineText = AORibbonUtil.GetAORibbonButtonText(SR.Rbl_effectRenew,
                AORibbonUtil.GetUpdatedCount(AOPackageType.EffectDump));

            rbl_qualityOptimization.LineText = AORibbonUtil.GetAORibbonButtonText(SR.Rbl_qualityOptimization,
                 AORibbonUtil.GetUpdatedCount(AOPackageType.QualityOptimization));

            rbl_coreWords.LineText = AORibbonUtil.GetAORibbonButtonText(SR.Rbl_coreWords,
                  AORibbonUtil.GetUpdatedCount(AOPackageType.CoreWords));

            rbl_AddWords.LineText = AORibbonUtil.GetAORibbonButtonText(SR.Rbl_AddWords, 
                AORibbonUtil.GetUpdatedCount(AOPackageType.AddWords));
        }

        /// <summary>
        /// 设置界面布局
        /// </summary>
        private void InitRibbonLayout()
        {
            // One group layout holds all five buttons and is registered with the bar's
            // RibbonBarLayout. AdjustRibbonLayout calls on load, on culture change and on refresh
            // then work through it.
            _optimizPackage = new RibbonGroupLayout();
            _optimizPackage.SetRibbonGroup(rg_optimizationPackage);
            _optimizPackage.AddRibbonBtn(this.rbl_coreWords);
            _optimizPackage.AddRibbonBtn(this.rbl_customerExpansion);
            _optimizPackage.AddRibbonBtn(this.rbl_qualityOptimization);
            _optimizPackage.AddRibbonBtn(this.rbl_effectRenew);
            _optimizPackage.AddRibbonBtn(this.rbl_AddWords);
            RibbonBarLayout.AddGroupLayout(_optimizPackage);
        }

        /// <summary>
        /// 设置按钮背景图片方法
        /// </summary>
        /// <param name="ribbonButtonBaseControl">按钮</param>
        /// <param name="img">背景图片</param>
        private void SetBackImage(RibbonButtonBaseControl ribbonButtonBaseControl, Image img)
        {
            ribbonButtonBaseControl.Image = img;
        }

        /// <summary>
        /// 设置MenuItem的背景图片方法
        /// </summary>
        /// <param name="item">需要设置背景的MenuItem</param>
        /// <param name="img">背景图片</param>
        private void SetMenuItemImage(ToolStripMenuItem item, Image img)
        {
            item.Image = img;
        }

        /// <summary>
        /// 初始化所有RibbonControl的背景图片
        /// </summary>
        private void InitSetAllRibbonControlImage()
        {
            // The designer leaves every button image null, so these are the only images the
            // buttons get.
            SetBackImage(rbl_effectRenew, AOImageResource.EffectDump_32);
            SetBackImage(rbl_customerExpansion, AOImageResource.CustomerExpansion_32);
            SetBackImage(rbl_qualityOptimization, AOImageResource.QualityOptimiz_32);
            SetBackImage(rbl_coreWords, AOImageResource.CoreWords_32);
            SetBackImage(rbl_AddWords, AOImageResource.AddWords_32);
        }

        /// <summary>
        /// 设置所有Control的鼠标停留时按钮的Key
        /// </summary>
        private void SetAllControlToolTipsKey()
        {
            #region 更新中 动态ToolTips
            // These keys overwrite the zero keys that the designer assigns to every button.
            this.rbl_customerExpansion.ToolTipButtonKey = 23;
            this.rbl_effectRenew.ToolTipButtonKey = 24;
            this.rbl_qualityOptimization.ToolTipButtonKey = 25;
            this.rbl_coreWords.ToolTipButtonKey = 26;
            this.rbl_AddWords.ToolTipButtonKey = 27;
            #endregion
        }
        #endregion

        /// <summary>
        /// 受设置为选中状态的Raido按钮值
        /// </summary>
        private List<RibbonButtonLarge> RadioCheckedButtonList
        {
            // The list is built lazily, once, and holds all five buttons. The same list drives
            // event wiring, checking and lookup by tag, so a new package button must be added here
            // to take part in any of them.
            get
            {
                if (this._ribbonRadioCheckedButtonList == null)
                {
                    _ribbonRadioCheckedButtonList = new List<RibbonButtonLarge>();
                    this._ribbonRadioCheckedButtonList.Add(rbl_effectRenew);
                    this._ribbonRadioCheckedButtonList.Add(rbl_customerExpansion);
                    this._ribbonRadioCheckedButtonList.Add(rbl_qualityOptimization);
                    this._ribbonRadioCheckedButtonList.Add(rbl_coreWords);
                    this._ribbonRadioCheckedButtonList.Add(rbl_AddWords);
                }
                return _ribbonRadioCheckedButtonList;
            }
        }

        /// <summary>
        /// Raido按钮
        /// </summary>
        /// <param name="ribbonButton">选中状态的按钮</param>
        private void SetChecked(RibbonButtonBaseControl ribbonButton)
        {
            // For a button in the list, this leaves exactly that one checked and makes it current.
            // A button not in the list unchecks all five and leaves currentRibbonButton at its old
            // value.
            foreach (RibbonButtonBaseControl button in RadioCheckedButtonList)
            {
                if (button == ribbonButton)
                {
                    button.IsChecked = true;
                    currentRibbonButton = button as RibbonButtonLarge;
                }
                else
                {
                    button.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEventHandler()
        {
            foreach (RibbonButtonLarge button in RadioCheckedButtonList)
            {
                // Every package button shares one handler. The handler tells the buttons apart
                // only through sender and its Tag.
                button.ButtonClick += new EventHandler(OnRadioCheckedButtonClick);
            }

            // The singleton's refresh event rebuilds the count labels and re-lays the bar, so the
            // counts follow package refreshes made elsewhere.
            AORefreshManager.Instance.refreshRibbon += new Action(() =>
            {
                this.SetAllRibbonControlText();
                base.AdjustRibbonLayout();
            });
        }

        /// <summary>
        /// check optimization package button
        /// </summary>
        public void SetAOPackage(AOPackageType pkgType)
        {
            // Checks the button whose tag matches, without running the click path: there is no
            // download, filter update, refresh or tracing. A type with no matching button changes
            // nothing.
            foreach (RibbonButtonLarge button in RadioCheckedButtonList)
            {
                if ((AOPackageType)button.Tag == pkgType)
                {
                    SetChecked(button);
                }
            }
        }

        /// <summary>
        /// Radio按钮
        /// 通过tag判断切换选中状态的优化包
        /// </summary>
        private void OnRadioCheckedButtonClick(object sender, EventArgs e)
        {
            RibbonButtonLarge button = sender as RibbonButtonLarge;
            // A click on the already checked package does nothing, so it causes no reload.
            if (this.currentRibbonButton == button)
            {
                return;
            }

            try
            {
                // The flag stops a nested click from running this body while one is still being
                // handled. The finally clears it on every exit, including the early return when
                // there is no account.
                if (!ignoreEvent)
                {
                    ignoreEvent = true;
                    #region 下载，仅在第一次下载时需要
                    SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                    // With no current account, the click is dropped and the checked state stays as
                    // it was.
                    if (account == null)
                    {
                        return;
                    }
                    AOPackageType pkgType = (AOPackageType)button.Tag;
                    // Because && short-circuits, the password check runs only when a refresh is
                    // needed. If the check fails, the download is skipped, but the package still
                    // switches below.
                    if (AORefreshManager.Instance.NeedRefreshAO(account, pkgType)
                        && AOUtil.VerifiedPassword())
                    {
                        AODownloadManager.Instance.DownloadAOPackage(account, pkgType);
                    }
                    #endregion

                    // This must come before GetAOFilter, which reads the currentRibbonButton that
                    // SetChecked has just set.
                    SetChecked(sender as RibbonButtonLarge);

                    AOSourceObject.Instance.CurrentAOFilter = GetAOFilter();
                    // In edit mode the view leaves the edit page and returns to Manage instead of
                    // refreshing. In any other mode a plain refresh applies the new filter.
                    if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.ManageEdit)
                    {
                        AOSourceObject.Instance.OnLeaveEditPage();
                        AOSourceObject.Instance.CurrentViewMode = AOViewMode.Manage;
                    }
                    else
                    {
                        AOSourceObject.Instance.OnRefresh();
                    }

                    #region 跟踪埋点
                    // Labels end in a count, so the package is recognised by the prefix of its
                    // localized name. The checks run in this order, and the first match wins.
                    string name = (sender as RibbonButtonLarge).LineText;
                    if (name.StartsWith(SR.Rbl_customerExpansion))
                    {
                        TraceUtils.GetInstance().TraceClickActionMain(2351);
                    }
                    else if (name.StartsWith(SR.Rbl_qualityOptimization))
                    {
                        TraceUtils.GetInstance().TraceClickActionMain(2352);
                    }
                    else if (name.StartsWith(SR.Rbl_coreWords))
                    {
                        TraceUtils.GetInstance().TraceClickActionMain(2353);
                        TraceUtils.GetInstance().TraceAODetail(401);
                    }
                    else if (name.StartsWith(SR.Rbl_effectRenew))
                    {
                        TraceUtils.GetInstance().TraceClickActionMain(2350);
                    }
                    else if (name.StartsWith(SR.Rbl_AddWords))
                    {
                        TraceUtils.GetInstance().TraceClickActionMain(2354);
                        TraceUtils.GetInstance().TraceAODetail(501);
                    }
                    #endregion

                }
            }
            finally
            {
                ignoreEvent = false;
            }
        }

        /// <summary>
        /// 得到当前的AOFilter
        /// </summary>
        /// <returns></returns>
        private AOFilter GetAOFilter()
        {
            // The current filter object is reused and changed in place. A new one is created, with
            // the current account as parent, only when none exists yet.
            AOFilter filter = AOSourceObject.Instance.CurrentAOFilter;
            if (filter == null)
            {
                filter = new AOFilter();
                filter.Parent = SEMObjectManagementManager.Manager.CurrentAccount;
            }

            // This is null only before any package has been checked. In that case the filter keeps
            // its previous package type.
            if (currentRibbonButton != null)
            {
                AOPackageType pkgType = (AOPackageType)currentRibbonButton.Tag;
                filter.PackageType = pkgType;
            }

            // Any object selection and any detail-type narrowing from the previous view is
            // dropped, so the new package starts unfiltered.
            if (filter.SelectedObjects != null)
            {
                filter.SelectedObjects = null;
            }
            SEMObjectDetailType? t = filter.ObjectDetailType;
            if (t != null)
            {
                filter.ObjectDetailType = null;
            }

            return filter;
        }


        #region Windows Form Designer generated code

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 必需的设计器支持 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rg_optimizationPackage = new GarveRel.Search.Presentation.Ribbon.RibbonGroup();
            this.rbl_effectRenew = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_customerExpansion = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_qualityOptimization = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_coreWords = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.rbl_AddWords = new GarveRel.Search.Presentation.Ribbon.RibbonButtonLarge();
            this.SuspendLayout();
            // 
            // rg_optimizationPackage
            // 
            this.rg_optimizationPackage.BackColor = System.Drawing.Color.Transparent;
            this.rg_optimizationPackage.Header = "智能优化包";
            this.rg_optimizationPackage.Location = new System.Drawing.Point(3, 3);
            this.rg_optimizationPackage.Name = "rg_optimizationPackage";
            this.rg_optimizationPackage.Size = new System.Drawing.Size(361, 99);
            this.rg_optimizationPackage.TabIndex = 0;
            // 
            // rbl_effectRenew
            // 
            this.rbl_effectRenew.BackColor = System.Drawing.Color.Transparent;
            this.rbl_effectRenew.Image = null;
            this.rbl_effectRenew.IsChecked = false;
            this.rbl_effectRenew.LineText = "效果恢复";
            this.rbl_effectRenew.LineTextColor = System.Drawing.Color.Black;
            this.rbl_effectRenew.Location = new System.Drawing.Point(3, 16);
            this.rbl_effectRenew.Name = "rbl_effectRenew";
            this.rbl_effectRenew.Size = new System.Drawing.Size(69, 63);
            this.rbl_effectRenew.TabIndex = 1;
            this.rbl_effectRenew.ToolTipButtonKey = 0;
            // 
            // rbl_customerExpansion
            // 
            this.rbl_customerExpansion.BackColor = System.Drawing.Color.Transparent;
            this.rbl_customerExpansion.Image = null;
            this.rbl_customerExpansion.IsChecked = false;
            this.rbl_customerExpansion.LineText = "开拓客源";
            this.rbl_customerExpansion.LineTextColor = System.Drawing.Color.Black;
            this.rbl_customerExpansion.Location = new System.Drawing.Point(79, 16);
            this.rbl_customerExpansion.Name = "rbl_customerExpansion";
            this.rbl_customerExpansion.Size = new System.Drawing.Size(50, 63);
            this.rbl_customerExpansion.TabIndex = 2;
            this.rbl_customerExpansion.ToolTipButtonKey = 0;
            // 
            // rbl_qualityOptimization
            // 
            this.rbl_qualityOptimization.BackColor = System.Drawing.Color.Transparent;
            this.rbl_qualityOptimization.Image = null;
            this.rbl_qualityOptimization.IsChecked = false;
            this.rbl_qualityOptimization.LineText = "质量优化";
            this.rbl_qualityOptimization.LineTextColor = System.Drawing.Color.Black;
            this.rbl_qualityOptimization.Location = new System.Drawing.Point(148, 16);
            this.rbl_qualityOptimization.Name = "rbl_qualityOptimization";
            this.rbl_qualityOptimization.Size = new System.Drawing.Size(50, 75);
            this.rbl_qualityOptimization.TabIndex = 3;
            this.rbl_qualityOptimization.ToolTipButtonKey = 0;
            // 
            // rbl_coreWords
            // 
            this.rbl_coreWords.BackColor = System.Drawing.Color.Transparent;
            this.rbl_coreWords.Image = null;
            this.rbl_coreWords.IsChecked = false;
            this.rbl_coreWords.LineText = null;
            this.rbl_coreWords.LineTextColor = System.Drawing.Color.Black;
            this.rbl_coreWords.Location = new System.Drawing.Point(241, 16);
            this.rbl_coreWords.Name = "rbl_coreWords";
            this.rbl_coreWords.Size = new System.Drawing.Size(50, 75);
            this.rbl_coreWords.TabIndex = 4;
            this.rbl_coreWords.ToolTipButtonKey = 0;
            // 
            // rbl_AddWords
            // 
            this.rbl_AddWords.BackColor = System.Drawing.Color.Transparent;
            this.rbl_AddWords.Image = null;
            this.rbl_AddWords.IsChecked = false;
            this.rbl_AddWords.LineText = null;
            this.rbl_AddWords.LineTextColor = System.Drawing.Color.Black;
            this.rbl_AddWords.Location = new System.Drawing.Point(297, 16);
            this.rbl_AddWords.Name = "rbl_AddWords";
            this.rbl_AddWords.Size = new System.Drawing.Size(50, 75);
            this.rbl_AddWords.TabIndex = 5;
            this.rbl_AddWords.ToolTipButtonKey = 0;
            // 
            // AORibbonBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbl_AddWords);
            this.Controls.Add(this.rbl_coreWords);
            this.Controls.Add(this.rbl_qualityOptimization);
            this.Controls.Add(this.rbl_customerExpansion);
            this.Controls.Add(this.rbl_effectRenew);
            this.Controls.Add(this.rg_optimizationPackage);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AORibbonBar";
            this.Size = new System.Drawing.Size(1042, 102);
            this.Load += new System.EventHandler(this.AORibbonBar_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
