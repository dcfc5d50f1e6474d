/*
 * Builds the header strip of the two-dimension analysis view: a bold analysis title, indicator
 * drop-downs, and a right-aligned legend row holding the partition label and menu button, a dotted
 * divider, and colored icons with captions. The constructor builds the legend controls, wires the
 * mouse, size, paint and combo-box handlers, then subscribes to the culture, analysis-type and
 * partition-change events that Dispose later removes through UnregisterEvent. Legend texts and
 * icons are not child controls; they are measured, positioned by a StackHorizontalLayout and
 * painted by this control's own Paint handler. Picking a combo entry pushes the choice to
 * DataAnalysisManager, and manager or culture events rebuild the title, combo items and partition
 * text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;
using GarveRel.Search.AdManagement.Controls.Common;

using AnalysisType = GarveRel.Search.AdManagement.DataAnalysis.AnalysisType;
using IndicatorType = GarveRel.Search.AdManagement.DataAnalysis.IndicatorType;
using IndicatorPair = GarveRel.Search.AdManagement.DataAnalysis.IndicatorPair;
using AnalysisDefinition = GarveRel.Search.AdManagement.DataAnalysis.AnalysisDefinition;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public partial class TwoDimensionHeaderPanel : UserControl
    {
        #region 构造函数

        public TwoDimensionHeaderPanel()
        {
            InitializeComponent();

            // Must run before InitIndicatorPartitionButton, which subscribes to the button this
            // call creates; SetControlsText inside it also writes that button's text.
            InitLayoutControls();
            InitIndicatorPartitionButton();

            InitUserControlEventHandler();
            InitCommboBoxEventHandler();

            // Subscribes last, so no event reaches handlers before the controls and layout exist.
            // The combo boxes stay empty until an analysis-type or culture change calls
            // UpdateAnalysisAndIndicator.
            RegisterEvent();
        }

        #endregion

        #region 事件的注册和反注册

        // 注册事件
        private void RegisterEvent()
        {
            // Detaching in UnregisterEvent with a freshly created delegate works because delegates
            // with the same target and method compare equal; without it the long-lived singletons
            // would keep this panel alive and keep calling it.
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(OnCultureChanged);

            RegisterDataAnalysisEvent();

            // 注册区域分割方式改变的事件
            TwoDimensionAnalysisManager.Manager.PartitionChanged += new Action<PartitionType>(Manager_PartitionChanged);
        }

        // 反注册事件
        private void UnregisterEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(OnCultureChanged);

            UnregisterDataAnalysisEvent();

            // 反注册区域分割方式改变的事件
            TwoDimensionAnalysisManager.Manager.PartitionChanged -= new Action<PartitionType>(Manager_PartitionChanged);
        }

        /// <summary>
        /// Order matters: texts change first, layout is recomputed from the new text widths, then
        /// the combo items are rebuilt with localized indicator names.
        /// </summary>
        private void OnCultureChanged(object sender, CultureChangeEvent e)
        {
            SetControlsText();
            AdjustLayout();
            UpdateAnalysisAndIndicator();
        }

        private void RegisterDataAnalysisEvent()
        {
            DataAnalysisManager.Manager.CurrentAnalysisTypeChanged += new Action<AnalysisType>(Manager_CurrentAnalysisTypeChanged);
        }

        private void UnregisterDataAnalysisEvent()
        {
            DataAnalysisManager.Manager.CurrentAnalysisTypeChanged -= new Action<AnalysisType>(Manager_CurrentAnalysisTypeChanged);
        }

        #endregion

        #region 界面初始化和维护相关的函数
        /// <summary>
        /// Legend pieces. OneLineText and FreeLayoutGraphicPanel items are painted by this control,
        /// while only the menu button is added to Controls and paints itself.
        /// </summary>
        private OneLineText _lineTextAreaPartition = null;
        private RibbonMenuButtonSmall _areaPartitionButton = null;
        private FreeLayoutGraphicPanel _separationLine = null;
        private FreeLayoutGraphicPanel _iconDotNormal = null;
        private OneLineText _lineTextKeyword = null;
        private FreeLayoutGraphicPanel _iconDotSelected = null;
        private OneLineText _lineTextSelectedKeyword = null;
        private FreeLayoutGraphicPanel _iconSelectedArea = null;
        private OneLineText _lineTextSelectedArea = null;
        private StackHorizontalLayout _stackHorLayout = null;
        /// <summary>
        /// Every legend text; used both to measure sizes and to draw them in Paint.
        /// </summary>
        private OneLineText[] _arrayLineTexts = null;
        /// <summary>
        /// Every icon panel drawn in Paint; the menu button is deliberately absent because it is a
        /// real child control.
        /// </summary>
        private FreeLayoutGraphicPanel[] _arrayGraphicPanels = null;

        // 初始化布局控件和一行文本
        private void InitLayoutControls()
        {
            _lineTextAreaPartition = new OneLineText()
            {
                TextColor = Color.FromArgb(140, 154, 173),
            };

            // The button must exist before SetControlsText, since SetPartitionText writes its
            // LineText.
            _areaPartitionButton = RibbonFamilierButtonFactory.CreateSimpleSmallMenuButton();
            this.Controls.Add(_areaPartitionButton);

            _separationLine = new FreeLayoutGraphicPanel(SeparationLine_Paint, new Size(20, 12));
            _iconDotNormal = new FreeLayoutGraphicPanel(IconDotNormal_Paint, new Size(16, 16));
            _lineTextKeyword = new OneLineText();
            _iconDotSelected = new FreeLayoutGraphicPanel(IconDotSelected_Paint, new Size(16, 16));
            _lineTextSelectedKeyword = new OneLineText();
            _iconSelectedArea = new FreeLayoutGraphicPanel(IconSelectedArea_Paint, new Size(16, 16));
            _lineTextSelectedArea = new OneLineText();

            // Texts are set before measuring below, so the first size calculation uses real
            // strings.
            SetControlsText();

            _stackHorLayout = new StackHorizontalLayout()
            {
                Alignment = StackHorizontalAlignment.Middle,
            };

            _arrayLineTexts = new OneLineText[]
            {
                _lineTextAreaPartition,
                _lineTextKeyword,
                _lineTextSelectedKeyword,
                _lineTextSelectedArea,
            };

            using (Graphics g = this.CreateGraphics())
            {
                foreach (OneLineText ele in _arrayLineTexts)
                {
                    ele.UpdateTextSize(g, this.Font);
                }
            }

            _arrayGraphicPanels = new FreeLayoutGraphicPanel[]
            {
                _separationLine,
                _iconDotNormal,
                _iconDotSelected,
                _iconSelectedArea,
            };

            // Items are added in left-to-right display order: partition caption and button,
            // divider, then three icon/caption pairs for unselected keywords, selected keywords
            // and selected region.
            foreach (ILayout layout in new ILayout[] { _lineTextAreaPartition, _areaPartitionButton, 
                                                        _separationLine, 
                                                        _iconDotNormal, _lineTextKeyword,
                                                        _iconDotSelected, _lineTextSelectedKeyword,
                                                        _iconSelectedArea, _lineTextSelectedArea})
            {
                _stackHorLayout.AddLayout(layout);
            }

            AdjustLayout();
        }

        // 对布局重新进行调整
        private void AdjustLayout()
        {
            // 根据最新的文本进行调整
            AdjustAllOneLineTextSize();

            // 调整布局
            _stackHorLayout.AdjustSize();
            // The layout is anchored to the bottom-right corner with a 20-pixel right margin. For
            // the designer size 763x67 and a hint of 400x20, the bound starts at (763-400-20,
            // 67-20) = (343, 47).
            Size hintSize = _stackHorLayout.GetHintSize();

            Rectangle bound = new Rectangle(
                new Point(this.Width - hintSize.Width - 20, this.Height - hintSize.Height),
                hintSize);
            _stackHorLayout.AdjustPosition(bound);
        }

        // 设置控件的显示文本
        private void SetControlsText()
        {
            // 区域分类
            _lineTextAreaPartition.Text = SR.DA_Header_PartitionClassification;
            // The partition text lives on the button, so it is refreshed together with the
            // captions whenever culture changes.
            SetPartitionText();

            // 未选词
            _lineTextKeyword.Text = SR.DA_Header_UnselectedKeywords;

            // 已选词
            _lineTextSelectedKeyword.Text = SR.DA_Header_SelectedKeywords;

            // 已选区域
            _lineTextSelectedArea.Text = SR.DA_Header_SelectedRegion;
        }

        
        // 调整每个一行文本的尺寸
        private void AdjustAllOneLineTextSize()
        {
            // Text widths depend on the current font and strings, so they are re-measured on every
            // layout pass rather than cached from InitLayoutControls.
            using (Graphics g = this.CreateGraphics())
            {
                foreach (OneLineText ele in _arrayLineTexts)
                {
                    ele.UpdateTextSize(g, this.Font);
                }
            }
        }

        // 初始化指标分区按钮的处理
        private void InitIndicatorPartitionButton()
        {
            _areaPartitionButton.MouseDown += new MouseEventHandler(_areaPartitionButton_MouseDown);
        }

        /// <summary>
        /// Each press builds a new partition panel, initialized before display, and pops it below
        /// the button aligned to its left edge.
        /// </summary>
        private void _areaPartitionButton_MouseDown(object sender, MouseEventArgs e)
        {
            // 创建弹出窗口, 点击按钮下面, 以按钮的左边对齐
            PopupMenuTool.CreatePopup(GetIndicatorPartitionPanel(), _areaPartitionButton,
                PopupLocation.Down, PopupAlignment.Left, Color.FromArgb(255, 126, 174, 213));
        }

        // 切换至指标分区的界面
        private IndicatorPartitionPanel GetIndicatorPartitionPanel()
        {
            IndicatorPartitionPanel panel = new IndicatorPartitionPanel();
            panel.Init();
            return panel;
        }

        // 初始化用户控件的事件处理
        private void InitUserControlEventHandler()
        {
            // Resizing moves the right-anchored legend, so layout is recomputed and everything
            // repainted on every size change.
            this.SizeChanged += TwoDimensionHeaderPanel_SizeChanged;
            this.Paint += TwoDimensionHeaderPanel_Paint;
        }

        // 大小改变事件处理
        private void TwoDimensionHeaderPanel_SizeChanged(object sender, EventArgs e)
        {
            // 调整布局
            AdjustLayout();

            // 界面失效
            this.Invalidate(true);
        }

        // 绘图事件处理
        private void TwoDimensionHeaderPanel_Paint(object sender, PaintEventArgs e)
        {
            // 绘制每个一行文本
            foreach (OneLineText ele in _arrayLineTexts)
            {
                ele.Draw(e.Graphics, this.Font);
            }

            foreach (FreeLayoutGraphicPanel panel in _arrayGraphicPanels)
            {
                // Icon panels draw into the bounds the stack layout assigned them, using the same
                // Graphics as the texts.
                panel.Draw(sender, e);
            }
        }

        /// <summary>
        /// Draws a dotted vertical line through the horizontal center of its bound; for a bound
        /// from x=100 to x=120 the line sits at x=110, spanning the full height.
        /// </summary>
        private static void SeparationLine_Paint(Graphics g, Rectangle bound)
        {
            using (Pen p = new Pen(Color.Black))
            {
                p.DashStyle = DashStyle.Dot;

                int x = (bound.Left + bound.Right) / 2;
                g.DrawLine(p, new Point(x, bound.Top), new Point(x, bound.Bottom));
            }
        }

        /// <summary>
        /// Integer division centers the box, rounding toward the top-left: a 10x10 box in a 16x16
        /// bound at (0,0) starts at (3,3).
        /// </summary>
        private static Rectangle GetCenterRectangle(Rectangle bound, int width, int height)
        {
            return new Rectangle(
                bound.Left + (bound.Width - width) / 2,
                bound.Top + (bound.Height - height) / 2,
                width, height);
        }

        /// <summary>
        /// Fills a 6-pixel circle (radius 3) centered on the bound, using float coordinates so
        /// odd-sized bounds center exactly.
        /// </summary>
        private static void DrawDot(Graphics g, Rectangle bound, Color color)
        {
            float r = 3;
            float x = (bound.Left + bound.Right) / 2.0f;
            float y = (bound.Top + bound.Bottom) / 2.0f;

            using (SolidBrush brush = new SolidBrush(color))
            {
                // Anti-aliasing is switched on just for the circle and reset to None afterwards,
                // because the same Graphics is shared with the rest of the Paint pass.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(brush, new RectangleF(x - r, y - r, r * 2, r * 2));
                g.SmoothingMode = SmoothingMode.None;
            }
        }

        private static void IconDotNormal_Paint(Graphics g, Rectangle bound)
        {
            DrawDot(g, bound, DotViewItem.COLOR_DOT_NORMAL);
        }

        private static void IconDotSelected_Paint(Graphics g, Rectangle bound)
        {
            DrawDot(g, bound, DotViewItem.COLOR_DOT_SELECTED);
        }

        /// <summary>
        /// Legend swatch for a selected region, using the chart's region fill and border colors so
        /// it matches what the chart draws.
        /// </summary>
        private static void IconSelectedArea_Paint(Graphics g, Rectangle bound)
        {
            using (Brush fill = new SolidBrush(TwoDimensionChartView.COLOR_REGION_FILL))
            {
                using (Pen bord = new Pen(TwoDimensionChartView.COLOR_REGION_BORDER))
                {
                    Rectangle rect = GetCenterRectangle(bound, 10, 10);
                    g.FillRectangle(fill, rect);
                    g.DrawRectangle(bord, rect);
                }
            }
        }
        #endregion

        #region 指标切换相关
        // 初始化 ComboBox 的事件处理
        private void InitCommboBoxEventHandler()
        {
            comboBoxIndicatorFirst.SelectedIndexChanged += new EventHandler(comboBoxIndicatorFirst_SelectedIndexChanged);
            comboBoxIndicatorSecond.SelectedIndexChanged += new EventHandler(comboBoxIndicatorSecond_SelectedIndexChanged);
            comboBoxIndicatorPair.SelectedIndexChanged += new EventHandler(comboBoxIndicatorPair_SelectedIndexChanged);
        }

        // 第一个指标下拉框切换
        private void comboBoxIndicatorFirst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo items are added in the same order as _firstIndicators, so the selected index
            // maps straight to the list entry. Setting SelectedIndex while items are rebuilt also
            // fires this handler, sending the preselected indicator to the manager.
            SwitchIndicator(_firstIndicators[comboBoxIndicatorFirst.SelectedIndex], true);
        }

        // 第二个指标下拉框切换
        private void comboBoxIndicatorSecond_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same index mapping as the first combo, with isFirst false to target the second
            // indicator.
            SwitchIndicator(_secondIndicators[comboBoxIndicatorSecond.SelectedIndex], false);
        }

        // 指标组合下拉框切换
        private void comboBoxIndicatorPair_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes _pairIndicators, which is only filled in the General case where this combo
            // is the visible one.
            SwitchIndicatorPair(_pairIndicators[comboBoxIndicatorPair.SelectedIndex]);
        }

        // 切换了当前选择的指标
        private void SwitchIndicator(IndicatorType indicator, bool isFirst)
        {
            DataAnalysisManager.Manager.SwitchCurrentIndicator(indicator, isFirst);
        }

        // 切换了当前指标组合
        private void SwitchIndicatorPair(IndicatorPair indicatorPair)
        {
            DataAnalysisManager.Manager.SwitchCurrentIndicatorPair(indicatorPair);
        }

        private void Manager_CurrentAnalysisTypeChanged(AnalysisType obj)
        {
            UpdateAnalysisAndIndicator();
        }

        /// <summary>
        /// Reads analysis type and indicator pair from DataAnalysisManager rather than event
        /// arguments, so culture changes and type changes share one path.
        /// </summary>
        private void UpdateAnalysisAndIndicator()
        {
            AnalysisType analysisType = DataAnalysisManager.Manager.CurrentAnalysisType;
            IndicatorPair indicatorPair = DataAnalysisManager.Manager.CurrentIndicatorPair;

            // 刷新分析标题和指标下拉框
            labelAnalysis.Text = AnalysisDefinition.GetAnalysisTypeName(analysisType);
            _currentAnalysisType = analysisType;
            CreateIndicatorCommboBox(analysisType, indicatorPair);
        }

        private AnalysisType _currentAnalysisType;

        private List<IndicatorType> _firstIndicators = null;
        private List<IndicatorType> _secondIndicators = null;
        private List<IndicatorPair> _pairIndicators = null;

        /// <summary>
        /// The pair combo sits at the same position as the first combo in the designer layout, so
        /// exactly one mode is visible: two separate indicator lists for Exposure and Conversion,
        /// or one pair list for General.
        /// </summary>
        private void CreateIndicatorCommboBox(AnalysisType analysisType, IndicatorPair indicatorPair)
        {
            // Lists are cleared first so the lists of the mode not shown stay null. An analysis
            // type matched by neither case leaves all three null and the combo boxes unchanged.
            _firstIndicators = null;
            _secondIndicators = null;
            _pairIndicators = null;

            switch (analysisType)
            {
                case AnalysisType.Exposure:
                case AnalysisType.Conversion:
                    // The lists must be assigned before the items are built, because setting
                    // SelectedIndex below fires the handlers that index these lists.
                    AnalysisDefinition.GetSeparatedIndicator(analysisType,
                                                            out _firstIndicators,
                                                            out _secondIndicators);

                    comboBoxIndicatorFirst.Visible = true;
                    labelTo.Visible = true;
                    comboBoxIndicatorSecond.Visible = true;
                    comboBoxIndicatorPair.Visible = false;

                    // The current pair's first and second indicators preselect the matching
                    // entries in each combo.
                    CreateIndicatorItems(comboBoxIndicatorFirst, _firstIndicators, indicatorPair.IndicatorFirst);
                    CreateIndicatorItems(comboBoxIndicatorSecond, _secondIndicators, indicatorPair.IndicatorSecond);
                    break;
                case AnalysisType.General:
                    AnalysisDefinition.GetPairedIndicator(analysisType,
                                                            out _pairIndicators);

                    comboBoxIndicatorFirst.Visible = false;
                    labelTo.Visible = false;
                    comboBoxIndicatorSecond.Visible = false;
                    comboBoxIndicatorPair.Visible = true;

                    CreateIndicatorItems(comboBoxIndicatorPair, _pairIndicators, indicatorPair);
                    break;
            }
        }

        // 创建指标选项, 并且勾选当前的指标(若当前指标可提供)
        private static void CreateIndicatorItems(ComboBox comboBox, List<IndicatorType> items, IndicatorType selectedItem)
        {
            // Requires a non-empty list, since index 0 is assigned even when nothing matched. If
            // selectedItem is absent the first entry is chosen; if it occurs twice the later match
            // wins.
            comboBox.Items.Clear();
            int selectedIndex = 0;
            int newIndex;

            foreach (IndicatorType Indicator in items)
            {
                newIndex = comboBox.Items.Add(AnalysisDefinition.GetIndicatorTypeName(Indicator));
                if (selectedItem == Indicator)
                {
                    selectedIndex = newIndex;
                }
            }

            comboBox.SelectedIndex = selectedIndex;
        }

        // 创建指标组合选项, 并且勾选当前的指标(若当前指标可提供)
        private static void CreateIndicatorItems(ComboBox comboBox, List<IndicatorPair> items, IndicatorPair selectedItem)
        {
            comboBox.Items.Clear();
            int selectedIndex = 0;
            int newIndex;

            foreach (IndicatorPair pair in items)
            {
                // Each entry is shown as both localized indicator names joined by " - ", added in
                // list order so the index matches _pairIndicators.
                newIndex = comboBox.Items.Add(AnalysisDefinition.GetIndicatorTypeName(pair.IndicatorFirst) + " - " + AnalysisDefinition.GetIndicatorTypeName(pair.IndicatorSecond));
                if (selectedItem == pair)
                {
                    selectedIndex = newIndex;
                }
            }

            // Same fallback rule as the single-indicator overload: no match selects the first
            // entry.
            comboBox.SelectedIndex = selectedIndex;
        }

        // 根据当前的区域分割信息设置对应的文本
        private void SetPartitionText()
        {
            // Reads the current partition from PartitionManager; indicator names come from
            // DataAnalysisManager for the custom-value text.
            PartitionType currentType = PartitionManager.Manager.CurrentPartitionType;
            string firstIndicator = DataAnalysisManager.Manager.FirstIndicatorName;
            string secondIndicator = DataAnalysisManager.Manager.SecondIndicatorName;

            // Stays empty for any partition type other than Average, Median or Custom.
            string partitionText = string.Empty;

            switch (currentType)
            {
                case PartitionType.Average:
                case PartitionType.Median:
                    partitionText = PartitionUtils.GetPartitionTypeName(currentType);
                    break;

                // Horizontal split value pairs with the first indicator and vertical with the
                // second. Both valid gives the two-value text, one valid gives the one-value text
                // for its indicator, neither gives the invalid text.
                case PartitionType.Custom:
                    double horPartition;
                    double verPartition;
                    bool isHorValid = PartitionManager.Manager.TryGetCurrentHorPartition(out horPartition);
                    bool isVerValid = PartitionManager.Manager.TryGetCurrentVerPartition(out verPartition);

                    if (isHorValid && isVerValid)
                    {
                        partitionText = SR.DA_Partition_Custom_Value_Two(firstIndicator, horPartition, secondIndicator, verPartition);
                    }
                    else if (isHorValid)
                    {
                        partitionText = SR.DA_Partition_Custom_Value_One(firstIndicator, horPartition);
                    }
                    else if (isVerValid)
                    {
                        partitionText = SR.DA_Partition_Custom_Value_One(secondIndicator, verPartition);
                    }
                    else
                    {
                        partitionText = SR.DA_Partition_Custom_Invalid;
                    }
                    break;
            }

            _areaPartitionButton.LineText = partitionText;
        }

        // 区域分割方式改变的事件处理
        private void Manager_PartitionChanged(PartitionType type)
        {
            // Ignores the type argument and reads the current state inside SetPartitionText.
            // Layout follows because the button text width may have changed, then a repaint moves
            // the legend.
            SetPartitionText();
            AdjustLayout();
            this.Invalidate(true);
        }
        #endregion
    }
}
