/*
 * Builds a toolbar holding a navigation link, an advanced-search button, a quick-search box and a
 * drop-down of filters, and turns the selected drop-down entry plus any quick-search text into a
 * filter. The editor mode read from SEMObjectServicesContainer.IsPhoenixEditor picks one of two
 * paths throughout. The Phoenix path loads filters through FilterHelper and hands the menu
 * conditions to FilterManager. The other path loads through BeidouFilterHelper, builds a
 * FilterExpression itself and raises FilterItemChanged. Each menu entry carries its conditions in
 * its Tag, and currentMenuItem records the entry that SetFilter reads. Named custom filters are
 * recognised everywhere by menu text wrapped in single quotes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Controls.ToolStrip;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;
using FilterExpression = GarveRel.SEMObjectManagement.FilterExpression;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// 过滤器工具条
    /// </summary>
    public class NavigateSearchFilterPanel : SageUserControl
    {
        #region 变量
        //操作明细
        private NavigateLink navigateLink;
        /// <summary>
        /// Wraps navigateLink so the WinForms control can sit in the TSSearch tool strip as a
        /// ToolStripItem; LayoutControls adds this host, not the link itself.
        /// </summary>
        private ToolStripControlHost navigateLinkHost;

        /// <summary>
        /// Background shade for the unnamed and named custom filter entries. Every place that
        /// creates or re-enables such an entry sets it, so entries added later match the ones built
        /// at start-up.
        /// </summary>
        private static Color CUSTOMIZE_FILTER_COLOR = Color.FromArgb(206, 227, 250);

        /// <summary>
        /// 过滤条件被修改事件
        /// </summary>
        public event Action<FilterExpression> FilterItemChanged;

        /// <summary>
        /// 操作链接点击后
        /// </summary>
        public event Action<SEMObjectBase> NavigateLinkClicked;

        private bool isInitialized;
        private SEMObjectDetailType currentDetailType;
        /// <summary>
        /// Object type the grid is currently showing. GetBeidouAvailableElement uses it to pick
        /// which properties a condition may filter on, and BeidouAnalyzeCondition passes it to
        /// BuildPredictExpression. It starts as Unknown from InitData, which lets no element
        /// through until SetCurrentObjectType is called.
        /// </summary>
        private SEMObjectType currentType;
        /// <summary>
        /// The selected drop-down entry whose Tag SetFilter reads. InitSystemMenu starts it at the
        /// All entry, and afterwards only tsDdlFilter_DropDownItemClicked changes it.
        /// </summary>
        private ToolStripMenuItem currentMenuItem;
        /// <summary>
        /// Rebuilt from scratch on each SetFilter call as an And of one expression per condition;
        /// on the Beidou path it is the value passed to FilterItemChanged.
        /// </summary>
        private FilterExpression lastFilter;
        private Theme theme;
        /// <summary>
        /// Flags gathered across all conditions of one SetFilter call by GetBeidouAvailableElement.
        /// hasAvailable is set when some element's property is allowed for currentType, and
        /// hasUnAvailable when a non-text element is dropped. SetFilter reads both to choose the
        /// drop-down icon and then clears them.
        /// </summary>
        private bool hasAvailable = false;
        private bool hasUnAvailable = false;
        /// <summary>
        /// True while BeidouAnalyzeCondition handles a Text condition, so elements that
        /// GetBeidouAvailableElement drops for free-text searches don't set hasUnAvailable; it is
        /// cleared at the start of each condition.
        /// </summary>
        private bool isAnyText = false;
        #endregion
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public NavigateSearchFilterPanel()
        {
            isInitialized = false;
            // The calls run in a fixed order. InitializeComponent creates TSSearch, which
            // InitControls fills. InitData loads the saved filters that InitCustomMenu reads.
            // InitSystemMenu needs the menu items made by InitControls, and it sets
            // currentMenuItem before any handler can read it.
            InitializeComponent();

            InitControls();
            InitData();
            InitSystemMenu();
            InitCustomMenu();

            // Paired with the unsubscribe in Dispose, because the CultureChanger singleton's event
            // keeps a reference to this panel for as long as the handler is subscribed.
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// Both methods pass the object straight to the hosted NavigateLink, which InitControls
        /// first sets with null.
        /// </summary>
        public void RefreshNavigateLink(SEMObjectBase semObj)
        {
            navigateLink.RefreshNavigate(semObj);
        }
        public void SetNavigateLink(SEMObjectBase semObj)
        {
            navigateLink.SetNavigate(semObj);
        }

        /// <summary>
        /// Creates every toolbar item in code and arranges them in TSSearch. The theme is fetched
        /// first because btnAdvancedSearch takes its image from it. Layout is suspended on both
        /// TSSearch and the panel while items are built and resumed once at the end, so the strip
        /// lays out a single time.
        /// </summary>
        private void InitControls()
        {
            //主题
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            //初始化导航链接
            navigateLink = new NavigateLink();
            navigateLinkHost = new ToolStripControlHost(navigateLink);
            navigateLinkHost.Margin = new Padding(6, 6, 0, 6);
            // A click on the link is re-raised through the NavigateLinkClicked event by
            // OnNavigateLinkClicked.
            navigateLink.ChangeScopeHandler += OnNavigateLinkClicked;
            navigateLinkHost.Overflow = ToolStripItemOverflow.AsNeeded;

            tsDdlFilter = new TraceToolStripDropDownButton("NavigateSearchFilterPanel->tsDdlFilter");
            // The button text shows the selected filter; it starts as the All text because
            // InitSystemMenu selects the All entry.
            tsDdlFilter.Text = SR.NavigateSearchFilterPanel_All;

            allToolStripMenuItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->allToolStripMenuItem");
            allToolStripMenuItem.Name = "allToolStripMenuItem";
            allToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_All;


            toolStripSeparator1 = new ToolStripSeparator();
            localChangedItemsToolStripMenuItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->localChangedItemsToolStripMenuItem");
            localChangedItemsToolStripMenuItem.Name = "localChangedItemsToolStripMenuItem";
            localChangedItemsToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_ChangedItems;

            toolStripSeparator2 = new ToolStripSeparator();
            errorItemsToolStripMenuItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->errorItemsToolStripMenuItem");
            errorItemsToolStripMenuItem.Name = "errorItemsToolStripMenuItem";
            errorItemsToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_ErrorItems;

            toolStripSeparator3 = new ToolStripSeparator();
            dupilcatedKeywordsToolStripMenuItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->dupilcatedKeywordsToolStripMenuItem");
            dupilcatedKeywordsToolStripMenuItem.Name = "dupilcatedKeywordsToolStripMenuItem";
            dupilcatedKeywordsToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_DupilcatedKeywords;
            // The duplicate-keyword and not-include-wildcards entries are created in both modes
            // but placed in the drop-down only in the Phoenix layout; the SetCurrent methods can
            // still select them in either mode.
            NotIncludeWildcardsItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->NotIncludeWildcardsItem");
            NotIncludeWildcardsItem.Name = "NotIncludeWildcardsItem";
            NotIncludeWildcardsItem.Text = SR.NavigateSearchFilterPanel_NotIncludeWildcardsItems;
            toolStripSeparator4 = new ToolStripSeparator();

            managerCustomFilterToolStripMenuItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->managerCustomFilterToolStripMenuItem");
            managerCustomFilterToolStripMenuItem.Name = "managerCustomFilterToolStripMenuItem";
            managerCustomFilterToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_ManagerCustomFilter;
            managerCustomFilterToolStripMenuItem.Click += managerCustomFilterToolStripMenuItem_Click;

            customFilterToolStripMenuItem = new TraceToolStripMenuItem("NavigateSearchFilterPanel->customFilterToolStripMenuItem");
            customFilterToolStripMenuItem.Name = "customFilterToolStripMenuItem";
            customFilterToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_LastUnnamedFilter;
            customFilterToolStripMenuItem.BackColor = CUSTOMIZE_FILTER_COLOR;

            TSSearch.SuspendLayout();
            SuspendLayout();

            TSSearch.CanOverflow = true;
            navigateLinkHost.Alignment = ToolStripItemAlignment.Left;
            // Starts the link with no object; callers fill it later through SetNavigateLink or
            // RefreshNavigateLink.
            navigateLink.SetNavigate(null);

            // 
            // TSSearch
            // 
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                // The two branches differ only in the drop-down entries. The Phoenix list includes
                // the duplicate-keyword and not-include-wildcards entries and ends with the
                // unnamed custom entry, so named filters are appended after it. The other list has
                // neither of those two entries but ends with the manage entry at index 8, and
                // InitCustomMenu inserts named filters at that index.
                tsDdlFilter.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tsDdlFilter.DropDownItems.AddRange(new ToolStripItem[] { allToolStripMenuItem, toolStripSeparator1, localChangedItemsToolStripMenuItem, toolStripSeparator2, errorItemsToolStripMenuItem, toolStripSeparator3, dupilcatedKeywordsToolStripMenuItem, NotIncludeWildcardsItem, toolStripSeparator4, customFilterToolStripMenuItem });
                tsDdlFilter.Name = "tsDdlFilter";
                tsDdlFilter.Padding = new Padding(4);
                // Both layouts route selection through tsDdlFilter_DropDownItemClicked, which also
                // receives separator and manage-entry clicks and ignores them.
                tsDdlFilter.DropDownItemClicked += new ToolStripItemClickedEventHandler(tsDdlFilter_DropDownItemClicked);
                tsDdlFilter.Alignment = ToolStripItemAlignment.Right;
                tsDdlFilter.Margin = new Padding(5, 8, 5, 8);
                tsDdlFilter.Overflow = ToolStripItemOverflow.AsNeeded;
                tsDdlFilter.AutoSize = true;
            }
            else
            {
                tsDdlFilter.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tsDdlFilter.DropDownItems.AddRange(new ToolStripItem[] { allToolStripMenuItem, toolStripSeparator1, localChangedItemsToolStripMenuItem, toolStripSeparator2, errorItemsToolStripMenuItem, toolStripSeparator3, customFilterToolStripMenuItem, toolStripSeparator4, managerCustomFilterToolStripMenuItem });
                tsDdlFilter.Name = "tsDdlFilter";
                tsDdlFilter.Padding = new Padding(4);
                tsDdlFilter.DropDownItemClicked += new ToolStripItemClickedEventHandler(tsDdlFilter_DropDownItemClicked);
                tsDdlFilter.Alignment = ToolStripItemAlignment.Right;
                tsDdlFilter.Margin = new Padding(5, 8, 5, 8);
                tsDdlFilter.Overflow = ToolStripItemOverflow.AsNeeded;
                tsDdlFilter.AutoSize = true;
            }

            //快速搜索
            quickSearchControl = new ToolStripQuickSearchControl();
            quickSearchControl.Comment = SR.Search_Within_Selected_Material_Scope;
            // Each query rebuilds the whole filter through quickSearchControl_QueryHandler.
            quickSearchControl.QueryHandler += new EventHandler(quickSearchControl_QueryHandler);
            quickSearchControl.Size = new Size(180, 20);
            quickSearchControl.AutoSize = false;
            quickSearchControlHost = new ToolStripControlHost(quickSearchControl);
            quickSearchControlHost.Alignment = ToolStripItemAlignment.Right;
            // The control and its host both get the fixed 180 by 20 size with AutoSize off, so the
            // search box keeps its width in the strip.
            quickSearchControlHost.Size = new Size(180, 20);
            quickSearchControlHost.AutoSize = false;
            quickSearchControlHost.Margin = new Padding(5, 8, 5, 8);
            quickSearchControlHost.Overflow = ToolStripItemOverflow.AsNeeded;
            
            btnAdvancedSearch = new TraceToolStripButton("NavigateSearchFilterPanel->btnAdvancedSearch");
            btnAdvancedSearch.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            btnAdvancedSearch.Name = "btnAdvancedSearch";
            btnAdvancedSearch.Text = SR.NavigateSearchFilterPanel_AdvancedSearch;
            btnAdvancedSearch.Click += btnAdvancedSearch_Click;
            btnAdvancedSearch.AutoSize = true;
            btnAdvancedSearch.Size = new Size(67, 24);
            btnAdvancedSearch.Margin = new Padding(5, 4, 5, 4);
            btnAdvancedSearch.Alignment = ToolStripItemAlignment.Right;
            btnAdvancedSearch.Image = theme.GetPixel16Image("AdvancedSearch.png");
            btnAdvancedSearch.TextAlign = ContentAlignment.MiddleRight;
            btnAdvancedSearch.ImageTransparentColor = Color.White;
            btnAdvancedSearch.Overflow = ToolStripItemOverflow.AsNeeded;

            //垂直分割线
            verticalSeparator = new ToolStripSeparator();
            verticalSeparator.Margin = new Padding(5, 4, 5, 4);
            verticalSeparator.Alignment = ToolStripItemAlignment.Right;
            verticalSeparator.Overflow = ToolStripItemOverflow.AsNeeded;

           
            // Items are added only after all their properties are set, while layout is still
            // suspended.
            LayoutControls();

            // 
            // TSSearch
            // 
            TSSearch.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // ResumeLayout(false) followed by PerformLayout lays the strip out once, with all
            // items already in place.
            TSSearch.ResumeLayout(false);
            TSSearch.PerformLayout();
            this.ResumeLayout(false);

            this.isInitialized = true;
        }

        private void managerCustomFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the manage dialog modally. UpdateFilterList is subscribed so that changes to
            // the saved named filters rebuild the drop-down. Each click creates a new dialog and a
            // new subscription.
            BeidouManangerFilterDialog advancedFilterDialog = new BeidouManangerFilterDialog();
            advancedFilterDialog.UpdateFilterList += advancedFilterDialog_UpdateFilterList;
            advancedFilterDialog.ShowDialog();
        }
        private void LayoutControls()
        {
            // Clearing first makes the call repeatable: the strip always ends up with exactly
            // these five items in this order.
            TSSearch.Items.Clear();
            TSSearch.Items.AddRange(new ToolStripItem[] { navigateLinkHost, 
            btnAdvancedSearch, verticalSeparator, quickSearchControlHost, tsDdlFilter});
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
        private void OnNavigateLinkClicked(SEMObjectBase semObj)
        {
            // Re-raises the link's change-scope callback; with no subscriber the click is dropped.
            if (NavigateLinkClicked != null)
                NavigateLinkClicked(semObj);
        }

        private void quickSearchControl_QueryHandler(object sender, EventArgs e)
        {
            // Recomputes the filter even when the text is empty, so clearing the box removes the
            // text condition; only a non-empty query is traced.
            SetFilter();

            if (!string.IsNullOrEmpty(quickSearchControl.QueryText))
            {
                TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_Searchbar);
            }
        }
        #endregion
        #region 初始化数据
        private void InitData()
        {
            // Both types start as Unknown, so until SetCurrentObjectType runs the Beidou path
            // allows no property and filters on nothing. The saved filters are loaded into the
            // helper that matches the editor mode, and InitCustomMenu later reads them back from
            // that same helper.
            currentType = SEMObjectType.Unknown;
            currentDetailType = SEMObjectDetailType.Unknown;
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                FilterHelper.LoadFilter();
            }
            else { BeidouFilterHelper.LoadFilter(); }
        }

        #region 系统菜单
        /// <summary>
        /// 为下拉列表中的固定菜单命令项赋值 存放条件类对象
        /// </summary>
        private void InitSystemMenu()
        {
            // The All entry gets an empty ConditionObject, but SetFilter never reads the All
            // entry's Tag, so All always means no menu condition.
            ConditionObject conditionObject = new ConditionObject();
            GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject beiduConditionObject = new GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject();
            allToolStripMenuItem.Tag = conditionObject;
            currentMenuItem = allToolStripMenuItem;
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                // Phoenix and Beidou use separate ConditionObject types. SetFilter checks the
                // Tag's type, so each entry must hold the type of its own editor mode or it
                // contributes no condition.
                conditionObject = new ConditionObject()
              {
                  ValueObjectType = PhoenixManagementObjects.Design.FilterObjects.ValueObjectType.EditingStatus,
                  PropertyName = "LocalStatus",
                  Operator = FilterComparer.Equal,
                  Value = new List<object>() { 0 }
              };
                localChangedItemsToolStripMenuItem.Tag = conditionObject;
            }
            else
            {
                beiduConditionObject = new GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject()
                {
                    ValueObjectType = GarveRel.Beidou.Design.FilterObjects.ValueObjectType.EditingStatus,
                    PropertyName = "LocalStatus",
                    Operator = FilterComparer.Equal,
                    Value = new List<object>() { SEMObjectStatus.Modified_Created}
                };
                localChangedItemsToolStripMenuItem.Tag = beiduConditionObject;
            }
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                // The error entry matches LocalState against three values with OfcontainLatin. On
                // the Beidou path, BeidouAnalyzeEnumCondition turns these values into three
                // elements joined by Or.
                conditionObject = new ConditionObject()
                {
                    ValueObjectType = PhoenixManagementObjects.Design.FilterObjects.ValueObjectType.ValidationStatus,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.OfcontainLatin,
                    Value = new List<object>() { 8, 16, 32 }
                };
                errorItemsToolStripMenuItem.Tag = conditionObject;
            }
            else
            {
                beiduConditionObject = new GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject()
                {
                    ValueObjectType = GarveRel.Beidou.Design.FilterObjects.ValueObjectType.ValidationStatus,
                    PropertyName = "LocalState",
                    Operator = FilterComparer.OfcontainLatin,
                    Value = new List<object>() {  8, 16, 32 }
                };
                errorItemsToolStripMenuItem.Tag = beiduConditionObject;
            }
            //临时条件，不保存到用户数据中
            IEnumerable<ConditionObject> notIncludeWildcardsConditions = new ConditionObject[]{ new ConditionObject()
                {
                    ValueObjectType=PhoenixManagementObjects.Design.FilterObjects.ValueObjectType.Text,
                    PropertyName="Title",
                    Operator=FilterComparer.REGEXP,
                    Value="\\{[^}]*\\}"
                },
                new ConditionObject()
                {
                    ValueObjectType=PhoenixManagementObjects.Design.FilterObjects.ValueObjectType.Text,
                    PropertyName="Description1",
                    Operator=FilterComparer.REGEXP,
                    Value="\\{[^}]*\\}"
                },
                new ConditionObject()
                {
                    ValueObjectType=PhoenixManagementObjects.Design.FilterObjects.ValueObjectType.Text,
                    PropertyName="Description2",
                    Operator=FilterComparer.REGEXP,
                    Value="\\{[^}]*\\}"
                }
            };
            // Three Text conditions with the same pattern, one each for Title, Description1 and
            // Description2. The pattern matches a brace-delimited span such as {keyword} inside
            // the text, and SetFilter reads the array as a sequence of conditions.
            NotIncludeWildcardsItem.Tag = notIncludeWildcardsConditions;
           
        }
        #endregion

        #region 自定义菜单
        /// <summary>
        /// 为下拉列表中可变菜单命令项赋值,并显示菜单项列表(进行中的菜单+固定菜单+保存过的菜单)
        /// </summary>
        private void InitCustomMenu()
        {
            // Fills the variable part of the drop-down for the current editor mode. The unnamed
            // custom entry is enabled and tagged when a last unnamed filter exists and disabled
            // otherwise, and one quoted entry is made per named filter. It runs from the
            // constructor and again from advancedFilterDialog_UpdateFilterList after the old
            // quoted entries are removed, so it never clears the list itself.
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                #region 自定义过滤器（未命名）
                IEnumerable<ConditionObject> unNameCondition = FilterHelper.CustomFilter.GetUnNamedFilter();
                if (unNameCondition != null && unNameCondition.Count() > 0)
                {
                    customFilterToolStripMenuItem.Enabled = true;
                    customFilterToolStripMenuItem.Tag = unNameCondition;
                    customFilterToolStripMenuItem.BackColor = CUSTOMIZE_FILTER_COLOR;
                }
                else
                {
                    // A disabled entry stays in the list but can't be clicked, and
                    // advancedFilterDialog_EexcuteSearch falls back to All while it is disabled;
                    // its previous Tag is left as it was.
                    customFilterToolStripMenuItem.Enabled = false;
                }
                #endregion

                #region 自定义过滤器（已命名）
                Dictionary<FilterNameObject, IEnumerable<ConditionObject>> namedCondition = FilterHelper.CustomFilter.GetNamedFilter();
                // Keyed by creation time so the entries can be listed newest first. Each
                // CreateTime must be distinct, because Dictionary.Add throws on a repeated key.
                Dictionary<DateTime, ToolStripMenuItem> toolStripMenuItem = new Dictionary<DateTime, ToolStripMenuItem>();

                ToolStripMenuItem item;
                if (namedCondition != null && namedCondition.Count > 0)
                {
                    foreach (KeyValuePair<FilterNameObject, IEnumerable<ConditionObject>> namedFilter in namedCondition)
                    {
                        item = new TraceToolStripMenuItem("NavigateSearchFilterPanel->item");
                        // The single quotes are how the rest of the class tells named filters
                        // apart: rebuild, removal, lookup by name and btnAdvancedSearch_Click all
                        // test for them.
                        item.Text = "'" + namedFilter.Key.FilterName + "'";
                        item.Tag = namedFilter.Value;
                        item.BackColor = CUSTOMIZE_FILTER_COLOR;

                        toolStripMenuItem.Add(namedFilter.Key.CreateTime, item);
                    }

                    var sortedToolStripMenuItem = from t in toolStripMenuItem orderby t.Key descending select t;
                    foreach (var sortedEntry in sortedToolStripMenuItem)
                    {
                        // Added at the end in descending CreateTime order, so the newest named
                        // filter comes right after the unnamed entry and the oldest comes last.
                        this.tsDdlFilter.DropDownItems.Add(sortedEntry.Value);
                    }
                }
                #endregion
            }
            else
            {
                #region 自定义过滤器（未命名）
                IEnumerable<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject> unNameCondition = BeidouFilterHelper.CustomFilter.GetUnNamedFilter();
                if (unNameCondition != null && unNameCondition.Count() > 0)
                {
                    customFilterToolStripMenuItem.Enabled = true;
                    customFilterToolStripMenuItem.Tag = unNameCondition;
                    customFilterToolStripMenuItem.BackColor = CUSTOMIZE_FILTER_COLOR;
                }
                else
                {
                    customFilterToolStripMenuItem.Enabled = false;
                }
                #endregion

                #region 自定义过滤器（已命名）
                Dictionary<GarveRel.Search.AdManagement.Filter.Beidou.FilterNameObject, IEnumerable<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject>> namedCondition = BeidouFilterHelper.CustomFilter.GetNamedFilter();
                Dictionary<DateTime, ToolStripMenuItem> toolStripMenuItem = new Dictionary<DateTime, ToolStripMenuItem>();

                ToolStripMenuItem item;
                if (namedCondition != null && namedCondition.Count > 0)
                {
                    foreach (KeyValuePair<GarveRel.Search.AdManagement.Filter.Beidou.FilterNameObject, IEnumerable<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject>> namedFilter in namedCondition)
                    {
                        item = new TraceToolStripMenuItem("NavigateSearchFilterPanel->item");
                        item.Text = "'" + namedFilter.Key.FilterName + "'";
                        item.Tag = namedFilter.Value;
                        item.BackColor = CUSTOMIZE_FILTER_COLOR;

                        toolStripMenuItem.Add(namedFilter.Key.CreateTime, item);
                    }

                    var sortedToolStripMenuItem = from t in toolStripMenuItem orderby t.Key descending select t;
                    foreach (var sortedEntry in sortedToolStripMenuItem)
                    {
                        // Each insert goes to index 8, just above the manage entry, and pushes
                        // earlier inserts down. Because the newest is inserted first, the final
                        // order is reversed. For filters created at times 1, 2 and 3, the inserts
                        // run 3, 2, 1 and the list reads 1, 2, 3, then the manage entry. Index 8
                        // is still the manage entry on a later rebuild because all quoted entries
                        // are removed first.
                        this.tsDdlFilter.DropDownItems.Insert(8, sortedEntry.Value);
                    }
                }
                #endregion 
            }
        }
        #endregion

        #endregion

        #region 文化改变的处理

        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Reapplies localized strings to every fixed item, because their texts are set from SR in
        /// code rather than by the designer; named entries keep their user-given text. The button
        /// text is recomputed from currentMenuItem and shortened by CutString, and the tooltip
        /// shows the full text except for the All entry.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            CultureChanger.Instance.ApplyCultureToForm(this);

            quickSearchControl.Comment = SR.Search_Within_Selected_Material_Scope;
            this.allToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_All;
            this.localChangedItemsToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_ChangedItems;
            this.errorItemsToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_ErrorItems;
            this.dupilcatedKeywordsToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_DupilcatedKeywords;
            this.NotIncludeWildcardsItem.Text = SR.NavigateSearchFilterPanel_NotIncludeWildcardsItems;
            customFilterToolStripMenuItem.Text = SR.NavigateSearchFilterPanel_LastUnnamedFilter;
            this.btnAdvancedSearch.Text = SR.NavigateSearchFilterPanel_AdvancedSearch;

            tsDdlFilter.Text = CutString(currentMenuItem.Text);
            if (currentMenuItem != null && currentMenuItem != this.allToolStripMenuItem)
            {
                this.tsDdlFilter.ToolTipText = currentMenuItem.Text;
            }
            else
            {
                this.tsDdlFilter.ToolTipText = string.Empty;
            }
        }
        #endregion

        #region 对外公开的属性和方法与事件
        /// <summary>
        /// 是否选择显示重复关键词
        /// </summary>
        public bool IsDuplicateKeywordMenuItem
        {
            get
            {
                // Compares the selected entry by reference, so this is true only after that entry
                // has gone through tsDdlFilter_DropDownItemClicked.
                return this.currentMenuItem == this.dupilcatedKeywordsToolStripMenuItem;
            }
        }
        /// <summary>
        /// 是否选择不包含通配符
        /// </summary>
        public bool IsNotIncludeWildcardsItem
        {
            get
            {
                return this.currentMenuItem == this.NotIncludeWildcardsItem;
            }
        }
        private void btnAdvancedSearch_Click(object sender, EventArgs e)
        {
            // Derives a filter name from the selected entry. The unnamed custom entry gives an
            // empty name, and a named entry gives its text without the surrounding quotes, so
            // 'Paused' becomes Paused.
            string filterName = currentMenuItem.Text;
            if (currentMenuItem == customFilterToolStripMenuItem)
            {
                filterName = string.Empty;
            }
            else if (filterName.StartsWith("'") && filterName.EndsWith("'"))
            {
                filterName = filterName.Remove(0, 1);
                filterName = filterName.Remove(filterName.Length - 1, 1);
            }

            // The dialog that opens depends on the editor mode: FilterManager's advanced search
            // for Phoenix, and otherwise the advanced-filter service from
            // BeidouFilterServiceContainer, called with null.
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                FilterManager.Instance.Begin_AdvancedSearch();
            }
            else
            {
                BeidouFilterServiceContainer.Intance.GetService(FilterType.AdvancedFilter).BuildDlg(null);
            }

        }

        private void advancedFilterDialog_EexcuteSearch(string newFilterName, bool isUnNamedFilter)
        {
            // After a search from the dialog, selects the matching entry. An unnamed filter
            // selects the custom entry if it is enabled, else All. A named filter selects the
            // entry whose text equals the quoted name, ignoring case, and returns before the trace
            // call. The trace therefore runs only for unnamed searches or for named ones with no
            // matching entry.
            if (isUnNamedFilter)
            {
                if (customFilterToolStripMenuItem.Enabled)
                {
                    ResetFilter(customFilterToolStripMenuItem);
                }
                else
                {
                    ResetFilter(allToolStripMenuItem);
                }
            }
            else
            {
                foreach (ToolStripItem item in tsDdlFilter.DropDownItems)
                {
                    if (item.Text.Equals("'" + newFilterName + "'", StringComparison.OrdinalIgnoreCase))
                    {
                        ResetFilter(item);
                        return;
                    }
                }
            }
            TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_Setting);
        }

        //如果是已命名过滤器列表要发生变化的话，增加菜单到列表下
        void advancedFilterDialog_UpdateFilterList()
        {
            // Walks backwards so RemoveAt doesn't shift the indexes still to be visited. The loop
            // stops before index 0, the All entry, and removes every entry whose text starts with
            // a quote.
            for (int i = tsDdlFilter.DropDownItems.Count - 1; i > 0; i--)
            {
                if (tsDdlFilter.DropDownItems[i].Text.StartsWith("'"))
                {
                    tsDdlFilter.DropDownItems.RemoveAt(i);
                }
            }
            // InitCustomMenu re-adds the named entries from the helper and also refreshes the
            // unnamed entry's state and Tag.
            InitCustomMenu();

            //如果列表发生了变化，重新寻找当前设定上的过滤器，如果没有，要要切换到全部
            bool isFind = false;
            // Compared by text rather than by reference, because the rebuild created new item
            // objects. A selected named entry that still exists is found by its text, even though
            // currentMenuItem still points at the removed object.
            foreach (ToolStripItem item in tsDdlFilter.DropDownItems)
            {
                if (item.Text.Equals(currentMenuItem.Text, StringComparison.OrdinalIgnoreCase))
                {
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                // Index 0 is the All entry in both layouts, so a selection that has vanished falls
                // back to All through a simulated click.
                ResetFilter(tsDdlFilter.DropDownItems[0]);
            }
        }

        private void advancedFilterDialog_NamedFilterUpdated(string oldName, string newName, List<ConditionObject> elements)
        {
            foreach (ToolStripItem item in tsDdlFilter.DropDownItems)
            {
                // Renames the first entry that matches the old quoted name, ignoring case, swaps
                // in the new conditions and reapplies it; if no entry matches, nothing changes.
                if (item.Text.Equals("'" + oldName + "'", StringComparison.OrdinalIgnoreCase))
                {
                    item.Text = "'" + newName + "'";
                    item.Tag = elements;
                    ResetFilter(item);
                    break;
                }
            }
        }

        private void advancedFilterDialog_NamedFilterRemove(string filterName)
        {
            // A null or empty name returns at once without touching the list.
            if (string.IsNullOrEmpty(filterName))
            {
                return;
            }
            string filterMenuText = "'" + filterName + "'";

            ToolStripItem itemNeedRemoved = null;
            foreach (ToolStripItem item in this.tsDdlFilter.DropDownItems)
            {
                // Exact, case-sensitive comparison, unlike the case-insensitive lookups in the
                // other dialog handlers; only the first match is removed.
                if (item.Text == filterMenuText)
                {
                    itemNeedRemoved = item;
                    break;
                }
            }
            if (itemNeedRemoved != null)
            {
                tsDdlFilter.DropDownItems.Remove(itemNeedRemoved);
            }
        }

        private void advancedFilterDialog_NamedFilterAdded(string filterName, List<ConditionObject> conditions)
        {
            // Built the same way InitCustomMenu builds named entries: quoted name, conditions in
            // Tag and the custom colour.
            ToolStripMenuItem item = new TraceToolStripMenuItem("NavigateSearchFilterPanel->item");
            item.Text = "'" + filterName + "'";
            item.Tag = conditions;
            item.BackColor = CUSTOMIZE_FILTER_COLOR;
            // Appended at the very end, so in the Beidou layout the new entry follows the manage
            // entry until a rebuild inserts named entries at index 8 again.
            tsDdlFilter.DropDownItems.Add(item);
            ResetFilter(item);
        }

        private void advancedFilterDialog_UnnamedFilterAdded(List<ConditionObject> conditions)
        {
            // Enables and retags the unnamed entry, then selects it; if it was already selected,
            // ResetFilter just recomputes the filter using the new Tag.
            customFilterToolStripMenuItem.Enabled = true;
            customFilterToolStripMenuItem.Tag = conditions;
            customFilterToolStripMenuItem.BackColor = CUSTOMIZE_FILTER_COLOR;
            ResetFilter(customFilterToolStripMenuItem);
        }

        /// <summary>
        /// 重新设置过滤器的选中项
        /// </summary>
        private void ResetFilter(ToolStripItem item)
        {
            // When the entry is already selected, the click path is skipped, so the quick-search
            // text survives and only the label, tooltip and filter are refreshed. Otherwise a
            // click is simulated with a null sender, which resets the quick search and skips the
            // trace calls.
            if (currentMenuItem == item)
            {
                tsDdlFilter.Text = CutString(currentMenuItem.Text);
                tsDdlFilter.ToolTipText = currentMenuItem.Text;
                SetFilter();
            }
            else
            {
                tsDdlFilter_DropDownItemClicked(null, new ToolStripItemClickedEventArgs(item));
            }
        }

        private string CutString(string text)
        {
            // Texts longer than 33 characters keep their first 30 characters and gain three dots,
            // so the result never exceeds 33. A 40-character name becomes 30 characters plus
            // "...", while a 33-character one is returned unchanged.
            string rText = text;
            if (rText.Length > 33)
            {
                rText = rText.Substring(0, 30);
                rText += "...";
            }
            return rText;
        }

        /// <summary>
        /// 根据当前菜单选项，设置一个新的过滤器，并通知其他部分刷新
        /// </summary>
        private void SetFilter()
        {
            // lastFilter is replaced before either path runs, so after a Phoenix call it is an
            // empty And expression.
            lastFilter = new FilterExpression(FilterLogicalOperator.And);
            #region 菜单过滤器
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                List<ConditionObject> MenuConditions = new List<ConditionObject>();
                
                // The All entry never contributes a condition. Other entries contribute their Tag
                // when it is a single ConditionObject or a sequence of them. Any other Tag, or
                // none, adds nothing; the duplicate-keyword entry, for example, never has its Tag
                // set.
                if (currentMenuItem != allToolStripMenuItem)
                {
                    if (currentMenuItem.Tag is ConditionObject)
                    {
                        MenuConditions.Add(currentMenuItem.Tag as ConditionObject);
                    }
                    else if (currentMenuItem.Tag is IEnumerable<ConditionObject>)
                    {
                        MenuConditions.AddRange(currentMenuItem.Tag as IEnumerable<ConditionObject>);
                    }
                }
                // The Phoenix path passes only the menu conditions and the entry's text to
                // FilterManager and returns, so the quick-search text and the icon logic below are
                // not used here.
                FilterManager.Instance.SetAdvanceFilter(FilterTemplateType.RecommendAll, currentMenuItem.Text, MenuConditions);
                return;
            }
            #region 过滤选项列表
            // The Beidou path does its work only when FilterItemChanged has a subscriber; with no
            // subscriber, lastFilter stays empty and the icon is not updated.
            if (this.FilterItemChanged != null)
            {
                List<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject> filterConditions = new List<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject>();

                //获取当前菜单选项规定的过滤条件
                if (currentMenuItem != allToolStripMenuItem)
                {
                    if (currentMenuItem.Tag is GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject)
                    {
                        filterConditions.Add(currentMenuItem.Tag as GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject);
                    }
                    else if (currentMenuItem.Tag is IEnumerable<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject>)
                    {
                        filterConditions.AddRange(currentMenuItem.Tag as IEnumerable<GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject>);
                    }
                }

                //解释快速搜索的关键词
                if (!string.IsNullOrEmpty(quickSearchControl.QueryText))
                {
                    // The quick-search text becomes one more Text condition using REGEXP and no
                    // property. BeidouAnalyzeAnyTextCondition spreads it over every any-text
                    // field, and it is combined with the menu conditions under the outer And.
                    filterConditions.Add(new GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject()
                    {
                        ValueObjectType = ValueObjectType.Text,
                        PropertyName = null,
                        Operator = FilterComparer.REGEXP,
                        Value = quickSearchControl.QueryText,
                    });
                }

                //解释筛选过滤器
                FilterExpression fe;
                foreach (GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject item in filterConditions)
                {
                    // Each condition becomes its own expression. An expression whose string form
                    // is empty, as can happen when GetBeidouAvailableElement has dropped every
                    // element, is left out of lastFilter.
                    fe = BeidouAnalyzeCondition(item);
                    if (!string.IsNullOrEmpty(fe.ToString()))
                    {
                        this.lastFilter.AddFilterExpression(fe);
                    }
                }
                //通知对象类型动态改变快速筛选工具条图标
                if (currentMenuItem != null && currentMenuItem != allToolStripMenuItem)
                {
                    // For a real filter entry, the icon reflects the availability flags gathered
                    // during the loop above.
                    tsDdlFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;

                    tsDdlFilter.ImageAlign = ContentAlignment.MiddleLeft;
                    tsDdlFilter.TextAlign = ContentAlignment.MiddleRight;
                    tsDdlFilter.TextImageRelation = TextImageRelation.ImageBeforeText;
                    //显示全部可用符合条件,不需要显示ToolTipText
                    if (filterConditions.Count == 0)  
                    {
                        tsDdlFilter.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AllShow];
                        tsDdlFilter.ToolTipText = SR.Filter_SEMSearchPane_AllAvailability;
                    }
                    //显示部分可用不符合条件,仅对类别允许过滤器:修改类型，eg:SELECT * BEIDOU WHERE (EffecttivenessExplanation Matched "is" )
                    else if (hasAvailable && hasUnAvailable)
                    {
                        // Worked case: with currentType Campaign and the error entry selected, the
                        // three LocalState elements are kept or dropped together. If the Campaign
                        // property list contains LocalState, only hasAvailable is set and the
                        // all-available icon shows. Otherwise only hasUnAvailable is set, and the
                        // last branch shows the none-available icon.
                        tsDdlFilter.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.FewCertainConditionShow];
                        tsDdlFilter.ToolTipText = SR.Filter_SEMSearchPane_FewAvailability;
                    }
                    else if(hasAvailable && !hasUnAvailable) //筛选全部可用符合条件的时候 ：修改类型，eg:SELECT * BEIDOU WHERE(EffecttivenessExplanation='已暂停')
                    {

                        tsDdlFilter.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AllShow];
                        tsDdlFilter.ToolTipText = SR.Filter_SEMSearchPane_AllAvailability;
                    }
                    //无符合条件
                    else
                    {
                        tsDdlFilter.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NoCertainConditionShow];
                        tsDdlFilter.ToolTipText = SR.Filter_SEMSearchPane_NoAvailability;
                    }
                }
                else
                {
                    // The All entry, or a null selection, shows text only and drops the image.
                    tsDdlFilter.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    tsDdlFilter.Image = null;
                    tsDdlFilter.AutoToolTip = false;
                }
                // Cleared after use so the next SetFilter call starts with no flags; nothing
                // clears them before the loop, so correct icons depend on this reset.
                hasAvailable = false;
                hasUnAvailable = false;

                if (this.FilterItemChanged != null)
                    this.FilterItemChanged(this.lastFilter);
            }

            #endregion
            #endregion
        }

        /// <summary>
        /// 在选择了过滤菜单后，设置过滤菜单项的值
        /// </summary>
        private void tsDdlFilter_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Separators are ignored. The manage entry returns at once because its own Click
            // handler opens the dialog, and the selection must stay on the current filter.
            if (e.ClickedItem.GetType() != typeof(ToolStripSeparator))
            {
                ToolStripMenuItem item = e.ClickedItem as ToolStripMenuItem;
                if (item == managerCustomFilterToolStripMenuItem)
                {
                    // 设置了焦点为managerCustomFilterToolStripMenuItem，即当前菜单不执行文字更新工作。
                    return;
                }
                currentMenuItem = item;
                tsDdlFilter.Text = CutString(currentMenuItem.Text);
                if (currentMenuItem != null && currentMenuItem != this.allToolStripMenuItem)
                {
                    this.tsDdlFilter.ToolTipText = currentMenuItem.Text;
                }
                else
                {
                    this.tsDdlFilter.ToolTipText = string.Empty;
                }
                // Choosing an entry clears the quick-search box before SetFilter runs, so a new
                // menu filter starts without the old text condition.
                this.quickSearchControl.Reset();
                SetFilter();
                // A null sender marks a call made from code, such as ResetFilter, the SetCurrent
                // methods or SetCurrentObjectType, and these calls are not traced. Only real
                // clicks record which kind of entry was chosen, and any quoted named entry falls
                // to the last branch.
                if (sender != null)
                {
                    if (currentMenuItem == allToolStripMenuItem)
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_All);
                    }
                    else if (currentMenuItem == localChangedItemsToolStripMenuItem)
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_Modified);
                    }
                    else if (currentMenuItem == errorItemsToolStripMenuItem)
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_Error);
                    }
                    else if (currentMenuItem == dupilcatedKeywordsToolStripMenuItem)
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_SameKeyword);
                    }
                    else if (currentMenuItem == NotIncludeWildcardsItem)
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.NotIncludeWildcard);
                    }
                    else if (currentMenuItem == customFilterToolStripMenuItem)
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_Custom);
                    }
                    else
                    {
                        TraceUtils.GetInstance().TraceClickActionMain((int)TraceIndex.Main.EditAction.FilterPanel_Named);
                    }
                }
            }
        }

        private FilterExpression BeidouAnalyzeCondition(GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject condition)
        {
            // Cleared first so the flag describes only this condition.
            this.isAnyText = false;
            FilterExpression rFilterExpression;
            // Negated comparisons AND their elements (none of the values), every other operator
            // ORs them (any of them). For example, LocalState OfcontainLatin with three values
            // gives three elements joined by Or.
            if (condition.Operator == FilterComparer.NotEqual || condition.Operator == FilterComparer.NotLike)
            {
                rFilterExpression = new FilterExpression(FilterLogicalOperator.And);
            }
            else
            {
                rFilterExpression = new FilterExpression(FilterLogicalOperator.Or);
            }

            IEnumerable<FilterElement> feCollection;
            // Text conditions fan out over the any-text fields, and the status and enum-like types
            // become one element per listed value. CreativeStatus and Compound give a single
            // element holding the raw value.
            switch (condition.ValueObjectType)
            {
                case ValueObjectType.Text:
                    this.isAnyText = true;
                    feCollection = BeidouAnalyzeAnyTextCondition(condition);
                    break;
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.BudgetStatus:
                case ValueObjectType.SchedulerStatus:
                case ValueObjectType.SchedulerPauseStatus:
                case ValueObjectType.QTWalicyType:
                case ValueObjectType.QTWordMatchType:
                case ValueObjectType.QTWordParamType:
                case ValueObjectType.SiteCategory:
                case ValueObjectType.SiteStatus:
                    feCollection = BeidouAnalyzeEnumCondition(condition);
                    break;
                case ValueObjectType.CreativeStatus:
                case ValueObjectType.Compound:
                    feCollection = BeidouAnalyzeNormalCondition(condition);
                    break;
                default:
                    feCollection = null;
                    break;
            }

            // Elements whose property isn't allowed for currentType are removed here, and this
            // step also updates hasAvailable and hasUnAvailable.
            feCollection = GetBeidouAvailableElement(feCollection);
            foreach (FilterElement f in feCollection)
            {
                rFilterExpression.AddFilterElement(f);
            }
            // The expression is built for the current object type; SetFilter later skips it if its
            // string form is empty.
            rFilterExpression.BuildPredictExpression(this.currentType);
            rFilterExpression.CurrentPredictObjectType = this.currentType;
            return rFilterExpression;
        }

        /// <summary>
        /// 解释枚举/数字类型的条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private IEnumerable<FilterElement> BeidouAnalyzeEnumCondition(GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject condition)
        {
            List<FilterElement> feCollection = new List<FilterElement>();
            object value;
            // Value must be a sequence of objects, such as the List<object> that InitSystemMenu
            // stores. Status properties keep each value as it is, for example
            // SEMObjectStatus.Modified_Created. Any other property has each value parsed as an int
            // from its string form, so 8 becomes "8" and then 8, and a non-numeric value throws
            // FormatException.
            foreach (object item in condition.Value as IEnumerable<object>)
            {
                if (BeidouFilterHelper.FilterObjects.IsStatusProperty(condition.PropertyName.ToString()))
                {
                    value = item as object;
                }
                else { value = int.Parse(item.ToString()); }

                FilterElement fe = new FilterElement(condition.PropertyName, value, condition.Operator);
                feCollection.Add(fe);
            }
            return feCollection;
        }

        /// <summary>
        /// 解释任意文本字段的条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private IEnumerable<FilterElement> BeidouAnalyzeAnyTextCondition(GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject condition)
        {
            List<FilterElement> feCollection = new List<FilterElement>();
            // The condition's own PropertyName is ignored. One element is made per field in the
            // any-text collection, each with the same value and operator. BeidouAnalyzeCondition
            // then joins them with Or, so a match in any one field counts.
            foreach (BeidouConditionObject item in BeidouFilterHelper.FilterObjects.AnyTextFieldConditionCollection.Collection)
            {
                FilterElement fe = new FilterElement(item.FieldObject.Value, condition.Value, condition.Operator);
                feCollection.Add(fe);
            }
            return feCollection;
        }

        /// <summary>
        /// 解释常规类型的条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private IEnumerable<FilterElement> BeidouAnalyzeNormalCondition(GarveRel.Search.AdManagement.Filter.Beidou.ConditionObject condition)
        {
            // Passes the value through unchanged as a single element, whatever its shape.
            return new FilterElement[] { 
                new FilterElement(condition.PropertyName, condition.Value, condition.Operator) };
        }

        private IEnumerable<FilterElement> GetBeidouAvailableElement(IEnumerable<FilterElement> elements)
        {
            List<FilterElement> feCollection = new List<FilterElement>();
            IEnumerable<string> availableProperty;

            #region 允许过滤器属性范围
            // Picks the property names allowed for currentType. Unknown gives an empty list and
            // unlisted types give null; in both cases no element is kept. Beidou_InterestGroup and
            // Interest share one list.
            switch (this.currentType)
            {
                case SEMObjectType.Unknown:
                    availableProperty = new List<string>();
                    break;
                case SEMObjectType.Campaign:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.CampaignCondition;
                    break;
                case SEMObjectType.AdGroup:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.AdGroupCondition;
                    break;
                case SEMObjectType.QTWord:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.QTWordCondition;
                    break;
                case SEMObjectType.ImageAd:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.ImageAdCondition;
                    break;
                case SEMObjectType.WordAd:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.WordAdCondition;
                    break;
                case SEMObjectType.Trade:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.TradeCondition;
                    break;
                case SEMObjectType.SiteAdd:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.SiteCondition;
                    break;
                case SEMObjectType.SiteDel:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.ExcludeSiteCondition;
                    break;
                case SEMObjectType.Beidou_InterestGroup:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.InterestCondition;
                    break;
                case SEMObjectType.Interest:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.InterestCondition;
                    break;
                case SEMObjectType.DisplaySite:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.DisplaySiteCondition;
                    break;
                case SEMObjectType.QtWordDel:
                    availableProperty = BeidouFilterHelper.FilterObjects.ConditionType.ExcludeQTWordCondition;
                    break;
                default:
                    availableProperty = null;
                    break;
            }
            #endregion

            foreach (FilterElement element in elements)
            {
                // Property names are matched ignoring case. A kept element sets hasAvailable, and
                // a dropped one sets hasUnAvailable unless isAnyText is set for the current
                // condition.
                if (availableProperty != null && availableProperty.Any(con => con.Equals(element.PropertyName, StringComparison.OrdinalIgnoreCase)))
                {
                    feCollection.Add(element);
                    this.hasAvailable = true;
                }
                else
                {
                    if (!this.isAnyText)
                    {
                        this.hasUnAvailable = true;
                    }
                }
            }
            return feCollection;
        }



        /// <summary>
        /// 设置当前项目为“全部”
        /// </summary>
        public void SetCurrentAllItem()
        {
            // These three methods go through the click path with a null sender, so the quick
            // search is reset, the filter is recomputed and nothing is traced.
            tsDdlFilter_DropDownItemClicked(null, new ToolStripItemClickedEventArgs(this.allToolStripMenuItem));
        }
        /// <summary>
        /// 设置当前选项为重复关键词
        /// </summary>
        public void SetCurrentDuplicateItem()
        {
            tsDdlFilter_DropDownItemClicked(null, new ToolStripItemClickedEventArgs(this.dupilcatedKeywordsToolStripMenuItem));
        }

        /// <summary>
        /// 设置当前选项为不包含通配符
        /// </summary>
        public void SetCurrentNotIncludeWildcardsItem()
        {
            tsDdlFilter_DropDownItemClicked(null, new ToolStripItemClickedEventArgs(this.NotIncludeWildcardsItem));
        }
        /// <summary>
        /// 重置快速筛选文本
        /// </summary>
        public void ResetQuickSearchText()
        {
            // Only clears the box; the filter isn't recomputed until the next SetFilter call.
            quickSearchControl.Reset();
        }
        /// <summary>
        /// 设置当前对象类型及明细类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="detailType"></param>
        public void SetCurrentObjectType(SEMObjectType type, SEMObjectDetailType detailType)
        {
            using (WaitCursor wc = new WaitCursor(this))
            {
                // Both types are stored before anything is recomputed, because
                // GetBeidouAvailableElement and BuildPredictExpression read currentType.
                this.currentDetailType = detailType;
                this.currentType = type;
                // The duplicate-keyword entry fits only the two duplicate object types. On any
                // other type with that entry selected, the selection falls back to All, which
                // calls SetFilter itself. In every other case the filter is recomputed for the new
                // type, so switching from Campaign to AdGroup swaps in the AdGroup property list.
                if (this.currentType != SEMObjectType.KeywordDuplicateinAccount &&
                    this.currentType != SEMObjectType.Beidou_DuplicateinAccount &&
                     this.currentMenuItem == this.dupilcatedKeywordsToolStripMenuItem)
                {
                    this.tsDdlFilter_DropDownItemClicked(null, new ToolStripItemClickedEventArgs(this.allToolStripMenuItem));
                }
                else
                {
                    this.SetFilter();
                }
            }
        }

        /// <summary>
        /// Returns the same button instance that InitControls created and placed in the strip.
        /// </summary>
        public ToolStripButton AdvancedSearchButton
        {
            get { return btnAdvancedSearch; }
        }
        #endregion

        #region 工具条控件
        /// <summary>
        /// Built in InitControls rather than in InitializeComponent; which of these entries appear
        /// in the drop-down depends on the editor mode.
        /// </summary>
        private ToolStripDropDownButton tsDdlFilter;
        private ToolStripMenuItem allToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem localChangedItemsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem errorItemsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem dupilcatedKeywordsToolStripMenuItem;
        private ToolStripMenuItem NotIncludeWildcardsItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem customFilterToolStripMenuItem;
        /// <summary>
        /// Placed in the drop-down only in the non-Phoenix layout, at index 8, ahead of which named
        /// filters are inserted.
        /// </summary>
        private ToolStripMenuItem managerCustomFilterToolStripMenuItem;
        private ToolStripQuickSearchControl quickSearchControl;
        private ToolStripControlHost quickSearchControlHost;

        //高级搜索
        private ToolStripButton btnAdvancedSearch;

        //分割线
        private ToolStripSeparator verticalSeparator;
        #endregion
        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created by InitializeComponent and filled by InitControls through LayoutControls.
        /// </summary>
        private FilterToolStrip TSSearch;
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Unsubscribing lets the CultureChanger singleton drop its reference to this
                // panel; it happens only when the panel is disposed explicitly.
                UnsubscribeCultureChangedEvent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.TSSearch = new GarveRel.Search.AdManagement.Filter.FilterToolStrip();
            this.SuspendLayout();
            // 
            // TSSearch
            // 
            this.TSSearch.AccessibleDescription = "TSSearch";
            this.TSSearch.AccessibleName = "TSSearch";
            this.TSSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TSSearch.Font = new System.Drawing.Font("Tahoma", 9F);
            this.TSSearch.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.TSSearch.Location = new System.Drawing.Point(0, 0);
            this.TSSearch.Name = "TSSearch";
            this.TSSearch.Padding = new System.Windows.Forms.Padding(0);
            this.TSSearch.ShowImageMargin = false;
            this.TSSearch.Size = new System.Drawing.Size(647, 35);
            this.TSSearch.StyleName = "FilterToolStrip";
            this.TSSearch.TabIndex = 1;
            this.TSSearch.Text = "SearchPane";
            // 
            // NavigateSearchFilterPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.TSSearch);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(100, 35);
            this.Name = "NavigateSearchFilterPanel";
            this.Size = new System.Drawing.Size(647, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
