/*
 * Hosts a tab page that wraps a SEMObjectSubEditorPane holding several sub-pages, and keeps the
 * base page's PageType, PageDetailType, PageGridView and PageEditor pointed at whichever sub-page
 * is current. The main constructor maps four object types to a sub-page type, builds the pane and
 * wires its selection event. InitControl reloads the pages for PageType. DataBind switches to that
 * page, then enables or disables the first two sub-pages from the device and display settings of
 * the current parent's ad groups. IsNeedDisableTradeAndSite and SetAdSubPageEnable re-enable those
 * sub-pages when the view changes, and the page stays subscribed to the CultureChanger singleton
 * until Dispose or finalization.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement.Controls.Common;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    /// <summary>
    /// Base Class of many objects
    /// </summary>
    public class BeidouMultiSubTabPage : SEMObjectTabPageBase
    {
        protected const string PAGENAME_PREFIX = "QuickEdit_TabPage_";

        protected const string UpArrow = "SplitArrowUp.png";

        protected const string DownArrow = "SplitArrowDown.png";

        protected Label labEditorPadding;

        /// <summary>
        /// Static hook added to each new pane's SelectedTabPageChanged in the main constructor, but
        /// only if it is non-null at that moment; assigning it later does not reach pages already
        /// built.
        /// </summary>
        public static Action<SEMObjectType, SEMObjectDetailType> changeTab;

        protected SEMObjectPropertyErrorResultList errorResults;
        public SEMObjectSubEditorPane SubTabPage { get; private set; }
        /// <summary>
        /// Set true whenever a bind starts (constructor, InitData, InnerControlDataBind) and
        /// cleared only at the end of a bind on the UI thread.
        /// </summary>
        protected bool waiting;
        public SEMObjectType SubPageType { get; set; }
        public SEMObjectType SubObjectDetailType { get; set; }
        /// <summary>
        /// Screen position given to ParentCreator.Instance by InnerControlStatusControl each time
        /// the page becomes active.
        /// </summary>
        public const int PARENT_CREATOR_X_LOCATION = 16;
        public const int PARENT_CREATOR_Y_LOCATION = 138;
        
        /// <summary>
        /// Created by the main constructor; the parameterless constructor leaves it null, so
        /// SelectedObject returns null for such pages.
        /// </summary>
        protected SelectedObject selectedObject;

        protected GarveRel.Search.Presentation.Controls.SageButton btShrink;
        protected Image imageArrowUp;
        protected Image imageArrowDown;
        protected bool showEditor;

        public BeidouMultiSubTabPage(QuickEditorSourceObject source, SEMObjectType semObjectType, SEMObjectDetailType semObjectDetailType)
        {
            showEditor = true;
            // The title is taken from the type as passed in, before the remapping below, so an Ad
            // page keeps the Ad title while its PageType becomes ImageAd.
            this.Text = SEMObjectUtils.GetBeidouObjectTypeText(semObjectType);
            this.waiting = true;
            // Container types are replaced by the type of the sub-page shown first, together with
            // a matching detail type; for example Ad becomes ImageAd with BeidouImageAd. All other
            // types pass through unchanged.
            if (semObjectType == SEMObjectType.Ad)
            {
                semObjectType = SEMObjectType.ImageAd;
                semObjectDetailType = SEMObjectDetailType.BeidouImageAd;
            }
            else if (semObjectType == SEMObjectType.GroupMarket)
            {
                semObjectType = SEMObjectType.SiteAdd;
                semObjectDetailType = SEMObjectDetailType.BeidouSiteAdd;
            }
            else if (semObjectType == SEMObjectType.SiteCheckListSetting)
            {
                semObjectType = SEMObjectType.Mobile;
                semObjectDetailType = SEMObjectDetailType.MOBILE;
            }
            else if (semObjectType == SEMObjectType.Statistics)
            {
                semObjectType = SEMObjectType.Schedule;
                semObjectDetailType = SEMObjectDetailType.SCHEDULE;
            }

            this.PageType = semObjectType;
            this.PageDetailType = semObjectDetailType;
            this.SourceObject = source;

            this.selectedObject = new SelectedObject();

            SubscribeCultureChangedEvent();

            // The pane fills the whole tab and shares this page's source object, so both read the
            // same CurrentParent and lock state.
            SubTabPage = new SEMObjectSubEditorPane(this.SourceObject);
            SubTabPage.Dock = DockStyle.Fill;
            this.Controls.Add(SubTabPage);

            // The private handler is attached before changeTab, so the page's own fields are
            // updated first when a sub-page is selected.
            SubTabPage.SelectedTabPageChanged += new Action<SEMObjectType, SEMObjectDetailType>(SubTabPage_SelectedTabPageChanged);

            if (changeTab != null)
            {
                SubTabPage.SelectedTabPageChanged += changeTab;
            }
        }

        /// <summary>
        /// Mirrors the pane's newly selected sub-page into the base-class fields, so grid and
        /// editor operations on this page act on that sub-page.
        /// </summary>
        void SubTabPage_SelectedTabPageChanged(SEMObjectType objectType, SEMObjectDetailType detailType)
        {
            this.PageType = objectType;
            this.PageDetailType = detailType;
            this.PageGridView = SubTabPage.CurrentPage.PageGridView;
            this.PageEditor = SubTabPage.CurrentPage.PageEditor;
        }

        /// <summary>
        /// 做广告计划复制时需要修改页签类型
        /// </summary>
        /// <param name="type"></param>
        public void UpdatePageType(SEMObjectType type)
        {
            // Pages are built only when none exist; if pages are already loaded they are kept even
            // if they were built for another type, and the switch below indexes into them.
            if (SubTabPage.CurrentPages == null || SubTabPage.CurrentPages.Length == 0)
            {
                SubTabPage.ReloadPages(type);
            }
            // The index for each type follows the order the pages are built in: image ad and site
            // at 0, word ad and trade at 1, shown-on site at 2. Any other type leaves PageType and
            // the grid and editor unchanged.
            switch (type)
            {
                case SEMObjectType.ImageAd:
                    this.PageType = SEMObjectType.ImageAd;
                    this.PageDetailType = SEMObjectDetailType.BeidouImageAd;
                    this.PageGridView = SubTabPage.CurrentPages[0].PageGridView;
                    this.PageEditor = SubTabPage.CurrentPages[0].PageEditor;
                    break;

                case SEMObjectType.WordAd:
                    this.PageType = SEMObjectType.WordAd;
                    this.PageDetailType = SEMObjectDetailType.BeidouWordAd;
                    this.PageGridView = SubTabPage.CurrentPages[1].PageGridView;
                    this.PageEditor = SubTabPage.CurrentPages[1].PageEditor;
                    break;

                case SEMObjectType.SiteAdd:
                    this.PageType = SEMObjectType.SiteAdd;
                    this.PageDetailType = SEMObjectDetailType.BeidouSiteAdd;
                    this.PageGridView = SubTabPage.CurrentPages[0].PageGridView;
                    this.PageEditor = SubTabPage.CurrentPages[0].PageEditor;
                    break;

                case SEMObjectType.Trade:
                    this.PageType = SEMObjectType.Trade;
                    this.PageDetailType = SEMObjectDetailType.BeidouTrade;
                    this.PageGridView = SubTabPage.CurrentPages[1].PageGridView;
                    this.PageEditor = SubTabPage.CurrentPages[1].PageEditor;
                    break;

                case SEMObjectType.DisplaySite:
                    this.PageType = SEMObjectType.DisplaySite;
                    this.PageDetailType = SEMObjectDetailType.BeidouDisplaySite;
                    this.PageGridView = SubTabPage.CurrentPages[2].PageGridView;
                    this.PageEditor = SubTabPage.CurrentPages[2].PageEditor;
                    break;
            }
        }

        /// <summary>
        /// Builds an empty, disabled page: SubTabPage, the source object and PageType stay
        /// unassigned, and only the culture subscription is made.
        /// </summary>
        public BeidouMultiSubTabPage()
        {
            showEditor = true;
            this.Enabled = false;

            SubscribeCultureChangedEvent();
        }

        public SelectedObject SelectedObject
        {
            get { return this.selectedObject; }
        }

        #region IDispose members
        /// <summary>
        /// Dispose unsubscribes from the CultureChanger singleton, whose handler list would
        /// otherwise hold a reference to this page.
        /// </summary>
        ~BeidouMultiSubTabPage()
        {
            UnsubscribeCultureChangedEvent();
        }

        /// <summary>
        /// With disposing true the culture handler is removed before base cleanup; the finalizer
        /// path calls the removal directly instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region UnsubscribeCultureChangedEvent
        private void UnsubscribeCultureChangedEvent()
        {
            // A new delegate for the same instance and method compares equal to the one added in
            // SubscribeCultureChangedEvent, so this removes that earlier subscription.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }
        #endregion

        #region SubscribeCultureChangedEvent
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }
        #endregion

        #region CultureChangedHandler
        /// <summary>
        /// Recomputes the title from the current PageType, so after a sub-page switch the title
        /// follows the sub-page type rather than the constructor's type.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            this.Text = SEMObjectUtils.GetObjectTypeText(PageType);
        }
        #endregion

        #region SEMObjectTabPageBase 成员

        /// <summary>
        /// 初始化数据，并为waiting状态置为true
        /// </summary>
        protected override void InitData()
        {
            // Marks the page busy; DataBind clears the flag once the sub-pages are switched and
            // their enabled state is set.
            this.waiting = true;

            this.DataBind();
        }

        /// <summary>
        /// 子结点布局
        /// </summary>
        protected override void InitLayOut()
        {
        }

        protected override void InitEvent()
        {
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        protected override void InitCommonControl()
        {
        }

        protected override void InitControl()
        {
            // Reloading must come first, since CurrentPage is read straight afterwards to adopt
            // the new grid and editor.
            SubTabPage.ReloadPages(PageType);
            
            this.PageGridView = SubTabPage.CurrentPage.PageGridView;
            this.PageEditor = SubTabPage.CurrentPage.PageEditor;
        }

        /// <summary>
        /// 禁止TabPage所有操作
        /// </summary>
        public override void DisabledTabPage()
        {
        }

        /// <summary>
        /// 执行 AddSEMObject 操作（创建新的 SEMObject）
        /// </summary>
        public override void AddSEMObject()
        {
        }

        /// <summary>
        /// 用户显式离开当前TabPage（点击其他TabPage按钮），需要对当前TabPage所作的工作进行一些清理工作
        /// </summary>
        public override void TabPageLeave()
        {
            // Releases the grid's object collection when the user leaves the tab; a page whose
            // grid was never set skips this.
            if (this.PageGridView != null)
            {
                this.PageGridView.DisposeCollection();
            }
        }

        #endregion

        #region Event Handler

        public virtual void ShowSEMObject()
        {
            // Delegates to the base ActiveControl; subclasses can override to add their own steps.
            this.ActiveControl();
        }

        /// <summary>
        /// 实例被激活后需要显示的内容
        /// </summary>
        protected virtual void InnerControlDataBind()
        {
            this.waiting = true;
            this.DataBind();
        }

        /// <summary>
        /// 实例为激活状态后需要进行的控件状态控制
        /// </summary>
        protected virtual void InnerControlStatusControl()
        {
            // 调整相关控件的位置
            ParentCreator.Instance.Location = new Point(PARENT_CREATOR_X_LOCATION, PARENT_CREATOR_Y_LOCATION);
            // Tells the creator which type this page shows and the lowest type the source object
            // allows to be created.
            ParentCreator.Instance.UpdateControl(this.PageType, this.SourceObject.LeastCreateSEMObjectType);

        }
        #endregion

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void DataBind()
        {
            // When called off the UI thread, the delegate re-enters DataBind through Invoke and
            // this call returns at once, so the steps below always run on the control's thread.
            System.Windows.Forms.MethodInvoker invoker = new System.Windows.Forms.MethodInvoker(() =>
                   {
                       DataBind();
                       return;
                   });

            if (this.InvokeRequired)
            {
                this.Invoke(invoker);
                return;
            }

            // The sub-page is switched before the grid and editor are read, so the base fields
            // match the page being activated.
            SubTabPage.SwitchCurrentPage(PageType);

            this.PageGridView = SubTabPage.CurrentPage.PageGridView;
            this.PageEditor = SubTabPage.CurrentPage.PageEditor;

            SubTabPage.CurrentPage.ActiveControl();

            // DisabledTabPage is empty in this class; subclasses can override it to lock the page
            // when the parent is locked.
            if (this.SourceObject.LockedParent)
            {
                this.DisabledTabPage();
            }

            // Runs after the switch because it reads PageType and indexes CurrentPages, which must
            // already reflect the active sub-page.
            UpdateSubEditorStatus();

            this.waiting = false;


        }

        #region update pty_status

        /// <summary>
        /// Derives enable flags for sub-pages 0 and 1 from the current parent, looking across all
        /// ad groups under an account, the direct children of a campaign, or the ad group itself.
        /// Page types not named in either branch leave every sub-page as it is.
        /// </summary>
        private void UpdateSubEditorStatus()
        {
            SEMObjectBase parent = this.SourceObject.CurrentParent;
            // For any other parent type these flags stay false, so both sub-pages are disabled for
            // keyword, idea and feed pages.
            bool pcCampaignOnlyConstruct = false;

            bool pcCampaign = false;
            bool mobileCampaign = false;

            //Keywords And Feeds
            if (this.PageType == SEMObjectType.BeidouKeyword ||
                this.PageType == SEMObjectType.Idea ||
                this.PageType == SEMObjectType.Feed)
            {
                if (parent is BeidouAccount)
                {
                    // Fetches the account's campaign objects through the manager; the flag is true
                    // if any returned object has TargetRangeType PcDevice.
                    var campaigns = SEMObjectManagementManager.Manager.GetChildObjects(parent, SEMObjectDetailType.BeidouCampaign, null);
                    pcCampaignOnlyConstruct = campaigns.Any(x => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.PcDevice);
                    // True when at least one campaign has an ad group whose DisplayType is not
                    // Mobile; the next flag is true when one has CampDevice other than PC.
                    pcCampaign = parent.Children.Where(item => item.Children.Any(group => ((BeidouAdGroup)group).DisplayType != AdgroupDisplayTypes.Mobile)).Count() != 0;
                    mobileCampaign = parent.Children.Where(item => item.Children.Any(group => ((BeidouAdGroup)group).CampDevice != DeviceType.PC)).Count() != 0;
                }
                else if (parent is BeidouCampaign)
                {
                    // Under a campaign the direct children are treated as ad groups, and each flag
                    // is true if any one child qualifies.
                    pcCampaignOnlyConstruct = parent.Children.Any(x => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.PcDevice); ;
                    pcCampaign = parent.Children.Any(item => ((BeidouAdGroup)item).DisplayType != AdgroupDisplayTypes.Mobile);
                    mobileCampaign = parent.Children.Any(item => ((BeidouAdGroup)item).CampDevice != DeviceType.PC);
                }
                else if (parent is BeidouAdGroup)
                {
                    pcCampaignOnlyConstruct = ((BeidouAdGroup)parent).TargetRangeType == AdgroupTargetRangeType.PcDevice;
                    pcCampaign = ((BeidouAdGroup)parent).DisplayType != AdgroupDisplayTypes.Mobile;
                    mobileCampaign = ((BeidouAdGroup)parent).CampDevice != DeviceType.PC;

                }
                // Example: one ad group with TargetRangeType PcDevice, DisplayType Mobile and
                // CampDevice not PC gives pcCampaign false, so sub-page 0 is disabled and sub-page
                // 1 enabled. Both calls need at least two loaded sub-pages.
                EnableControls(SubTabPage.CurrentPages[0], pcCampaign && pcCampaignOnlyConstruct);
                EnableControls(SubTabPage.CurrentPages[1], pcCampaignOnlyConstruct && mobileCampaign);
            }

            // Adgroup And Creative
            if (this.PageType == SEMObjectType.AdGroup ||
                this.PageType == SEMObjectType.Ad)
            {
                // Unlike the branch above, these default to true, so a parent of any other type
                // leaves both sub-pages enabled.
                bool pcCampaignConstruct = true;
                bool mobileCampaignConstruct = true;
                if (parent is BeidouAccount)
                {
                    // True when some campaign has an ad group whose DisplayType is not the enum's
                    // default value.
                    pcCampaignConstruct = parent.Children.Where
                        (
                            item => item.Children.Where
                                (
                                    group => ((BeidouAdGroup)group).DisplayType != default(AdgroupDisplayTypes)
                                ).Count() != 0
                        ).Count() != 0;
                    // True when some ad group's DisplayType contains every bit of PcOnly.
                    mobileCampaignConstruct = parent.Children.Where
                   (
                       item => item.Children.Where
                           (
                               group => (((BeidouAdGroup)group).DisplayType & AdgroupDisplayTypes.PcOnly) == AdgroupDisplayTypes.PcOnly
                           ).Count() != 0
                   ).Count() != 0;
                }
                else if (parent is BeidouCampaign)
                {
                    pcCampaignConstruct = parent.Children.Where(item => ((BeidouAdGroup)item).DisplayType != default(AdgroupDisplayTypes)).Count() != 0;
                    mobileCampaignConstruct = parent.Children.Where(item => (((BeidouAdGroup)item).DisplayType & AdgroupDisplayTypes.PcOnly) == AdgroupDisplayTypes.PcOnly).Count() != 0;
                }
                else if (parent is BeidouAdGroup)
                {
                    // An ad group parent decides alone: default DisplayType disables sub-page 0,
                    // and a DisplayType without all PcOnly bits disables sub-page 1.
                    pcCampaignConstruct = ((BeidouAdGroup)parent).DisplayType != default(AdgroupDisplayTypes);
                    mobileCampaignConstruct = (((BeidouAdGroup)parent).DisplayType & AdgroupDisplayTypes.PcOnly) == AdgroupDisplayTypes.PcOnly;
                }

                EnableControls(SubTabPage.CurrentPages[0], pcCampaignConstruct);
                EnableControls(SubTabPage.CurrentPages[1], mobileCampaignConstruct);
            }
        }

        /// <summary>
        /// Sets the tab and each of its direct child controls to the same state; controls nested
        /// deeper are not set one by one.
        /// </summary>
        private static void EnableControls(SEMObjectTabPageBase tab, bool enable)
        {
            tab.Enabled = enable;
            // Iterating tab.Controls only reads the collection and changes no membership, so the
            // loop is not disturbed.
            foreach (Control item in tab.Controls)
            {
                item.Enabled = enable;
            }
        }

        /// <summary>
        /// 切换类型判断关键词创意编辑页签内的可编辑性
        /// </summary>
        /// <returns>
        /// true表示只读
        /// false表示可编辑
        /// null表示未响应
        /// </returns>
        public bool? IsNeedDisableTradeAndSite()
        {
            // Unlike UpdateSubEditorStatus, this first re-enables the two sub-pages, then returns
            // a verdict for the caller instead of disabling anything. There is no mobile flag
            // here.
            SEMObjectBase parent = this.SourceObject.CurrentParent;
            bool pcCampaignOnlyConstruct = false;

            bool pcCampaign = false;
            SEMObjectTabPageBase firstEditor = null;
            SEMObjectTabPageBase secondEditor = null;
            //Keywords And Feeds
            if (this.PageType == SEMObjectType.BeidouKeyword ||
                this.PageType == SEMObjectType.Idea ||
                this.PageType == SEMObjectType.Feed)
            {
                // The editors are taken only when at least two sub-pages exist; otherwise both
                // stay null and the re-enable steps are skipped.
                if (SubTabPage.CurrentPages != null && SubTabPage.CurrentPages.Count() >= 2)
                {
                    firstEditor = SubTabPage.CurrentPages[0];
                    secondEditor = SubTabPage.CurrentPages[1];
                }
                if (firstEditor != null && !firstEditor.Enabled)
                {
                    EnableControls(firstEditor, true);
                }
                if (secondEditor != null && !secondEditor.Enabled)
                {
                    EnableControls(secondEditor, true);
                }
                if (parent is BeidouAccount)
                {
                    var campaigns = SEMObjectManagementManager.Manager.GetChildObjects(parent, SEMObjectDetailType.BeidouCampaign, null);
                    pcCampaignOnlyConstruct = campaigns.Any(x => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.PcDevice);
                    pcCampaign = parent.Children.Where(item => item.Children.Any(group => ((BeidouAdGroup)group).DisplayType != AdgroupDisplayTypes.Mobile)).Count() != 0;
                }
                else if (parent is BeidouCampaign)
                {
                    pcCampaignOnlyConstruct = parent.Children.Any(x => ((BeidouAdGroup)x).TargetRangeType == AdgroupTargetRangeType.PcDevice); ;
                    pcCampaign = parent.Children.Any(item => ((BeidouAdGroup)item).DisplayType != AdgroupDisplayTypes.Mobile);
                }
                else if (parent is BeidouAdGroup)
                {
                    pcCampaignOnlyConstruct = ((BeidouAdGroup)parent).TargetRangeType == AdgroupTargetRangeType.PcDevice;
                    pcCampaign = ((BeidouAdGroup)parent).DisplayType != AdgroupDisplayTypes.Mobile;
                }
                // Results: no PcDevice target range gives true, including when the parent is of
                // another type; PcDevice with some non-Mobile display type gives null; PcDevice
                // with only Mobile display types gives false.
                if (pcCampaignOnlyConstruct)
                {
                    if (pcCampaign)
                    {
                        return null;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }

            }
            else
            {
                if (firstEditor != null && !firstEditor.Enabled)
                {
                    EnableControls(firstEditor, true);
                }
                if (secondEditor != null && !secondEditor.Enabled)
                {
                    EnableControls(secondEditor, true);
                }
            }
            // Page types other than keyword, idea and feed reach this line and report null.
            return null;
        }

        /// <summary>
        /// 切出创意界面时设置编辑界面的可编辑状态
        /// </summary>
        public void SetAdSubPageEnable()
        {
            // Adgroup And Creative
            if (this.PageType == SEMObjectType.AdGroup ||
                this.PageType == SEMObjectType.Ad)
            {
                SEMObjectTabPageBase pcEditor = null;
                SEMObjectTabPageBase mobileEditor = null;
                // For ad group and creative pages, both sub-pages are re-enabled when at least two
                // exist, undoing any disabling done by UpdateSubEditorStatus; other page types are
                // left untouched.
                if (SubTabPage.CurrentPages != null && SubTabPage.CurrentPages.Count() >= 2)
                {
                    pcEditor = SubTabPage.CurrentPages[0];
                    mobileEditor = SubTabPage.CurrentPages[1];
                }
                if (pcEditor != null && !pcEditor.Enabled)
                {
                    EnableControls(pcEditor, true);
                }
                if (mobileEditor != null && !mobileEditor.Enabled)
                {
                    EnableControls(mobileEditor, true);
                }
            }
        }
        #endregion
    }
}
