/*
 * Implements one row of a filter editor as a WinForms user control. In detail mode it shows a
 * property drop-down, an operator drop-down and a value panel; in outline mode it shows a single
 * button that paints "index. property operator value". Choosing a property looks up its
 * PhoenixConditionObject, rebinds the operator list for that property's operator type, and swaps
 * in a value editor for its value type, reusing editors cached per value type in _dicControls.
 * SetConditionControl loads a ConditionObject by selecting the property, then the operator, then
 * the value, and GetElements reads the editor and operator back into ConditionObject form. The
 * _isInitControl flag keeps construction, loading and visibility changes from raising
 * ControlBeenModified, and the host drives the mode through IsShowOutline and the add, remove and
 * detail-mode events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// 简洁模式使用的条件控件
    /// </summary>
    /// <remarks>
    /// 有2种显示模式：详细模式与简洁模式
    /// 详细模式：用于高级过滤器，显示所有控件
    /// 简洁模式：只能用在快速过滤器，显示一个控件
    /// </remarks>
    public class AvatarFilterConditionControl : SageUserControl
    {
        /// <summary>
        /// 是否正在初始化：初始化期间不触发修改事件
        /// </summary>
        private bool _isInitControl = true;

        /// <summary>
        /// 当前条件值对象
        /// </summary>
        private PhoenixConditionObject _conditionObject;

        /// <summary>
        /// 显示属性在comobox中
        /// </summary>
        private Dictionary<string, PhoenixConditionObject> _phoenixConditionObject = new Dictionary<string, PhoenixConditionObject>();
        /// <summary>
        /// Items bound to cbProperty: each condition name in collection order, with "-" separator
        /// entries inserted by InitCbproperty. Separators are never keys of
        /// _phoenixConditionObject, so a failed key lookup is how the handlers recognise a
        /// separator.
        /// </summary>
        private List<string> _cbPropertyItems = new List<string>();

        /// <summary>
        /// 值控件
        /// </summary>
        private UserControl _currentControl;
        /// <summary>
        /// 当前值类型
        /// </summary>
        private ValueObjectType? _currentType;

        /// <summary>
        /// 已创建的值控件
        /// </summary>
        private Dictionary<ValueObjectType, Control> _dicControls;

        /// <summary>
        /// 过滤条件被删除后触发
        /// </summary>
        public event Action<AvatarFilterConditionControl> ConditionRemoved;
        /// <summary>
        /// 增加过滤条件被触发
        /// </summary>
        public event Action<AvatarFilterConditionControl> ConditionAdded;
        /// <summary>
        /// 请求退出简洁模式并变成详细模式
        /// </summary>
        public event Action<AvatarFilterConditionControl> ChangeToDetailMode;

        /// <summary>
        /// Raised through controlBeenModified when the condition's property, operator or value
        /// changes, or when a row is added or removed, unless _isInitControl is set.
        /// </summary>
        public event Action ControlBeenModified;

        /// <summary>
        /// Central notification point. Combo handlers call it directly, and each value editor's
        /// ValueBeenModified is wired to it in InitValueControl. While _isInitControl is true the
        /// call is swallowed, so selections made during construction, SetConditionControl or
        /// RefreshComponentsVisibility do not reach the host.
        /// </summary>
        public void controlBeenModified()
        {
            if (!_isInitControl)
            {
                ControlBeenModified();    
            }
            
        }

        /// <summary>
        /// 指示该控件的条件是否是文字搜索条件
        /// </summary>
        public bool IsAnyTextCondition
        {
            // Reads the field object of the currently selected condition, so it depends on
            // _conditionObject having been set by a property selection. A null field value is also
            // what SetConditionControl matches when a ConditionObject arrives with a null
            // PropertyName.
            get
            {
                if (_conditionObject.FieldObject.Value == null)//KeywordProperty.AnyText值为null
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 条件的编号
        /// </summary>
        public int ConditionIndex 
        {
            // Returns the number that outlineModeButton_Paint draws as the "n." prefix.
            get
            {
                return _conditionIndex;
            }
            // Refresh forces a repaint, so the outline button shows the new number at once (for
            // example "3." after the host renumbers rows).
            set
            {
                _conditionIndex = value;
                Refresh();//重新绘制outlineModeButton
            }
        }
        /// <summary>
        /// 条件编号
        /// </summary>
        public int _conditionIndex = 0;   

        /// <summary>
        /// +按钮禁用的状态
        /// </summary>
        public bool IsAddEnabled
        {
            // Write-only. Changing Enabled raises lblAdd_EnabledChanged, which switches between
            // the default and disabled images.
            set { lblAdd.Enabled = value; }
        }

        /// <summary>
        /// -按钮禁用的状态
        /// </summary>
        public bool IsRemoveEnabled
        {
            // Write-only. Changing Enabled raises lblRemove_EnabledChanged, which switches between
            // the default and disabled images.
            set { lblRemove.Enabled = value; }
        }

        /// <summary>
        /// 指示该控件是否为简洁模式。
        /// </summary>
        public bool IsShowOutline
        {
            get
            {
                return _isShowOutline;
            }
            // Every assignment, even of the same value, reruns RefreshComponentsVisibility. That
            // shows either the outline button or the combos and value panel, and resets the height
            // to 30 when entering outline mode.
            set
            {
                _isShowOutline = value;
                RefreshComponentsVisibility();
            }
        }
        /// <summary>
        /// Starts in outline mode; the constructor also sets IsShowOutline to true explicitly so
        /// the visibility pass runs once.
        /// </summary>
        private bool _isShowOutline = true;

        /// <summary>
        /// 绘制 项目的名称（序号，过滤项目名，过滤操作符，过滤值）
        /// </summary>
        private static System.Drawing.SolidBrush idxBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(153, 153, 153));
        /// <summary>
        /// Brushes are static and shared by all rows. They colour the index, property, operator and
        /// value pieces of the outline text and the bottom border line.
        /// </summary>
        private static System.Drawing.SolidBrush propertyBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 63, 0));
        private static System.Drawing.SolidBrush operatorBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(55, 95, 146));
        private static System.Drawing.SolidBrush valueBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 0, 0));
        private static System.Drawing.SolidBrush borderBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(187, 187, 187));
        /// <summary>
        /// Static field initializers run in textual order, so theme is resolved before the image
        /// fields below call GetPixel16Image on it.
        /// </summary>
        private static Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

        /// <summary>
        /// Four images per button (default, mouse over, pressed, disabled), swapped by the mouse
        /// and EnabledChanged handlers near the end of the class.
        /// </summary>
        private static System.Drawing.Image lblAdd_Default_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_Default.png");
        private static System.Drawing.Image lblAdd_MouseOver_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_MouseOver.png");
        private static System.Drawing.Image lblAdd_Click_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_Click.png");
        private static System.Drawing.Image lblAdd_Disable_Image = theme.GetPixel16Image("Filter_AdvancedFilter_AddFilterCondition_Disable.png");
        private static System.Drawing.Image lblRemove_Default_Image = theme.GetPixel16Image("Filter_AdvancedFilter_DelFilterCondition_Default.png");
        private static System.Drawing.Image lblRemove_MouseOver_Image = theme.GetPixel16Image("Filter_AdvancedFilter_DelFilterCondition_MouseOver.png");
        private static System.Drawing.Image lblRemove_Click_Image = theme.GetPixel16Image("Filter_AdvancedFilter_DelFilterCondition_Click.png");
        private static System.Drawing.Image lblRemove_Disable_Image = theme.GetPixel16Image("Filter_AdvancedFilter_DelFilterCondition_Disable.png");
        /// <summary>
        /// One-pixel pen that cbProperty_DrawItem uses to draw "-" entries as a horizontal rule.
        /// </summary>
        private static Pen SeparateLine = new Pen(Color.FromArgb(187,187,187),1);   
        /// <summary>
        /// Per-instance tooltip for the outline button. RefreshComponentsVisibility toggles its
        /// Active flag off and back on when entering outline mode.
        /// </summary>
        private ToolTip buttonToolTip  = new ToolTip();

        /// <summary>
        /// 构造函数
        /// </summary>
        public AvatarFilterConditionControl()
        {
            // Suppression stays on for the whole constructor, because binding cbProperty and
            // selecting index 5 in InitData raise SelectedIndexChanged, which would otherwise
            // report a modification.
            _isInitControl = true;
            this.InitializeComponent();
            //初始图片位置
            lblAdd.Image = lblAdd_Default_Image;
            lblRemove.Image = lblRemove_Default_Image;
            // Buttons sit at fixed x positions 484 and 510 and are centred vertically. With the
            // 30-pixel outline height and 16-pixel labels the top is (30 - 16) / 2 = 7.
            // SizeChanged and outlineModeButton_Click repeat this placement.
            lblAdd.Location = new System.Drawing.Point(484, (this.Size.Height - lblAdd.Size.Height) / 2);
            lblRemove.Location = new System.Drawing.Point(510, (this.Size.Height - lblRemove.Size.Height) / 2);
            // Width comes from a localized resource string that is trimmed and converted;
            // Convert.ToInt32 throws FormatException if that text is not an integer.
            cbProperty.DropDownWidth = Convert.ToInt32(SR.Filter_AdvancedFilter_FilterConditionControl_CbPropertyDropDownWidth.Trim());
            this.IsShowOutline = true;
            // Fills and binds the property list, which also builds the first operator list and
            // value editor through SelectedIndexChanged.
            this.InitData();
            // Paired with UnsubscribeCultureChangedEvent in Dispose, since CultureChanger.Instance
            // would otherwise keep a reference to this control through the handler.
            this.SubscribeCultureChangedEvent();
            buttonToolTip.SetToolTip(this.outlineModeButton, SR.Filter_AdvancedFilter_OutlineButton_TOOlTip);
            _isInitControl = false;
        }

        /// <summary>
        /// The chained parameterless constructor runs first and ends by clearing _isInitControl, so
        /// the flag is raised again around loading the supplied condition.
        /// </summary>
        public AvatarFilterConditionControl(ConditionObject conditionObject)
            : this()
        {
            _isInitControl = true;
            this.SetConditionControl(conditionObject);
            _isInitControl = false;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // The item list and name lookup are filled before binding, so the combo sees the
            // complete list including separators.
            InitCbproperty(FilterHelper.FilterObjects.FilterConditionCollection.Collection,
                FilterHelper.FilterObjects.FilterConditionCollection.SeparateLineIndexes);
            // Created before DataSource is assigned: binding selects the first item and raises
            // SelectedIndexChanged, whose handler reaches InitValueControl, which reads this
            // cache.
            _dicControls = new Dictionary<ValueObjectType, Control>();
            
            cbProperty.DataSource = _cbPropertyItems;
            cbProperty.DropDownHeight = cbProperty.DropDownHeight * 4;  // 根据qa 要求，属性名下拉框件控件数点化为4倍。
            try
            {
                // Starts the row on the item at index 5. If the list has fewer than six items, the
                // ArgumentOutOfRangeException is logged and the selection made by binding stays.
                cbProperty.SelectedIndex = 5;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        /// <summary>
        /// 取消多语言变化的处理函数监听
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            // Removes the handler added by SubscribeCultureChangedEvent; Dispose calls this on
            // every disposal path.
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// 监听多语言变化的事件处理函数
        /// </summary>
        private void SubscribeCultureChangedEvent()
        {
            // Subscribes to the shared culture change notification; the handler re-runs the
            // binding and reselects the starting item.
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// 多语言变化的处理函数：
        /// 改变界面中各文字的语言到当前系统语言
        /// 修改下拉框中的选项的名字
        /// </summary>
        /// <param name="sender">事件处理函数的第一个参数，固定却无用</param>
        /// <param name="e">事件处理函数的第二个参数，固定却无用</param>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Rebinds the same item list and reselects index 5, then reloads the condition,
            // operator list and value editor for that item. After a culture change the row
            // therefore shows the starting property rather than the one the user had chosen.
            cbProperty.DataSource = _cbPropertyItems;
            try
            {
                cbProperty.SelectedIndex = 5;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
            _conditionObject = _phoenixConditionObject[cbProperty.SelectedItem.ToString()];
            InitOperatorControl();
            InitValueControl();
        }

        /// <summary>
        /// 初始化操作符控件
        /// </summary>
        private void InitOperatorControl()
        {
            // Picks the operator list matching the selected condition's operator type. For any
            // other operator type the switch does nothing and the previous list stays bound.
            switch (_conditionObject.AttributeObject.OperatorType)
            {
                case OperatorType.ListProperty:
                    cbOperaor.DataSource = FilterHelper.FilterObjects.OperatorType.ListProperty;
                    break;
                case OperatorType.NumericProperty:
                    cbOperaor.DataSource = FilterHelper.FilterObjects.OperatorType.NumericProperty;
                    break;
                case OperatorType.TextProperty:
                    cbOperaor.DataSource = FilterHelper.FilterObjects.OperatorType.TextProperty;
                    break;
            }
            // With these members, SelectedItem is an operator object, Text shows its Name, and
            // SelectedValue yields its Value. GetElements casts that Value to FilterComparer.
            cbOperaor.DisplayMember = "Name";
            cbOperaor.ValueMember = "Value";
        }

        /// <summary>
        /// 将过滤器操作符枚举值转换为OperatorObject实例
        /// </summary>
        /// <param name="filterComparer">
        /// 过滤器操作符枚举值
        /// </param>
        /// <returns>
        /// OperatorObject实例
        /// </returns>
        private ObjectBase GetOperatorByFilterComparer(FilterComparer filterComparer)
        {
            // Searches the same list that InitOperatorControl bound for the current operator type,
            // so the returned instance can be assigned to cbOperaor.SelectedItem. If no entry's
            // Value equals the comparer, or the operator type is unlisted, the result is null.
            switch (_conditionObject.AttributeObject.OperatorType)
            {
                case OperatorType.ListProperty:
                    return FilterHelper.FilterObjects.OperatorType.ListProperty.FirstOrDefault(
                        oper => (FilterComparer) oper.Value == filterComparer);
                case OperatorType.NumericProperty:
                    return FilterHelper.FilterObjects.OperatorType.NumericProperty.FirstOrDefault(
                        oper => (FilterComparer)oper.Value == filterComparer);
                case OperatorType.TextProperty:
                    return FilterHelper.FilterObjects.OperatorType.TextProperty.FirstOrDefault(
                        oper => (FilterComparer)oper.Value == filterComparer);
                default:
                    return null;
            }
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="obj">值</param>
        private void SetValue(object obj)
        {
            // Dispatches on _currentType, which only InitValueControl sets. The property must
            // therefore already be selected, so that _currentControl is the editor matching that
            // type; SetConditionControl keeps this order.
            switch (_currentType.Value)
            {
                case ValueObjectType.CampaignModifyEdstatus:
                case ValueObjectType.DayofWeek:
                case ValueObjectType.AdgroupModifyEdstatus:
                case ValueObjectType.CampaignLevelDeliveryMode:
                case ValueObjectType.CampaignModifyEdstatus1:
                case ValueObjectType.CampaignModifyEdstatus2:
                case ValueObjectType.CampaignModifyEdstatus3:
                case ValueObjectType.CampaignModifyEdstatus4:
                case ValueObjectType.CampaignModifyEdstatus5:
                case ValueObjectType.CampaignModifyEdstatus6:
                case ValueObjectType.CampaignModifyEdstatus7:
                case ValueObjectType.AdgroupLevelMtQs:
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.Paused:
                case ValueObjectType.KeywordStatus:
                case ValueObjectType.KeywordQuality:
                case ValueObjectType.KeywordMobileQuality:
                case ValueObjectType.MatchType:
                case ValueObjectType.AdStatus:
                case ValueObjectType.SublinkAdStatus:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.ShowProbType:
                    (_currentControl as FilterConditionValueEnumControl).SetValues(obj as IEnumerable<object>);
                    break;
                case ValueObjectType.CampaignLevelName:
                case ValueObjectType.Date:
                case ValueObjectType.AdgroupLevelName:
                case ValueObjectType.KeywordLevelName:
                case ValueObjectType.Text:
                case ValueObjectType.AnyText:
                case ValueObjectType.Sublink:
                case ValueObjectType.SublinkURL:
                    ((FilterConditionValueTextControl)_currentControl).Value = obj.ToString();
                    break;
                case ValueObjectType.PriceCol1:
                case ValueObjectType.PriceCol2:
                case ValueObjectType.PriceCol3:
                case ValueObjectType.PriceCol4:
                case ValueObjectType.PriceCol5:
                case ValueObjectType.PriceCol6:
                case ValueObjectType.Currency:
                case ValueObjectType.Cost:
                case ValueObjectType.AvgCPC:
                case ValueObjectType.AvgCPM:
                case ValueObjectType.AdgroupModifyBidRatio:
                    (_currentControl as FilterConditionValueCurrencyControl).Value = ToDouble(obj, 2);
                    break;
                case ValueObjectType.DefaultCpcPercent:
                case ValueObjectType.CTR:
                    (_currentControl as FilterConditionValuePercentControl).Value = ToDouble(obj, 4);
                    break;
                case ValueObjectType.RealPriceCpcFlux:
                case ValueObjectType.RefPriceCpcFlux:
                case ValueObjectType.RefPriceCpcPos:
                case ValueObjectType.AdgroupLevelQs:
                case ValueObjectType.Clicks:
                case ValueObjectType.Impressions:
                case ValueObjectType.Conversion:
                    (_currentControl as FilterConditionValueNumberControl).Value = int.Parse(obj.ToString());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Parses value as text and rounds it. If parsing fails, TryParse leaves result at 0 and 0 is
        /// returned. Math.Round uses banker's rounding, so 2.345 with 2 decimals gives 2.34, while
        /// 12.3456 gives 12.35.
        /// </summary>
        private static double ToDouble(object value, int decimals)
        {
            double result;
            if (double.TryParse(value.ToString(), out result))
            {
                result = Math.Round(result, decimals);
            }
            return result;
        }

        /// <summary>
        /// 详细模式下增加属性值控件
        /// </summary>
        private void InitValueControl()
        {
            // Rebuilds only when the value type differs from the one shown. Choosing another
            // property with the same value type keeps the current editor and whatever it holds.
            // Because _currentType starts as null, the first call always enters.
            if (_conditionObject.ValueObject.ValueType != _currentType)
            {
                // Only the visible editor is removed from the panel; it stays in _dicControls.
                // Switching back to a type later reuses the same instance and the value last
                // entered in it.
                if (_currentControl != null)
                {
                    pnlValue.Controls.Remove(_currentControl);
                }
                _currentType = _conditionObject.ValueObject.ValueType;
                switch (_conditionObject.ValueObject.ValueType)
                {                                    
                    //字符值
                    case ValueObjectType.CampaignLevelName:
                    case ValueObjectType.Date:
                    case ValueObjectType.AdgroupLevelName:
                    case ValueObjectType.KeywordLevelName:
                    case ValueObjectType.Text:
                    case ValueObjectType.AnyText:
                    case ValueObjectType.Sublink:
                    case ValueObjectType.SublinkURL:
                        FilterConditionValueTextControl txtKey;
                        // One editor per value type: reuse the cached instance, or create it
                        // docked to fill pnlValue and cache it.
                        if (_dicControls.ContainsKey((ValueObjectType)_currentType))
                        {
                            txtKey = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueTextControl;
                        }
                        else
                        {
                            txtKey = new FilterConditionValueTextControl();
                            txtKey.Dock = DockStyle.Fill;
                            _dicControls.Add((ValueObjectType)_currentType, txtKey);
                        }
                        // Edits in the editor are forwarded to controlBeenModified, which applies
                        // the _isInitControl suppression.
                        txtKey.ValueBeenModified += controlBeenModified;
                        _currentControl = txtKey;
                        pnlValue.Controls.Add(txtKey);
                        _currentControl = txtKey;
                        // Text editors get a 95-pixel panel and a 103-pixel row, 8 pixels taller
                        // than the panel; currency, percent and number editors use 24 and 32.
                        pnlValue.Height = 95;
                        this.Height = 103;
                        break;
                    // 货币类型
                    case ValueObjectType.PriceCol1:
                    case ValueObjectType.PriceCol2:
                    case ValueObjectType.PriceCol3:
                    case ValueObjectType.PriceCol4:
                    case ValueObjectType.PriceCol5:
                    case ValueObjectType.PriceCol6:
                    case ValueObjectType.Currency:
                    case ValueObjectType.Cost:
                    case ValueObjectType.AvgCPC:
                    case ValueObjectType.AvgCPM:
                    // AdgroupModifyBidRatio is edited, loaded and read back as a currency value.
                    case ValueObjectType.AdgroupModifyBidRatio:
                        FilterConditionValueCurrencyControl cur;
                        if (_dicControls.ContainsKey((ValueObjectType)_currentType))
                        {
                            cur = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueCurrencyControl;
                        }
                        else
                        {
                            cur = new FilterConditionValueCurrencyControl();
                            cur.Dock = DockStyle.Fill;
                            _dicControls.Add((ValueObjectType)_currentType, cur);
                        }
                        //币种值
                        cur.ValueBeenModified += controlBeenModified;
                        _currentControl = cur;
                        pnlValue.Controls.Add(cur);
                        pnlValue.Height = 24;
                        this.Height = 32;
                        break;
                    
                    //下拉选择
                    case ValueObjectType.CampaignLevelDeliveryMode:
                    case ValueObjectType.CampaignModifyEdstatus:
                    case ValueObjectType.DayofWeek:
                    case ValueObjectType.AdgroupModifyEdstatus:
                    case ValueObjectType.CampaignModifyEdstatus1:
                    case ValueObjectType.CampaignModifyEdstatus2:
                    case ValueObjectType.CampaignModifyEdstatus3:
                    case ValueObjectType.CampaignModifyEdstatus4:
                    case ValueObjectType.CampaignModifyEdstatus5:
                    case ValueObjectType.CampaignModifyEdstatus6:
                    case ValueObjectType.CampaignModifyEdstatus7:
                    case ValueObjectType.AdgroupLevelMtQs:
                    case ValueObjectType.EditingStatus:
                    case ValueObjectType.ValidationStatus:
                    case ValueObjectType.Paused:
                    case ValueObjectType.KeywordStatus:
                    case ValueObjectType.KeywordQuality:
                    case ValueObjectType.KeywordMobileQuality:
                    case ValueObjectType.MatchType:
                    case ValueObjectType.AdStatus:
                    case ValueObjectType.SublinkAdStatus:
                    case ValueObjectType.AdGroupStatus:
                    case ValueObjectType.CampaignStatus:
                    case ValueObjectType.ShowProbType:
                        // A cached enum editor supplies its own option collection. Only a new
                        // editor asks ColumnFilterUtil for the options of the value type.
                        IEnumerable<ObjectBase> options = null;
                        FilterConditionValueEnumControl enu;
                        int itemHeight;
                        if (_dicControls.ContainsKey((ValueObjectType)_currentType))
                        {
                            enu = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueEnumControl;
                            options = enu.Collection;
                        }
                        else
                        {
                            options = ColumnFilterUtil.GetCollectionByValueType((ValueObjectType)_currentType);
                            enu = new FilterConditionValueEnumControl(options);
                            enu.Dock = DockStyle.Fill;
                            // Keyed by the condition's value type, which equals _currentType at
                            // this point.
                            _dicControls.Add(_conditionObject.ValueObject.ValueType, enu);
                        }
                        //下拉选择框动态计算
                        itemHeight = options.Count() * 16;
                        enu.ValueBeenModified += controlBeenModified;
                        _currentControl = enu;
                        pnlValue.Controls.Add(enu);
                        pnlValue.Height = 28 + itemHeight;
                        this.Height = 33 + itemHeight;
                        break;

                    //百分比
                    case ValueObjectType.DefaultCpcPercent:
                    case ValueObjectType.CTR:
                        FilterConditionValuePercentControl percent;
                        if (_dicControls.ContainsKey((ValueObjectType)_currentType))
                        {
                            percent = _dicControls[(ValueObjectType)_currentType] as FilterConditionValuePercentControl;
                        }
                        else
                        {
                            percent = new FilterConditionValuePercentControl();
                            percent.Dock = DockStyle.Fill;
                            _dicControls.Add((ValueObjectType)_currentType, percent);
                        }
                        percent.ValueBeenModified += controlBeenModified;
                        _currentControl = percent;
                        pnlValue.Controls.Add(percent);
                        pnlValue.Height = 24;
                        this.Height = 32;
                        break;

                    case ValueObjectType.RealPriceCpcFlux:
                    case ValueObjectType.RefPriceCpcFlux:
                    case ValueObjectType.RefPriceCpcPos:
                    case ValueObjectType.AdgroupLevelQs:
                    case ValueObjectType.Clicks:
                    case ValueObjectType.Impressions:
                    case ValueObjectType.Conversion:
                        FilterConditionValueNumberControl valNum;
                        if (_dicControls.ContainsKey((ValueObjectType)_currentType))
                        {
                            valNum = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueNumberControl;
                        }
                        else
                        {
                            valNum = new FilterConditionValueNumberControl();
                            valNum.Dock = DockStyle.Fill;
                            _dicControls.Add((ValueObjectType)_currentType, valNum);
                        }
                        valNum.ValueBeenModified += controlBeenModified;
                        _currentControl = valNum;
                        pnlValue.Controls.Add(valNum);
                        pnlValue.Height = 24;
                        this.Height = 32;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 得到当前控件组合的Condition对象
        /// </summary>
        /// <returns>Condition对象</returns>
        public IEnumerable<ConditionObject> GetElements()
        {
            // Produces at most one ConditionObject: the selected field value as PropertyName, the
            // selected operator and the current editor's value. For a value type not listed below
            // the list is empty. _currentType must already hold a value, which it does once
            // InitValueControl has run for a property.
            List<ConditionObject> conditions = new List<ConditionObject>();
            ConditionObject item;
            switch (_currentType.Value)
            {
                case ValueObjectType.CampaignModifyEdstatus:
                case ValueObjectType.DayofWeek:
                case ValueObjectType.AdgroupModifyEdstatus:
                case ValueObjectType.CampaignLevelDeliveryMode:
                case ValueObjectType.CampaignModifyEdstatus1:
                case ValueObjectType.CampaignModifyEdstatus2:
                case ValueObjectType.CampaignModifyEdstatus3:
                case ValueObjectType.CampaignModifyEdstatus4:
                case ValueObjectType.CampaignModifyEdstatus5:
                case ValueObjectType.CampaignModifyEdstatus6:
                case ValueObjectType.CampaignModifyEdstatus7:
                case ValueObjectType.AdgroupLevelMtQs:
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.Paused:
                case ValueObjectType.KeywordStatus:
                case ValueObjectType.KeywordQuality:
                case ValueObjectType.KeywordMobileQuality:
                case ValueObjectType.MatchType:
                case ValueObjectType.AdStatus:
                case ValueObjectType.SublinkAdStatus:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.ShowProbType:
                    // The editor is fetched from the cache by type; it is the same instance
                    // InitValueControl placed in pnlValue for that type.
                    FilterConditionValueEnumControl enuControl = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueEnumControl;
                    // The selected enum options become the condition's value, matching what
                    // SetValue passes to SetValues.
                    IEnumerable<object> items = enuControl.GetValues();
                    item = new ConditionObject()
                    {
                        ValueObjectType = (ValueObjectType)_currentType,
                        PropertyName = _conditionObject.FieldObject.Value,
                        Operator = (FilterComparer)cbOperaor.SelectedValue,
                        Value = items
                    };
                    conditions.Add(item);
                    break;

                //文字
                case ValueObjectType.CampaignLevelName:
                case ValueObjectType.AdgroupLevelName:
                case ValueObjectType.KeywordLevelName:
                case ValueObjectType.Text:
                case ValueObjectType.AnyText:
                case ValueObjectType.Sublink:
                case ValueObjectType.SublinkURL:
                    FilterConditionValueTextControl txtControl = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueTextControl;
                    item = new ConditionObject()
                    {
                        ValueObjectType = (ValueObjectType)_currentType,
                        PropertyName = _conditionObject.FieldObject.Value,
                        Operator = (FilterComparer)cbOperaor.SelectedValue,
                        Value = txtControl.Value
                    };
                    conditions.Add(item);
                    break;

                //货币类型
                case ValueObjectType.PriceCol1:
                case ValueObjectType.PriceCol2:
                case ValueObjectType.PriceCol3:
                case ValueObjectType.PriceCol4:
                case ValueObjectType.PriceCol5:
                case ValueObjectType.PriceCol6:
                case ValueObjectType.Currency:
                case ValueObjectType.Cost:
                case ValueObjectType.AvgCPC:
                case ValueObjectType.AvgCPM:
                case ValueObjectType.AdgroupModifyBidRatio:
                    // Currency types, including AdgroupModifyBidRatio, return the currency
                    // editor's numeric Value.
                    FilterConditionValueCurrencyControl curControl = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueCurrencyControl;
                    item = new ConditionObject()
                    {
                        ValueObjectType = (ValueObjectType)_currentType,
                        PropertyName = _conditionObject.FieldObject.Value,
                        Operator = (FilterComparer)cbOperaor.SelectedValue,
                        Value = curControl.Value
                    };
                    conditions.Add(item);
                    break;

                // Date is built in its own case but reads the same text editor that
                // InitValueControl creates for it.
                case ValueObjectType.Date:
                    FilterConditionValueTextControl txtKeyControl = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueTextControl;
                    item = new ConditionObject()
                    {
                        ValueObjectType = (ValueObjectType)_currentType,
                        PropertyName = _conditionObject.FieldObject.Value,
                        Operator = (FilterComparer)cbOperaor.SelectedValue,
                        Value = txtKeyControl.Value
                    };
                    conditions.Add(item);
                    break;

                case ValueObjectType.DefaultCpcPercent:
                case ValueObjectType.CTR:
                    // CTR and DefaultCpcPercent return the percent editor's Value.
                    FilterConditionValuePercentControl percentControl = _dicControls[(ValueObjectType)_currentType] as FilterConditionValuePercentControl;
                    item = new ConditionObject()
                    {
                        ValueObjectType = (ValueObjectType)_currentType,
                        PropertyName = _conditionObject.FieldObject.Value,
                        Operator = (FilterComparer)cbOperaor.SelectedValue,
                        Value = percentControl.Value
                    };
                    conditions.Add(item);
                    break;

                //数字
                case ValueObjectType.RealPriceCpcFlux:
                case ValueObjectType.RefPriceCpcFlux:
                case ValueObjectType.RefPriceCpcPos:
                case ValueObjectType.AdgroupLevelQs:
                case ValueObjectType.Clicks:
                case ValueObjectType.Impressions:
                case ValueObjectType.Conversion:
                    // Numeric types return the number editor's Value.
                    FilterConditionValueNumberControl valNutControl = _dicControls[(ValueObjectType)_currentType] as FilterConditionValueNumberControl;
                    item = new ConditionObject()
                    {
                        ValueObjectType = (ValueObjectType)_currentType,
                        PropertyName = _conditionObject.FieldObject.Value,
                        Operator = (FilterComparer)cbOperaor.SelectedValue,
                        Value = valNutControl.Value
                    };
                    conditions.Add(item);
                    break;
                default:
                    break;
            }
            return conditions;
        }

        /// <summary>
        /// 重置当前控件组合的Condition对象
        /// </summary>
        /// <returns>Condition对象</returns>
        public void SetConditionControl(ConditionObject conditionObject)
        {
            // A null condition is ignored and leaves the row as it is.
            if (conditionObject != null)
            {
                // A Date condition without a property name is given the DateTime property name so
                // it matches an entry in the property list.
                if (conditionObject.PropertyName == null && conditionObject.ValueObjectType == ValueObjectType.Date)//开始初始化日期过滤器数据   
                {
                    conditionObject.PropertyName = PhoenixKeywordProperty.DateTime.ToString();
                }
                // A Quality condition still stored with the AdgroupLevelQs value type is rewritten
                // into the enum form before loading.
                if (conditionObject.PropertyName == PhoenixKeywordProperty.Quality.ToString() && conditionObject.ValueObjectType == ValueObjectType.AdgroupLevelQs)
                {
                    conditionObject = ConvertQualityCondition(conditionObject);
                }
                // Selects the entry whose field value equals PropertyName; a null name matches a
                // null field value. Changing the selection raises SelectedIndexChanged, which
                // rebinds the operator list and swaps the value editor, so operator and value are
                // set only afterwards.
                cbProperty.SelectedItem = FilterHelper.FilterObjects.FilterConditionCollection.Collection.FirstOrDefault(con => con.FieldObject.Value == conditionObject.PropertyName).Name;
                // Resolves the stored comparer to an instance of the list just bound.
                cbOperaor.SelectedItem = this.GetOperatorByFilterComparer(conditionObject.Operator);
                SetValue(conditionObject.Value);
            }
        }

        /// <summary>
        /// 质量度和手工出价原来是一个控件，后来转化为枚举类型，此时需要转换下老的output查询条件
        /// </summary>
        /// <param name="conditionObject"></param>
        /// <returns></returns>
        private ConditionObject ConvertQualityCondition(ConditionObject conditionObject)
        {
            // Converts an old Quality condition into an AdgroupLevelMtQs condition with a list
            // value. For Equal or NotEqual the integer value is mapped: 1 gives ["12"], 2 gives
            // ["21"], 3 gives ["3"], and any other integer gives an empty list. Any other operator
            // becomes Equal with an empty list. For example, NotEqual 2 becomes NotEqual ["21"],
            // and Greater 2 becomes Equal [].
            FilterComparer operatorCompare = conditionObject.Operator;
            List<object> valueI = new List<object>();

            if (conditionObject.Operator == FilterComparer.Equal || conditionObject.Operator == FilterComparer.NotEqual)
            {
                // int.Parse runs only for Equal and NotEqual, so other operators never parse the
                // old value.
                int quality = int.Parse(conditionObject.Value.ToString());
                if (quality == 1)
                {
                    valueI.Add("12");
                } 
                else if (quality == 2)
                {
                    valueI.Add("21");
                } 
                else if (quality == 3)
                {
                    valueI.Add("3");
                }
            }
            else
            {
                operatorCompare = FilterComparer.Equal;
            }

            ConditionObject result = new ConditionObject()
            {
                ValueObjectType = ValueObjectType.AdgroupLevelMtQs,
                PropertyName = conditionObject.PropertyName,
                Operator = operatorCompare,
                Value = valueI
            };
            return result;
        }

        /// <summary>
        /// 重新显示控件
        /// </summary>
        private void RefreshComponentsVisibility()
        {
            // Saves and restores the caller's flag instead of clearing it, so a call made during
            // construction or loading stays suppressed, while visibility changes never raise
            // ControlBeenModified.
            bool isPreInit = this._isInitControl;
            this._isInitControl = true;
            this.SuspendLayout();
            // Outline mode shows only the painted button; detail mode shows the two combos and the
            // value panel.
            this.outlineModeButton.Visible = _isShowOutline;
            this.cbProperty.Visible = !_isShowOutline;
            this.cbOperaor.Visible = !_isShowOutline;
            this.pnlValue.Visible = !_isShowOutline;
            this.ResumeLayout();
            //如果是简洁模式: 高度固定为缺省值30
            this.SuspendLayout();
            // Only outline mode forces the height. Detail mode keeps the height last set by
            // InitValueControl for the current editor.
            if (_isShowOutline)
            {
                this.Height = 30;
                buttonToolTip.Active = false;
                buttonToolTip.Active = true;
            }
            this.ResumeLayout();
            _isInitControl = isPreInit;
        }

        #region Events

        /// <summary>
        /// 简洁模式转变为详细模式的前提处理
        /// </summary>
        private void outlineModeButton_Click(object sender, EventArgs e)
        {
            // Clicks act only in outline mode. The host's ChangeToDetailMode handler runs first;
            // the buttons are then re-centred using whatever height the row has when the handler
            // returns.
            if (_isShowOutline)
            {
                ChangeToDetailMode.Invoke(this);
                lblAdd.Location = new System.Drawing.Point(484, (this.Size.Height - lblAdd.Size.Height) / 2);
                lblRemove.Location = new System.Drawing.Point(510, (this.Size.Height - lblRemove.Size.Height) / 2);
            }           
        }

        /// <summary>
        /// 操作符改变事件
        /// </summary>
        private void cbOperaor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any operator change is reported as a modification, subject to _isInitControl.
            controlBeenModified();
        }

        private void outlineModeButton_Paint(object sender, PaintEventArgs e)
        {
            // Lays out four text pieces in one line up to 475 pixels. Each piece starts 2 pixels
            // after the previous one, beginning at x = 2. If they do not fit, only the value is
            // shortened, one character at a time, and "..." is drawn at 475 minus its width.
            float maxWidth  = 475f;
            float space = 2;     
            string idxStr = this._conditionIndex + ".";
            string propertyStr = null;
            // The property text is the selected combo item, so a separator selection would paint
            // "-".
            propertyStr = cbProperty.SelectedItem.ToString();
            string operationStr = null;
            // The operator text is drawn only when the selected item is an operator object;
            // otherwise operationStr stays null.
            if (cbOperaor.SelectedItem is ObjectBase)
            {
                operationStr = (cbOperaor.SelectedItem as ObjectBase).Name;
            }
            string valueStr = getValueStr();
            string maskStr = "...";
            Font font = new Font("Tahoma", 9);
            SizeF idxStrSize = e.Graphics.MeasureString(idxStr, font);
            SizeF propertyStrSize = e.Graphics.MeasureString(propertyStr, font);
            SizeF operationStrSize = e.Graphics.MeasureString(operationStr, font);
            SizeF valueStrSize = e.Graphics.MeasureString(valueStr, font);
            SizeF maskStrSize = e.Graphics.MeasureString(maskStr, font);
            float idxStrWidth = idxStrSize.Width;
            float propertyStrWidth = propertyStrSize.Width;
            float operationStrWidth = operationStrSize.Width;
            float valueStrWidth = valueStrSize.Width;
            float maskStrWidth = maskStrSize.Width;
            float textHeight = idxStrSize.Height;
            // Vertically centres one line of text: a 30-pixel row with 14-pixel text gives y = 8.
            float y = (this.Height - textHeight) / 2;//计算单行文字居中显示
            float totalWidth = space * 4 + idxStrWidth + propertyStrWidth + operationStrWidth + valueStrWidth;
            if (totalWidth > maxWidth)
            {
                // Space left for the value after reserving room for "...". With index 15, property
                // 120, operator 60 and ellipsis 12 pixels wide, the limit is 475 - (8 + 15 + 120 +
                // 60 + 12) = 260. The shortened value then ends where the ellipsis begins.
                float valueStrMaxWidth = maxWidth - (space * 4 + idxStrWidth + propertyStrWidth + operationStrWidth + maskStrWidth);
                while (e.Graphics.MeasureString(valueStr, font).Width > valueStrMaxWidth)
                {
                    valueStr = valueStr.Remove(valueStr.Length - 1);//一次删除一个字符
                }
                valueStr = valueStr.Trim();//剪切字符串末尾的空格
                e.Graphics.DrawString(maskStr, font, valueBrush, maxWidth - maskStrWidth, y);
            }
            e.Graphics.DrawString(idxStr, font, idxBrush, space * 1 + 0, y);
            e.Graphics.DrawString(propertyStr, font, propertyBrush, space * 2 + idxStrWidth, y);
            e.Graphics.DrawString(operationStr, font, operatorBrush, space * 3 + idxStrWidth + propertyStrWidth, y);
            e.Graphics.DrawString(valueStr, font, valueBrush, space * 4 + idxStrWidth + propertyStrWidth + operationStrWidth, y);            
        }

        /// <summary>
        /// 绘制下划线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AvatarFilterConditionControl_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel border along the bottom edge of the row, using the shared border
            // colour.
            Pen pen = new Pen(borderBrush, 2);
            Point point1 = new Point(0, this.Height);
            Point point2 = new Point(this.Width, this.Height);
            e.Graphics.DrawLine(pen, point1, point2);
        }

        /// <summary>
        /// 获取值，目前限定在详细模式
        /// 过滤器预览在详细模式下使用
        /// </summary>
        /// <returns>
        /// 值字符串
        /// </returns>
        private string getValueStr()
        {
            // Chooses a formatter by the runtime type of the visible editor. Numeric editors go
            // through Convert.ToString, which uses the current culture. If no editor is shown,
            // null is returned and the outline paint draws nothing for the value.
            string value = null;
            if (_currentControl is FilterConditionValueCurrencyControl)
            {
                value = Convert.ToString((_currentControl as FilterConditionValueCurrencyControl).Value);
            }
            else if (_currentControl is FilterConditionValueEnumControl)
            {
                value = (_currentControl as FilterConditionValueEnumControl).GetValueStr();
            }
            else if (_currentControl is FilterConditionValueNumberControl)
            {
                value = Convert.ToString((_currentControl as FilterConditionValueNumberControl).Value);
            }
            else if (_currentControl is FilterConditionValuePercentControl)
            {
                value = Convert.ToString((_currentControl as FilterConditionValuePercentControl).Value);
            }
            else if (_currentControl is FilterConditionValueTextControl)
            {
                value = (_currentControl as FilterConditionValueTextControl).getStrValue();
            }
            return value;
        }

        /// <summary>
        /// 按下lblAdd按钮时
        /// </summary>
        private void lblAdd_Click(object sender, EventArgs e)
        {
            // Focus is moved to the label first, and the add request proceeds only if the label
            // actually holds focus afterwards. ConditionAdded is raised only when there is a
            // subscriber, and the modification is then reported.
            lblAdd.Focus();
            if (lblAdd.Focused)
            {
                if (ConditionAdded != null)
                {
                    ConditionAdded(this);
                    controlBeenModified();
                }
            }
        }

        /// <summary>
        /// 按下lblRemove按钮时
        /// </summary>
        private void lblRemove_Click(object sender, EventArgs e)
        {
            // Same sequence as lblAdd_Click: take focus, and if focused and subscribed, raise
            // ConditionRemoved and then report the modification.
            lblRemove.Focus();
            if (lblRemove.Focused)
            {
                if (ConditionRemoved != null)
                {
                    this.ConditionRemoved(this);
                    controlBeenModified();
                }
            }
        }

        private void AvatarFilterConditionControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps both buttons vertically centred whenever the row height changes. A 113-pixel
            // enum row with 16-pixel labels places their top edge at (113 - 16) / 2 = 48.
            lblAdd.Location = new System.Drawing.Point(484, (this.Size.Height - lblAdd.Size.Height) / 2);
            lblRemove.Location = new System.Drawing.Point(510, (this.Size.Height - lblRemove.Size.Height) / 2);
        }

        private void lblAdd_MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the pressed image and takes focus, so the Focused check in the Click handler
            // can succeed.
            lblAdd.Image = lblAdd_Click_Image;
            lblAdd.Focus();
        }

        private void lblAdd_MouseHover(object sender, EventArgs e)
        {
            // The mouse-over image appears on hover and is cleared by MouseLeave.
            lblAdd.Image = lblAdd_MouseOver_Image;
        }

        private void lblAdd_MouseLeave(object sender, EventArgs e)
        {
            lblAdd.Image = lblAdd_Default_Image;
        }

        private void lblAdd_EnabledChanged(object sender, EventArgs e)
        {
            // The image follows Enabled so a disabled button looks disabled.
            if (lblAdd.Enabled)
            {
                lblAdd.Image = lblAdd_Default_Image;
            }
            else
            {
                lblAdd.Image = lblAdd_Disable_Image;
            }
        }
        private void lblRemove_MouseDown(object sender, MouseEventArgs e)
        {
            // Same pressed-state handling as the add button.
            lblRemove.Image = lblRemove_Click_Image;
            lblRemove.Focus();
        }

        private void lblRemove_MouseLeave(object sender, EventArgs e)
        {
            lblRemove.Image = lblRemove_Default_Image;
        }

        private void lblRemove_MouseHover(object sender, EventArgs e)
        {
            lblRemove.Image = lblRemove_MouseOver_Image;
        }

        private void lblRemove_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors lblAdd_EnabledChanged for the remove button.
            if (lblRemove.Enabled)
            {
                lblRemove.Image = lblRemove_Default_Image;
            }
            else
            {
                lblRemove.Image = lblRemove_Disable_Image;
            }
        }
        

        #endregion

        /// <summary>
        /// Index of the last property entry accepted by the selection handlers. It tells the
        /// separator logic which direction the user was moving.
        /// </summary>
        public int _cbPropertyCurrentIndex = 0;
        //过滤器被选择之后选择项的变化
        private void cbProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moving onto a "-" entry from an adjacent item continues one step in the same
            // direction. From index 3, reaching a separator at 4 jumps to 5; from 5, reaching 4
            // jumps to 3. Setting SelectedIndex re-enters this handler for the new item before
            // this call continues.
            if (cbProperty.SelectedItem.ToString().StartsWith("-"))
            {
                //跳过分隔线
                if (_cbPropertyCurrentIndex == cbProperty.SelectedIndex - 1)
                {
                    cbProperty.SelectedIndex += 1;
                }
                else if (_cbPropertyCurrentIndex == cbProperty.SelectedIndex + 1)
                {
                    cbProperty.SelectedIndex -= 1;
                }
            }
            // A separator reached some other way, such as a mouse pick in the drop-down, is not a
            // key. It leaves the row unchanged here, and cbProperty_DropDownClosed restores the
            // previous condition.
            if (!_phoenixConditionObject.ContainsKey(cbProperty.SelectedItem.ToString()))
            {
                return;
            }
            // The selected name selects the condition, which then drives the operator list and
            // value editor.
            _conditionObject = _phoenixConditionObject[cbProperty.SelectedItem.ToString()];
            InitOperatorControl();
            InitValueControl();
            controlBeenModified();
            // Leaving owner-draw mode ends the custom highlighting that MouseMove switched on.
            cbProperty.DrawMode = DrawMode.Normal;//高亮状态变为正常
            _cbPropertyCurrentIndex = cbProperty.SelectedIndex;
        }


        /// <summary>
        /// Appends to the existing lists without clearing them. Names must be unique, because
        /// Dictionary.Add throws ArgumentException on a duplicate. A separator follows the item
        /// whenever the count of conditions processed so far is in separateLineIndexes. For
        /// conditions A to F with indexes [2, 5] the list becomes A, B, -, C, D, E, -, F.
        /// </summary>
        public void InitCbproperty(List<PhoenixConditionObject> conditions, List<int> separateLineIndexes)
        {
            int i = 0;
            int endCount = conditions.Count;
            while (i < endCount)
            {
                PhoenixConditionObject conditionObject = conditions[i];
                _cbPropertyItems.Add(conditionObject.Name);
                _phoenixConditionObject.Add(conditionObject.Name, conditionObject);
                i++;
                if (separateLineIndexes.Contains(i))
                {
                    _cbPropertyItems.Add("-");
                }
            }
        }

        //自定义过滤器下拉框高亮状态
        private void cbProperty_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Runs only while DrawMode is owner-drawn, which cbProperty_MouseMove turns on.
            // Separator entries are drawn as a line from x = 5 to 20 pixels short of the drop-down
            // width across the item's middle, with no background, so they never appear
            // highlighted. Other entries get the standard background and black text.
            cbProperty.SuspendLayout();
            Brush brush = new SolidBrush(Color.Black);
            Font MyFont = cbProperty.Font;
            if (_cbPropertyItems[e.Index].StartsWith("-"))
            {
                Point leftP = new Point(5, e.Bounds.Y + cbProperty.ItemHeight / 2);
                Point rightP = new Point(cbProperty.DropDownWidth - 20, e.Bounds.Y + cbProperty.ItemHeight / 2);
                e.Graphics.DrawLine(SeparateLine, leftP, rightP);
            }
            else
            {
                e.DrawBackground();
                e.Graphics.DrawString(_cbPropertyItems[e.Index], MyFont, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            
            cbProperty.ResumeLayout();
        }
        //下拉框关闭之后，选择值不为-
        private void cbProperty_DropDownClosed(object sender, EventArgs e)
        {
            // If the drop-down closes on a separator, the row goes back to the name of the current
            // condition. Otherwise the condition is reloaded from SelectedValue, which for a plain
            // string list with no ValueMember is the item text itself. Then the same steps as
            // SelectedIndexChanged run.
            if (cbProperty.SelectedItem.ToString().StartsWith("-"))
            {
                cbProperty.SelectedItem = _conditionObject.Name;
            }
            else
            {
                _conditionObject = _phoenixConditionObject[cbProperty.SelectedValue.ToString()];
                InitOperatorControl();
                InitValueControl();
                controlBeenModified();
                cbProperty.DrawMode = DrawMode.Normal;
                _cbPropertyCurrentIndex = cbProperty.SelectedIndex;
            }
        }

        private void cbProperty_MouseMove(object sender, MouseEventArgs e)
        {
            // Custom drawing is on only while the mouse is over the combo.
            cbProperty.DrawMode = DrawMode.OwnerDrawFixed;
        }

        private void cbProperty_MouseLeave(object sender, System.EventArgs e)
        {
            // Leaving the combo restores normal drawing.
            cbProperty.DrawMode = DrawMode.Normal;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing managed resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs whether or not disposing is true, so the shared culture notifier drops its
            // reference to this control.
            this.UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbOperaor;
        private System.Windows.Forms.LinkLabel lblRemove;
        private System.Windows.Forms.LinkLabel lblAdd;
        private System.Windows.Forms.Panel pnlValue;
        private System.Windows.Forms.ComboBox cbProperty;
        private System.Windows.Forms.Button outlineModeButton;

        /// <summary>
        /// The layout comes mostly from the localized resource file. The row's width is fixed at
        /// 560 pixels by equal minimum and maximum widths, a maximum height of 0 leaves the height
        /// unlimited, and the minimum height is 30. Both buttons are fixed at 16 by 16, and both
        /// combos are drop-down lists that allow no typed text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvatarFilterConditionControl));
            this.cbOperaor = new System.Windows.Forms.ComboBox();
            this.lblRemove = new System.Windows.Forms.LinkLabel();
            this.lblAdd = new System.Windows.Forms.LinkLabel();
            this.pnlValue = new System.Windows.Forms.Panel();
            this.cbProperty = new System.Windows.Forms.ComboBox();
            this.outlineModeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbOperaor
            // 
            this.cbOperaor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperaor.FormattingEnabled = true;
            resources.ApplyResources(this.cbOperaor, "cbOperaor");
            this.cbOperaor.Name = "cbOperaor";
            this.cbOperaor.SelectedIndexChanged += new System.EventHandler(this.cbOperaor_SelectedIndexChanged);
            // 
            // lblRemove
            // 
            resources.ApplyResources(this.lblRemove, "lblRemove");
            this.lblRemove.MaximumSize = new System.Drawing.Size(16, 16);
            this.lblRemove.MinimumSize = new System.Drawing.Size(16, 16);
            this.lblRemove.Name = "lblRemove";
            this.lblRemove.MouseLeave += new System.EventHandler(this.lblRemove_MouseLeave);
            this.lblRemove.Click += new System.EventHandler(this.lblRemove_Click);
            this.lblRemove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblRemove_MouseDown);
            this.lblRemove.MouseHover += new System.EventHandler(this.lblRemove_MouseHover);
            this.lblRemove.EnabledChanged += new System.EventHandler(this.lblRemove_EnabledChanged);
            // 
            // lblAdd
            // 
            resources.ApplyResources(this.lblAdd, "lblAdd");
            this.lblAdd.MaximumSize = new System.Drawing.Size(16, 16);
            this.lblAdd.MinimumSize = new System.Drawing.Size(16, 16);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.MouseLeave += new System.EventHandler(this.lblAdd_MouseLeave);
            this.lblAdd.Click += new System.EventHandler(this.lblAdd_Click);
            this.lblAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblAdd_MouseDown);
            this.lblAdd.MouseHover += new System.EventHandler(this.lblAdd_MouseHover);
            this.lblAdd.EnabledChanged += new System.EventHandler(this.lblAdd_EnabledChanged);
            // 
            // pnlValue
            // 
            resources.ApplyResources(this.pnlValue, "pnlValue");
            this.pnlValue.Name = "pnlValue";
            // 
            // cbProperty
            // 
            this.cbProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProperty.DropDownWidth = 226;
            this.cbProperty.FormattingEnabled = true;
            resources.ApplyResources(this.cbProperty, "cbProperty");
            this.cbProperty.Name = "cbProperty";
            this.cbProperty.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbProperty_DrawItem);
            this.cbProperty.SelectedIndexChanged += new System.EventHandler(this.cbProperty_SelectedIndexChanged);
            this.cbProperty.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cbProperty_MouseMove);
            this.cbProperty.MouseLeave += new System.EventHandler(this.cbProperty_MouseLeave);
            this.cbProperty.DropDownClosed += new System.EventHandler(this.cbProperty_DropDownClosed);
            // 
            // outlineModeButton
            // 
            resources.ApplyResources(this.outlineModeButton, "outlineModeButton");
            this.outlineModeButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.outlineModeButton.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.FlatAppearance.BorderSize = 0;
            this.outlineModeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.outlineModeButton.Name = "outlineModeButton";
            this.outlineModeButton.UseVisualStyleBackColor = false;
            this.outlineModeButton.Paint += new System.Windows.Forms.PaintEventHandler(this.outlineModeButton_Paint);
            this.outlineModeButton.Click += new System.EventHandler(this.outlineModeButton_Click);
            // 
            // AvatarFilterConditionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblRemove);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.outlineModeButton);
            this.Controls.Add(this.pnlValue);
            this.Controls.Add(this.cbOperaor);
            this.Controls.Add(this.cbProperty);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.MaximumSize = new System.Drawing.Size(560, 0);
            this.MinimumSize = new System.Drawing.Size(560, 30);
            this.Name = "AvatarFilterConditionControl";
            this.StyleName = "Filter_AdcanedFilterCondition_Control";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AvatarFilterConditionControl_Paint);
            this.SizeChanged += new System.EventHandler(this.AvatarFilterConditionControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
