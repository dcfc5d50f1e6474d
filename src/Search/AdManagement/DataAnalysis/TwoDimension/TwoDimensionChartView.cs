/*
 * Draws a two-indicator scatter chart on a WinForms panel and turns mouse input into zooming,
 * panning, clicking and rubber-band selection of dots. The model supplies the data items. Update
 * rebuilds or repositions DotViewItem objects through the XYCoordinateSystem, recomputes the
 * partition rectangles from PartitionManager, and then invalidates the panel, whose Paint handler
 * draws everything in layers. Mouse events on the panel go to whichever MouseSimpleEventHandler is
 * current. Hover is the default; a left-button press switches to drag (with Ctrl) or point-select,
 * point-select turns into region-select after the mouse moves more than 3 pixels, and button up
 * resets to hover. A finished selection is kept in value coordinates so that zooming or dragging
 * can convert it back to a pixel rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;
using GarveRel.Search.AdManagement.EditorChart.ChartUtils;
using GarveRel.Search.AdManagement.EditorChart.ModelView;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using System.Linq;
using System.Text;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public sealed class TwoDimensionChartView : ViewBase
    {
        /// <summary>
        /// Typed view of the base class's _model, cast once in the constructor so every method can
        /// reach Items, AllItems, IsItemsChanged and the selection calls without casting again.
        /// </summary>
        private TwoDimensionModel _twoDimensionModel = null;

        /// <summary>
        /// 获取视图对象自身的 Control 成员。
        /// </summary>
        public Control ChartPanel
        {
            get
            {
                return _chartPanel;
            }
        }

        /// <summary>
        /// 绘图容器。
        /// </summary>
        private TwoDimensionChartPanel _chartPanel = new TwoDimensionChartPanel();

        /// <summary>
        /// 坐标系。
        /// </summary>
        private XYCoordinateSystem _coordinate = new XYCoordinateSystem(new Padding(90, 20, 45, 30),
                                                                        new NonuniformAxisCalculator(),
                                                                        new NonuniformAxisCalculator());

        /// <summary>
        /// One view object per item in the model's Items, rebuilt by CreateViewItems when the items
        /// change. Between rebuilds, only the pixel positions are recomputed. Hit tests, painting
        /// and selection all iterate this list.
        /// </summary>
        private List<DotViewItem> _dotViewItems = new List<DotViewItem>();

        /// <summary>
        /// Filled only when both partitions exist. Going by the corners used in AdjustFourAreas, A
        /// is upper right, B upper left, C lower left and D lower right.
        /// </summary>
        private Rectangle _areaA, _areaB, _areaC, _areaD;    // 横竖轴把图表分成四块的情况。

        /// <summary>
        /// AB and CD are the upper and lower halves used with only a vertical partition; BC and AD
        /// are the left and right halves used with only a horizontal partition.
        /// </summary>
        private Rectangle _areaAB, _areaCD, _areaBC, _areaAD;  // 有且只有一根横或竖轴把图表分成二块的情况。

        /// <summary>
        /// When this is false, the rectangles above keep whatever values they had before, and
        /// PaintArea and SetSelectedAreaKeywords ignore them.
        /// </summary>
        private bool _isAreaPartitioned;                  // 是否存在分界。
        private bool _isHorPartitionAvailable;            // 是否存在横向分界。
        private bool _isVerPartitionAvailable;            // 是否存在纵向分界。
        private double _horPartitionValue;                // 横向分界点的值。
        private double _verPartitionValue;                // 纵向分界点的值。

        /// <summary>
        /// Set by PaintRegionSelected while a rubber band is drawn. The next mouse move after the
        /// band ends clears it and forces one more repaint so that the last band disappears.
        /// </summary>
        private bool _isRegionPainted;                    // 鼠标是否在框选状态。
        private Rectangle _selectRegionArea;              // 框选区域
        private Point _ptStart, _ptEnd;                   // 框选区域的两个拐角点。

        private bool _isRegionSelectStarted;              // 区域选择是否已经开始

        /// <summary>
        /// While true, the painted selection rectangle and the detail button stay visible, and
        /// AdjustSelectedArea recomputes _selectedRect from _selectedCoorArea after each zoom or
        /// drag.
        /// </summary>
        private bool _showSelectedArea;                   // 是否显示刚刚选择了点的区域。
        private Rectangle _selectedRect;                  // 当用户选择了点后，被选中的范围的矩形
        /// <summary>
        /// Kept in axis values rather than pixels so that the selection keeps marking the same data
        /// range when the coordinate system is zoomed or offset.
        /// </summary>
        private CoordinateArea _selectedCoorArea;         // 当用户选择了点后，被选中的范围的坐标系坐标范围

        /// <summary>
        /// The pan offset is always measured from this point, not from the previous move, because
        /// Drag_MouseMove restores the stored axis arguments before applying the offset.
        /// </summary>
        private Point _locDragStart;                      // 拖动的起始点
        /// <summary>
        /// Exactly one of the four handlers below is current at a time. _chartPanel_MouseDown and
        /// SelectPoint_MouseMove reassign _mouseCurrentHandler, and _chartPanel_MouseUp always
        /// resets it to the hover handler.
        /// </summary>
        private MouseSimpleEventHandler
            _mouseCurrentHandler,
            _mouseSelectRegionHandler,
            _mouseHoverHandler,
            _mouseDragHandler,
            _mouseSelectPointHandler;   // 分别是鼠标的当前操作的事件处理者， 框选操作的事件处理者， 带气泡显示的事件处理者，拖动的事件处理者， 点击选择的事件处理者。

        /// <summary>
        /// Only SelectPoint_MouseMove reads this flag, to tell a click apart from the start of a
        /// drag-select. It is cleared on every mouse up.
        /// </summary>
        private bool _isMouseDown;                                  // 鼠标左键是否已按下。
        private Point _locMouseDown;                                // 最近鼠标左键按下的位置。

        /// <summary>
        /// Large 50-point font in light gray, used by PaintAreaBackText to stamp the partition
        /// letters behind the dots.
        /// </summary>
        private Font _fontAreaBackText = new Font("Tahoma", 50);
        private Brush _brushAreaBackText = new SolidBrush(Color.LightGray);

        /// <summary>
        /// Semi-transparent red (alpha 50) used to fill both the in-progress rubber band and the
        /// retained selection rectangle.
        /// </summary>
        public static readonly Color COLOR_REGION_FILL = Color.FromArgb(50, 255, 50, 50);
        /// <summary>
        /// Same red at alpha 150, drawn as the rectangle border so the outline stands out over the
        /// fill.
        /// </summary>
        public static readonly Color COLOR_REGION_BORDER = Color.FromArgb(150, 255, 50, 50);

        /// <summary>
        /// The hover tooltip. DoCheckShowBuble sets its title, indicators, values, anchor point and
        /// visibility, and PaintBuble draws it clipped to the plot bounds.
        /// </summary>
        private DotItemInfoBuble buble = new DotItemInfoBuble();

        /// <summary>
        /// 放大按钮的位置和大小
        /// </summary>
        private Rectangle ZoomInButtonArea
        {
            get;
            set;
        }

        /// <summary>
        /// 缩小按钮的位置和大小
        /// </summary>
        private Rectangle ZoomOutButtonArea
        {
            get;
            set;
        }

        /// <summary>
        /// 放大按钮的当前图片资源
        /// </summary>
        private Image ZoomInButtonImage
        {
            get
            {
                // The opaque image is shown only while the mouse is over the button; otherwise the
                // semi-transparent one is drawn, so the button does not hide the dots underneath.
                return _zoomInButtonHoving ? _imageZoomInNormal : _imageZoomInTransparent;
            }
        }

        /// <summary>
        /// 缩小按钮的当前图片资源
        /// </summary>
        private Image ZoomOutButtonImage
        {
            get
            {
                return _zoomOutButtonHoving ? _imageZoomOutNormal : _imageZoomOutTransparent;
            }
        }


        private Image _imageZoomInTransparent, _imageZoomInNormal, _imageZoomOutTransparent, _imageZoomOutNormal;
        /// <summary>
        /// Updated on every hover move by CheckZoomButtonHoving and read by the image properties at
        /// paint time.
        /// </summary>
        private bool _zoomInButtonHoving = false;
        private bool _zoomOutButtonHoving = false;

        #region GUI事件
        /// <summary>
        /// Construction order matters. The handler objects must exist before the panel events are
        /// wired, because the first event dereferences _mouseCurrentHandler. The cast throws
        /// InvalidCastException if the model is not a TwoDimensionModel.
        /// </summary>
        public TwoDimensionChartView(IModel model):base(model)
        {
            _twoDimensionModel = (TwoDimensionModel)_model;

            InitMouseEventHandler();

            _chartPanel.Paint += new PaintEventHandler(_chartPanel_Paint);
            _chartPanel.SizeChanged += new EventHandler(_chartPanel_SizeChanged);
            _chartPanel.MouseMove += new MouseEventHandler(_chartPanel_MouseMove);
            _chartPanel.MouseDown += new MouseEventHandler(_chartPanel_MouseDown);
            _chartPanel.MouseUp += new MouseEventHandler(_chartPanel_MouseUp);
            _chartPanel.MouseWheel += new MouseEventHandler(_chartPanel_MouseWheel);

            // Button rectangles are computed here from _coordinate.Left and Top as they are at
            // construction, before InitAll sets the panel size.
            InitZoomControl();

            // Starts with a 0 to 10 range on both axes and an empty dot list, until the first
            // UpdateCoordinateSystem and Update supply real data.
            InitAll();

            _coordinate.ColorCoordinate = Color.FromArgb(145, 145, 145);
        }

        /// <summary>
        /// A resize changes the pixel mapping, so the axes are recalculated from the data first.
        /// Update then recomputes every pixel rectangle and dot position against the new mapping.
        /// </summary>
        private void _chartPanel_SizeChanged(object sender, EventArgs e)
        {
            UpdateCoordinateSystem();
            this.Update();
        }
        #endregion

        #region 接口
        /// <summary>
        /// 更新自己
        /// </summary>
        public override void Update()
        {
            // When the data set has changed, the old selection no longer refers to the same items,
            // so it is dropped. The panel is disabled when there are no items, which also blocks
            // mouse interaction.
            if (_twoDimensionModel.IsItemsChanged)
            {
                // 数据源发生了变化，就无法继续将选择的区域保持了
                ShowSelectedArea(false);

                ChartPanel.Enabled = DotDataItems.Count() > 0;
            }

            // Order: the partition rectangles and the retained selection are converted to pixels,
            // then the dots are rebuilt or repositioned, and finally one invalidate repaints the
            // panel and its children.
            AdjustFourAreas();
            AdjustSelectedArea();
            UpdateDotItems();

            _chartPanel.Invalidate(true);
        }

        /// <summary>
        /// 带参数的接口
        /// </summary>
        public override void Update(object sender, EventArgs e)
        {
            // The `as` cast yields null for any other EventArgs type, and reading ID then throws
            // NullReferenceException, so callers must pass a TwoDimensionEventArgs.
            TwoDimensionMessageID messageID = (e as TwoDimensionEventArgs).ID;


            switch (messageID)
            {
                case TwoDimensionMessageID.ChangeCoordinateSystem:
                    // Recomputes the axis ranges and layout from the model's AllItems.
                    UpdateCoordinateSystem();
                    break;

                case TwoDimensionMessageID.CancelSelect:
                    // Hides the selection rectangle and detail button, then lets each dot refresh
                    // its color from its own selection state.
                    ShowSelectedArea(false);
                    UpdateViewDotsState();
                    break;
            }

            _chartPanel.Invalidate(true);
        }


        /// <summary>
        /// Asks every dot view to recompute its color, for example after the selection state
        /// changed outside this view.
        /// </summary>
        public void UpdateViewDotsState()
        {
            if (_dotViewItems != null)
            {
                foreach (var so in _dotViewItems)
                {
                    so.ChangeColor();
                }
            }
        }

        /// <summary>
        /// Used after zooming or dragging, when the value-to-pixel mapping changes but the data
        /// does not. Only positions are recomputed and no dot objects are recreated, so the dots
        /// keep their selection and hover state.
        /// </summary>
        public void UpdateObjectInCoordinateSystem()
        {
            AdjustFourAreas();
            AdjustSelectedArea();
            RecalcViewItemsPosition();
        }
        #endregion

        #region 各种Init处理坐标系相关的成员
        private void InitAll()
        {
            InitCoordinate();
            InitCoordinatePanelSize();
            InitDotViewItems();
        }

        private void InitCoordinate()
        {
            // Fallback range used when there is no data, so that the axis calculation still has a
            // non-empty span.
            _coordinate.SetHorValueRange(0, 10);
            _coordinate.SetVerValueRange(0, 10);
        }

        private void InitCoordinatePanelSize()
        {
            // The coordinate system derives its plot rectangle from the panel size, so this has to
            // run before CalculateAxis.
            _coordinate.SetPanelSize(ChartPanel.Size);
        }


        /// <summary>
        /// 清空点对象列表，可能导致无法使用一些依赖于它的方法功能
        /// </summary>
        private void InitDotViewItems()
        {
            _dotViewItems.Clear();
        }
        #endregion

        #region 和坐标系有关的功能
        private void UpdateCoordinateSystem()
        {
            // The axis range comes from AllItems, while the dots are created from Items, so the
            // axes can cover items that are not drawn.
            IEnumerable<DotDataItem> dataItems = _twoDimensionModel.AllItems;
            double avgHorValue = 0, avgVerValue = 0;
            // With two or more items, each axis spans the min to max of the data and the averages
            // are passed on. For example, hor values 2, 6 and 10 give a range of 2 to 10 with an
            // average of 6.
            if (dataItems.Count() > 1)
            {
                _coordinate.SetHorValueRange(dataItems.Min(x => x.HorValue), dataItems.Max(x => x.HorValue));
                _coordinate.SetVerValueRange(dataItems.Min(x => x.VerValue), dataItems.Max(x => x.VerValue));
                avgHorValue = dataItems.Average(x => x.HorValue);
                avgVerValue = dataItems.Average(x => x.VerValue);
                _coordinate.SetAvgValue(avgHorValue, avgVerValue);
            }
            else if (dataItems.Count() == 1)
            {
                // A single item has no spread, so each axis runs from 0 to twice its value, which
                // puts the item in the middle. For example, (5, 8) gives hor 0 to 10 and ver 0 to
                // 16, with averages 5 and 8.
                _coordinate.SetHorValueRange(0, dataItems.First().HorValue * 2);
                _coordinate.SetVerValueRange(0, dataItems.First().VerValue * 2);
                avgHorValue = dataItems.First().HorValue;
                avgVerValue = dataItems.First().VerValue;
                _coordinate.SetAvgValue(avgHorValue, avgVerValue);
            }
            else
            {
                InitCoordinate();
            }

            // The panel size is refreshed before CalculateAxis so that tick positions use the
            // current plot dimensions.
            InitCoordinatePanelSize();

            _coordinate.CalculateAxis();
        }
        #endregion

        #region 关联分析的使用的技术指标对的两划分区域的计算功能
        /// <summary>
        /// 计算划分区域的矩形。
        /// </summary>
        private void AdjustFourAreas()
        {
            // Reset first so that a false TryGet leaves a known value. A horizontal partition is a
            // value on the x axis and is drawn as a vertical line.
            _horPartitionValue = 0;
            _verPartitionValue = 0;
            _isHorPartitionAvailable = PartitionManager.Manager.TryGetCurrentHorPartition(out _horPartitionValue);
            _isVerPartitionAvailable = PartitionManager.Manager.TryGetCurrentVerPartition(out _verPartitionValue);

            // Top takes the pixel of the maximum vertical value and bottom the pixel of the
            // minimum, because screen y grows downward.
            int left = (int)_coordinate.GetPanelHorMinPos();
            int right = (int)_coordinate.GetPanelHorMaxPos();
            int top = (int)_coordinate.GetPanelVerMaxPos();
            int bottom = (int)_coordinate.GetPanelVerMinPos();


            // Each middle coordinate is only meaningful when its partition exists. The unused one
            // stays 0 and the branches below never read it.
            int middlex = 0;
            int middley = 0;

            if (_isHorPartitionAvailable)
            {
                middlex = (int)_coordinate.HorValueToPos(_horPartitionValue);
            }

            if (_isVerPartitionAvailable)
            {
                middley = (int)_coordinate.VerValueToPos(_verPartitionValue);
            }

            _isAreaPartitioned = true;

            // Example: with left 90, right 500, top 20, bottom 400, middlex 300 and middley 200, A
            // = (300,20)-(500,200), B = (90,20)-(300,200), C = (90,200)-(300,400) and D =
            // (300,200)-(500,400).
            if (_isHorPartitionAvailable && _isVerPartitionAvailable)
            {
                _areaA = Rectangle.FromLTRB(middlex, top, right, middley);
                _areaB = Rectangle.FromLTRB(left, top, middlex, middley);
                _areaC = Rectangle.FromLTRB(left, middley, middlex, bottom);
                _areaD = Rectangle.FromLTRB(middlex, middley, right, bottom);
            }
            else if (_isHorPartitionAvailable)
            {
                _areaBC = Rectangle.FromLTRB(left, top, middlex, bottom);
                _areaAD = Rectangle.FromLTRB(middlex, top, right, bottom);
            }
            else if (_isVerPartitionAvailable)
            {
                _areaAB = Rectangle.FromLTRB(left, top, right, middley);
                _areaCD = Rectangle.FromLTRB(left, middley, right, bottom);
            }
            else
            {
                _isAreaPartitioned = false;
            }
        }
        #endregion


        #region 放大和缩小的处理方法
        /// <summary>
        /// Shared tail of the zoom methods: after the coordinate system's scale changes, every
        /// pixel-based rectangle and dot position is recomputed, then the panel repaints.
        /// </summary>
        public void ZoomChange()
        {
            UpdateObjectInCoordinateSystem();
            ChartPanel.Invalidate(true);
        }

        public void ZoomIn()
        {
            _coordinate.ZoomIn();
            ZoomChange();
        }

        public void ZoomOut()
        {
            _coordinate.ZoomOut();
            ZoomChange();
        }

        /// <summary>
        /// These overloads pass the value under the mouse to the coordinate system, so the wheel
        /// zooms around the pointer rather than with the parameterless behavior.
        /// </summary>
        public void ZoomIn(double horValue, double verValue)
        {
            _coordinate.ZoomIn(horValue, verValue);
            ZoomChange();
        }

        public void ZoomOut(double horValue, double verValue)
        {
            _coordinate.ZoomOut(horValue, verValue);
            ZoomChange();
        }
        #endregion

        #region 关联分析的使用的技术指标对的数据源的提供者
        /// <summary>
        /// The items that become dots. Each access goes back to the model, and callers call Count()
        /// on it, which enumerates it again.
        /// </summary>
        private IEnumerable<DotDataItem> DotDataItems
        {
            get
            {
                return _twoDimensionModel.Items;
            }
        }

        /// <summary>
        /// 返回DotItems数据源是否可用。
        /// </summary>
        private bool IsItemsAvailable
        {
            // Requires at least two items, one more than the one item that Update and Paint need
            // to enable the panel and draw labels.
            get
            {
                return DotDataItems != null && DotDataItems.Count() > 1;
            }
        }
        #endregion

        #region 将数据集合转为点对象列表。
        /// <summary>
        /// Each new view object gets its pixel position right away from the current mapping, so it
        /// can be hit-tested before any repositioning.
        /// </summary>
        private DotViewItem CreateNewDotViewItem(DotDataItem item)
        {
            DotViewItem obj = new DotViewItem(item);
            obj.HorPos = _coordinate.HorValueToPos(item.HorValue);
            obj.VerPos = _coordinate.VerValueToPos(item.VerValue);
            return obj;
        }

        /// <summary>
        ///根据现有的数据项目列表，计算点对象列表。通常当有数据发生变化时调用。如果对象已存在，会替换。不存在会新建。
        /// </summary>
        private void CreateViewItems()
        {
            // The list is cleared and refilled, so any selection or hover state stored on the old
            // view objects is lost. Update compensates by hiding the selected area in the same
            // case.
            _dotViewItems.Clear();

            foreach (DotDataItem item in DotDataItems)
            {
                _dotViewItems.Add(CreateNewDotViewItem(item));
            }
        }

        /// <summary>
        /// Recomputes pixels from the values each dot carries, which is enough whenever only the
        /// zoom, offset or panel size changed.
        /// </summary>
        private void RecalcViewItemsPosition()
        {
            foreach (DotViewItem item in _dotViewItems)
            {
                item.HorPos = _coordinate.HorValueToPos(item.HorValue);
                item.VerPos = _coordinate.VerValueToPos(item.VerValue);
            }
        }

        private void UpdateDotItems()
        {
            // The model's change flag decides between a full rebuild and a cheap reposition. The
            // same flag also made Update hide the selection earlier.
            if (_twoDimensionModel.IsItemsChanged)
            {
                CreateViewItems();
            }
            else
            {
                RecalcViewItemsPosition();
            }
        }
        #endregion

        /// <summary>
        /// Returns true at the first dot that is both selected and intersects the given rectangle,
        /// and false for an empty dot list.
        /// </summary>
        private bool CheckAreaContainsSelectedDotItems(Rectangle area)
        {
            foreach (DotViewItem obj in _dotViewItems)
            {
                if (obj.IsSelected && obj.IntersectRectangle(area))
                {
                    return true;
                }
            }

            return false;
        }

        #region 绘图方法s
        private void _chartPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clips all plot-area drawing to the coordinate rectangle so that dots, bubbles and
            // bands cannot spill over the axis labels. The clip is reset before the labels are
            // drawn.
            g.SetClip(new Rectangle(_coordinate.Left, _coordinate.Top, _coordinate.Width, _coordinate.Height));

            // Layer order, back to front: area letters, axes and grid, partition lines, dots,
            // retained selection, live rubber band, then the bubble on top.
            PaintArea(g);
            _coordinate.DrawArea(g);
            PaintPartitionLine(g, ChartPanel.Font);
            PaintAllDotItems(g);

            PaintAlwaysShowSelectedArea(g);

            PaintRegionSelected(g);
            PaintBuble(g);

            g.ResetClip();

            // Axis labels, indicator names and zoom buttons appear only when there is data.
            // Otherwise a centered message replaces them.
            if ((DotDataItems.Count() > 0))
            {
                PaintCoordinateIntegerValue(g, ChartPanel.Font);
                PaintIndicatorName(g, ChartPanel.Font);

                PaintZoomButton(g);
            }
            else
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // Center of the whole panel, not of the plot. Both alignments are Center, so the
                // message is centered on this point.
                PointF pt = new PointF(ChartPanel.Width / 2, ChartPanel.Height / 2);
                g.DrawString(SR.DA_ChartView_No_Dots, ChartPanel.Font, Brushes.Black, pt, format);
            }
        }


        private void PaintVerAxisValue(Graphics g, Font font, List<KeyValuePair<int, double>> axisList)
        {
            using (Brush axisBrush = new SolidBrush(Color.FromArgb(102, 102, 102)))
            {
                if ((axisList != null) && (axisList.Count != 0))
                {
                    StringFormat fmt = new StringFormat();
                    fmt.Alignment = StringAlignment.Far;
                    fmt.LineAlignment = StringAlignment.Center;

                    foreach (KeyValuePair<int, double> item in axisList)
                    {
                        // Each key is a pixel offset measured upward from the plot bottom. Labels
                        // are right-aligned 5 pixels left of the axis and vertically centered on
                        // the tick.
                        g.DrawString(item.Value.ToString(), font, axisBrush, _coordinate.Left - 5, _coordinate.Bottom - item.Key, fmt);
                    }
                }
            }
        }

        private void PaintHorAxisValue(Graphics g, Font font, List<KeyValuePair<int, double>> axisList)
        {
            using (Brush axisBrush = new SolidBrush(Color.FromArgb(102, 102, 102)))
            {
                if ((axisList != null) && (axisList.Count != 0))
                {
                    StringFormat fmt = new StringFormat();
                    fmt.Alignment = StringAlignment.Center;
                    fmt.LineAlignment = StringAlignment.Near;

                    foreach (KeyValuePair<int, double> item in axisList)
                    {
                        // Each key is a pixel offset from the plot left. Labels are centered on
                        // the tick and hang 3 pixels below the plot bottom.
                        g.DrawString(item.Value.ToString(), font, axisBrush, _coordinate.Left + item.Key, _coordinate.Bottom + 3, fmt);
                    }
                }
            }
        }

        private bool IsIndicatorValueShouldBeInteger(IndicatorType indicatorType)
        {
            // Click and Expression are the indicator types whose axis labels are snapped to
            // integers. Every other type keeps its fractional tick values.
            return indicatorType == IndicatorType.Click || indicatorType == IndicatorType.Expression;
        }

        private void PaintCoordinateIntegerValue(Graphics g, Font font)
        {
            List<KeyValuePair<int, double>> verAxisList = _coordinate.VerAxisPosValueList;
            List<KeyValuePair<int, double>> horAxisList = _coordinate.HorAxisPosValueList;

            // The second indicator is on the vertical axis and the first on the horizontal, which
            // matches how PaintIndicatorName and the bubble assign them.
            var pair = DataAnalysisManager.Manager.CurrentIndicatorPair;
            if (IsIndicatorValueShouldBeInteger(pair.IndicatorSecond))
            {
                // Integer axes are rebuilt with the raw value-to-pixel mapping so that the pixel
                // keys match the new whole-number values. Other axes go through
                // AdjustAxisValueIgnoreSame with an argument of 2.
                verAxisList = AxisUtils.AdjustAxisValueToInteger(verAxisList, _coordinate.RawVerValueToPos);
            }
            else
            {
                verAxisList = AxisUtils.AdjustAxisValueIgnoreSame(verAxisList, 2);
            }

            if (IsIndicatorValueShouldBeInteger(pair.IndicatorFirst))
            {
                horAxisList = AxisUtils.AdjustAxisValueToInteger(horAxisList, _coordinate.RawHorValueToPos);
            }
            else
            {
                horAxisList = AxisUtils.AdjustAxisValueIgnoreSame(horAxisList, 2);
            }

            PaintVerAxisValue(g, font, verAxisList);
            PaintHorAxisValue(g, font, horAxisList);
        }

        private void PaintIndicatorName(Graphics g, Font font)
        {
            StringFormat formatLeftTop = new StringFormat();
            formatLeftTop.Alignment = StringAlignment.Near;
            formatLeftTop.LineAlignment = StringAlignment.Near;
            // The vertical indicator's name sits just above the plot's top-left corner, 14 pixels
            // above Top.
            g.DrawString(DataAnalysisManager.Manager.SecondIndicatorName,
                         font,
                         Brushes.Black,
                         _coordinate.Left,
                         _coordinate.Top - 14,
                         formatLeftTop);

            StringFormat formatRightBottom = new StringFormat();
            formatRightBottom.Alignment = StringAlignment.Far;
            formatRightBottom.LineAlignment = StringAlignment.Near;
            // The horizontal indicator's name is right-aligned at the plot's right edge, 17 pixels
            // below Bottom, which is below the tick labels drawn at Bottom + 3.
            g.DrawString(DataAnalysisManager.Manager.FirstIndicatorName,
                         font,
                         Brushes.Black,
                         _coordinate.Right,
                         _coordinate.Bottom + 17,
                         formatRightBottom);
        }

        /// <summary>
        /// 绘制所有的可显示的对象
        /// </summary>
        private void PaintAllDotItems(Graphics g)
        {
            // Anti-aliasing is on only for the dots and is switched back off afterward, so the
            // rectangles and lines drawn later stay crisp.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (_dotViewItems != null && _dotViewItems.Count > 0)
            {
                // A 5-pixel margin around the plot lets dots that sit on an edge still be drawn
                // partly. The clip region trims whatever falls outside.
                double left = _coordinate.Left - 5;
                double right = _coordinate.Right + 5;
                double top = _coordinate.Top - 5;
                double bottom = _coordinate.Bottom + 5;

                foreach (DotViewItem item in _dotViewItems)
                {
                    if (item.HorPos >= left && item.HorPos <= right && item.VerPos >= top && item.VerPos <= bottom)
                    {
                        item.Draw(g);
                    }
                }
            }

            g.SmoothingMode = SmoothingMode.None;
        }

        private static void QueryPartitionText(out string horPartitionText, out string verPartitionText)
        {
            PartitionType partitionType = PartitionManager.Manager.CurrentPartitionType;
            string horIndicatorName = DataAnalysisManager.Manager.FirstIndicatorName;
            string verIndicatorName = DataAnalysisManager.Manager.SecondIndicatorName;

            // Both strings default to empty, which is what any partition type other than Average,
            // Median or Custom produces.
            horPartitionText = verPartitionText = string.Empty;

            switch (partitionType)
            {
                case PartitionType.Average:
                case PartitionType.Median:
                    horPartitionText
                        = horIndicatorName + " " + PartitionUtils.GetPartitionTypeName(partitionType);
                    verPartitionText
                        = verIndicatorName + " " + PartitionUtils.GetPartitionTypeName(partitionType);
                    break;

                // A custom partition may exist on only one axis, so each label is built only when
                // its TryGet succeeds, and the other stays empty.
                case PartitionType.Custom:
                    {
                        double partitionValue;
                        if (PartitionManager.Manager.TryGetCurrentHorPartition(out partitionValue))
                        {
                            horPartitionText = SR.DA_Partition_Custom_Value(horIndicatorName, partitionValue);
                        }

                        if (PartitionManager.Manager.TryGetCurrentVerPartition(out partitionValue))
                        {
                            verPartitionText = SR.DA_Partition_Custom_Value(verIndicatorName, partitionValue);
                        }
                    }
                    break;
            }
        }

        private void PaintHorPartitionText(Graphics g, float left, float top, string text, Font font)
        {
            SizeF textSize = g.MeasureString(text, font);
            // The box is padded by 20 pixels in width and 8 in height around the measured text,
            // and its top-left corner is placed at the given point.
            PaintPartitionText(g, new PointF(left, top), new SizeF(textSize.Width + 20, textSize.Height + 8), text, font);
        }

        private void PaintVerPartitionText(Graphics g, float right, float top, string text, Font font)
        {
            // The box is right-aligned to the given x. For example, text measuring 60x12 becomes
            // an 80x20 box, and with right = 500 its left edge is 420.
            SizeF textSize = g.MeasureString(text, font);
            textSize = new SizeF(textSize.Width + 20, textSize.Height + 8);
            float left = right - textSize.Width;

            PaintPartitionText(g, new PointF(left, top), textSize, text, font);
        }

        private void PaintPartitionText(Graphics g, PointF location, SizeF size, string text, Font font)
        {
            // Both brushes are translucent black, the text at alpha 68 and the background at alpha
            // 34, so the label does not hide the dots beneath it.
            using (Brush foreBrush = new SolidBrush(Color.FromArgb(68, 0, 0, 0)))
            using (Brush backBrush = new SolidBrush(Color.FromArgb(34, 0, 0, 0)))
            {
                StringFormat alignCenterFormat = new StringFormat();
                alignCenterFormat.Alignment = StringAlignment.Center;
                alignCenterFormat.LineAlignment = StringAlignment.Center;

                RectangleF rect = new RectangleF(location, size);
                g.FillRectangle(backBrush, rect);
                g.DrawString(text, font, foreBrush, rect, alignCenterFormat);
            }
        }

        private void PaintPartitionLine(Graphics g, Font font)
        {
            // The lines are drawn from the values PartitionManager returns at paint time.
            // _isAreaPartitioned comes from AdjustFourAreas during the last Update.
            if (_isAreaPartitioned)
            {
                using (Pen dashedPen = new Pen(Color.FromArgb(160, 0, 0, 0)))
                {
                    dashedPen.DashStyle = DashStyle.Dash;

                    string horPartitionText, verPartitionText;
                    QueryPartitionText(out horPartitionText, out verPartitionText);

                    double partitionValue;

                    if (PartitionManager.Manager.TryGetCurrentHorPartition(out partitionValue))
                    {
                        int onePartitionX = (int)_coordinate.HorValueToPos(partitionValue);
                        g.DrawLine(dashedPen, onePartitionX, _coordinate.Top, onePartitionX, _coordinate.Bottom);
                        // The label sits 1 pixel right of the vertical line, at the top of the
                        // plot.
                        PaintHorPartitionText(g, onePartitionX + 1, _coordinate.Top + 1, horPartitionText, font);
                    }

                    if (PartitionManager.Manager.TryGetCurrentVerPartition(out partitionValue))
                    {
                        int onePartitionY = (int)_coordinate.VerValueToPos(partitionValue);
                        g.DrawLine(dashedPen, _coordinate.Left, onePartitionY, _coordinate.Right, onePartitionY);
                        // The label hangs 1 pixel below the horizontal line, flush with the plot's
                        // right edge.
                        PaintVerPartitionText(g, _coordinate.Right, onePartitionY + 1, verPartitionText, font);
                    }
                }
            }
        }


        private void PaintAreaBackText(Graphics g, Rectangle area, string text)
        {
            using (StringFormat fmt = new StringFormat())
            {
                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Center;

                g.DrawString(text, _fontAreaBackText, _brushAreaBackText, area, fmt);
            }
        }

        private void PaintArea(Graphics g)
        {
            // The three cases match those in AdjustFourAreas, so each letter is drawn centered in
            // the rectangle computed for it.
            if (_isAreaPartitioned)
            {
                if (_isHorPartitionAvailable && _isVerPartitionAvailable)
                {
                    PaintAreaBackText(g, _areaA, "A");
                    PaintAreaBackText(g, _areaB, "B");
                    PaintAreaBackText(g, _areaC, "C");
                    PaintAreaBackText(g, _areaD, "D");
                }
                else if (_isHorPartitionAvailable)
                {
                    PaintAreaBackText(g, _areaBC, "BC");
                    PaintAreaBackText(g, _areaAD, "AD");
                }
                else if (_isVerPartitionAvailable)
                {
                    PaintAreaBackText(g, _areaAB, "AB");
                    PaintAreaBackText(g, _areaCD, "CD");
                }
            }
        }


        private void PaintAlwaysShowSelectedArea(Graphics g)
        {
            if (_showSelectedArea)
            {
                using (Brush regionFillBrush = new SolidBrush(COLOR_REGION_FILL))
                using (Pen regionBorderPen = new Pen(COLOR_REGION_BORDER))
                {
                    // Shrinks the rectangle by one pixel because GDI+ DrawRectangle covers Width +
                    // 1 by Height + 1 pixels. This keeps the border on the same pixels as the
                    // fill.
                    Rectangle displayRectangle = GetOnePixelLeftRectangle(_selectedRect);

                    g.FillRectangle(regionFillBrush, displayRectangle);
                    g.DrawRectangle(regionBorderPen, displayRectangle);
                }
            }
        }


        private void PaintRegionSelected(Graphics g)
        {
            if (_isRegionSelectStarted)
            {
                // Marks that a band was painted, so _chartPanel_MouseMove can trigger one more
                // repaint after selection stops and erase it.
                _isRegionPainted = true;

                using (Brush regionFillBrush = new SolidBrush(COLOR_REGION_FILL))
                using (Pen regionBorderPen = new Pen(COLOR_REGION_BORDER))
                {
                    Rectangle displayRectangle = GetOnePixelLeftRectangle(_selectRegionArea);
                    g.FillRectangle(regionFillBrush, displayRectangle);
                    g.DrawRectangle(regionBorderPen, displayRectangle);
                }
            }
        }

        private Rectangle GetOnePixelLeftRectangle(Rectangle rect)
        {
            // Example: (10,10,50,30) becomes (10,10,49,29), so the border drawn over the fill ends
            // at x = 59 and y = 39.
            return new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
        }

        private void PaintBuble(Graphics g)
        {
            buble.Draw(g, ChartPanel.Font, _coordinate.Bound);
        }

        private void PaintZoomButton(Graphics g)
        {
            g.DrawImage(ZoomInButtonImage, ZoomInButtonArea);
            g.DrawImage(ZoomOutButtonImage, ZoomOutButtonArea);
        }


        #endregion

        #region 区域选择功能s
        private void StartRegionSelect(Point pt)
        {
            _isRegionSelectStarted = true;
            // Start and end begin equal, which gives a zero-size band until the first move.
            _ptStart = _ptEnd = pt;

            GenerateRegionRect();
        }

        private void RegionSelecting(Point pt)
        {
            if (_isRegionSelectStarted)
            {
                _ptEnd = pt;
                GenerateRegionRect();
            }
        }

        private void EndRegionSelect(Point pt)
        {
            if (_isRegionSelectStarted)
            {
                // The flag is cleared before anything else, so later mouse moves stop redrawing
                // the band. The final point is then applied and the dots are selected.
                _isRegionSelectStarted = false;
                _ptEnd = pt;
                GenerateRegionRect();
                int selectedDotStateItemCount = CheckRegionDotsSelected();  // 区域内选择的点数目
                // The model is told to take the new selection whatever the count, including zero.
                _twoDimensionModel.SelectKeywords();

                // Two or more dots keep the band as a retained selection with a detail button. One
                // dot opens the keyword panel at that dot. Zero dots just hide any earlier
                // selection.
                if (selectedDotStateItemCount > 1)
                {
                    ShowSelectedArea(true);
                    SetSelectedArea(_selectRegionArea);
                }
                else
                {
                    ShowSelectedArea(false);

                    if (selectedDotStateItemCount == 1)
                    {
                        // 当仅仅选中了一个点的时候，会打开选中词显示面板
                        DotViewItem item = _dotViewItems.Where(x => x.IsSelected).First();
                        PopupSelectedKeywordsPanel(new Point((int)item.HorPos, (int)item.VerPos));
                    }
                }
            }
        }

        /// <summary>
        /// 当框选文件发生变化的时候，计算用于Paint的矩形
        /// </summary>
        private void GenerateRegionRect()
        {
            // Normalizes the two corners into left/top/right/bottom and clamps them to the plot.
            // Example: start (300,50), end (100,500), plot 90..500 by 20..400 gives
            // (100,50)-(300,400).
            int left = Math.Min(_ptStart.X, _ptEnd.X);
            left = Math.Max(left, _coordinate.Left);

            int top = Math.Min(_ptStart.Y, _ptEnd.Y);
            top = Math.Max(top, _coordinate.Top);

            int right = Math.Max(_ptStart.X, _ptEnd.X);
            right = Math.Min(right, _coordinate.Right);

            int bottom = Math.Max(_ptStart.Y, _ptEnd.Y);
            bottom = Math.Min(bottom, _coordinate.Bottom);

            _selectRegionArea = Rectangle.FromLTRB(left, top, right, bottom);
        }

        private void SetViewDetailButtonVisible(bool visible)
        {
            _chartPanel.SetViewDetailButtonVisible(visible);
        }

        /// <summary>
        /// 设置查看详情按钮的位置。
        /// </summary>
        private void SetViewDetailButtonLocation(Point location)
        {
            // The panel is given the plot bounds before the button is moved, which is the same
            // limited area PopupSelectedKeywordsPanel sets.
            _chartPanel.SetLimitedArea(_coordinate.Bound);
            _chartPanel.SetViewDetailButtonLocation(location);
        }

        /// <summary>
        /// 设置查看详情按钮的位置。
        /// </summary>
        private void SetViewDetailButtonLocation(Rectangle rect)
        {
            // The detail button is anchored at the selection's top-right corner.
            SetViewDetailButtonLocation(new Point(rect.Right, rect.Top));
        }

        private void SetSelectedArea(Rectangle rect)
        {
            // The pixel rectangle is converted to value coordinates and kept, so
            // AdjustSelectedArea can map it back after a zoom or pan.
            _selectedCoorArea = _coordinate.RectToArea(rect);
            _selectedRect = rect;

            SetViewDetailButtonLocation(_selectedRect);
        }

        /// <summary>
        /// 展示或隐藏框选的区域。如果要展示需要在这之前设置 _selectedCoordinateArea 和 _selectedRect 的数据。
        /// </summary>
        private void ShowSelectedArea(bool visible)
        {
            // Selection display and detail button visibility always change together. Before
            // showing, _selectedRect and _selectedCoorArea must already hold the area.
            _showSelectedArea = visible;

            SetViewDetailButtonVisible(visible);
        }

        /// <summary>
        /// 直接设置选择区域的坐标系信息
        /// </summary>
        private void SetSelectedCoordinateArea(CoordinateArea coorArea)
        {
            _selectedCoorArea = coorArea;
        }

        private void AdjustSelectedArea()
        {
            if (_showSelectedArea)
            {
                // Recomputes the pixel rectangle from the stored value area under the current
                // mapping, then moves the detail button to the new top-right corner.
                _selectedRect = _coordinate.AreaToRect(_selectedCoorArea);
                SetViewDetailButtonLocation(_selectedRect);
            }
        }
        #endregion

        #region 用左键的拖动区域选择功能
        private void SelectRegion_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button starts a band. In the normal flow, SelectPoint_MouseMove
                // calls StartRegionSelect directly when it switches to this handler.
                StartRegionSelect(e.Location);
            }
        }

        private void SelectRegion_MouseMove(object sender, MouseEventArgs e)
        {
            // RegionSelecting ignores the point unless a band has started, so moves without a
            // press do nothing.
            RegionSelecting(e.Location);
        }

        private void SelectRegion_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                EndRegionSelect(e.Location);
            }
        }
        #endregion

        #region 鼠标悬停显示点信息功能
        private void CheckShowBuble(Point point)
        {
        }

        /// <summary>
        /// 只要鼠标当前指向的有1个以上的点，就显示气泡，否则气泡消失
        /// </summary>
        private void DoCheckShowBuble(Point point)
        {
            // items stays null when no dot is under the point, and the bubble is then hidden.
            List<DotDataItem> items = null;
            CheckDotMouseHoving(point, out items);

            if (items != null && items.Count > 0)
            {
                double horValue = 0, verValue = 0;

                // With several dots under the pointer, the title starts with the count plus "个:",
                // then each name followed by "|", and the values shown are sums. For example, dots
                // a (3,4) and b (5,6) give "2个:a|b|" with 8 and 10.
                if (items.Count > 1)
                {
                    StringBuilder names = new StringBuilder();
                    names.Append(items.Count.ToString()).Append("个:");

                    foreach (DotDataItem dataItem in items)
                    {
                        names.Append(dataItem.Name).Append("|");
                        horValue += dataItem.HorValue;
                        verValue += dataItem.VerValue;
                    }

                    buble.Title = names.ToString();
                }
                else
                {
                    buble.Title = items.First().Name;
                    horValue = items.First().HorValue;
                    verValue = items.First().VerValue;
                }

                buble.FirstIndicator = _twoDimensionModel.HorIndicator;
                buble.SecondIndicator = _twoDimensionModel.VerIndicator;
                buble.FirstValue = horValue;
                buble.SecondValue = verValue;
                buble.SetPoint(point);

                buble.Visible = true;
            }
            else
            {
                buble.Visible = false;
            }

            // Repaints even when nothing changed, so every call triggers a redraw.
            ChartPanel.Invalidate(true);
        }

        private void Hover_MouseMove(object sender, MouseEventArgs e)
        {
            CheckShowBuble(e.Location);

            if (_showSelectedArea)
            {
                // The detail button's style depends on whether the pointer is inside the retained
                // selection rectangle.
                _chartPanel.SetButtonViewDetailViewStyle(!_selectedRect.Contains(e.Location));
            }

            CheckZoomButtonHoving(e.Location);
        }
        #endregion

        #region 拖动画面功能
        private void Draging()
        {
            // Dragging only moves the mapping, so the same reposition used by zooming is enough.
            UpdateObjectInCoordinateSystem();
        }

        private void Drag_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this._locDragStart = e.Location;
                // The axis state at press time is saved so that each move can start from it again.
                _coordinate.StoreAxisCalculatorArgs();
                _coordinate.PrepareOffset();
            }
        }

        private void Drag_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int horDeltaPos = e.Location.X - _locDragStart.X;
                // The vertical delta is negated because screen y grows downward while values grow
                // upward. Example: start (200,200), pointer at (230,180) gives +30 horizontal and
                // +20 vertical.
                int verDeltaPos = -(e.Location.Y - _locDragStart.Y);
                // Restoring before applying the offset makes each move use the total distance from
                // the press point, so repeated moves do not add up.
                _coordinate.RestoreAxisCalculatorArgs();
                _coordinate.OffsetHorPos(horDeltaPos);
                _coordinate.OffsetVerPos(verDeltaPos);

                Draging();
                _chartPanel.Invalidate(true);
            }
        }

        private void Drag_MouseUp(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 用左键单击选择当前点的交互
        private void SelectPoint_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                Point pt = e.Location;

                // A move of more than 3 pixels on either axis turns the click into a rubber-band
                // selection. Example: press at (100,100), move to (104,101) switches; (103,103)
                // stays a click.
                if (Math.Abs(pt.X - _locMouseDown.X) > 3 || Math.Abs(e.Location.Y - _locMouseDown.Y) > 3)
                {
                    _mouseCurrentHandler = _mouseSelectRegionHandler;
                    // The band starts at the original press point, not the current one, so the
                    // pixels moved before switching are still covered, and the move is forwarded
                    // so the band shows right away.
                    StartRegionSelect(_locMouseDown);
                    _mouseCurrentHandler.OnMouseMove(sender, e);
                }
            }
        }

        private void SelectPoint_MouseUp(object sender, MouseEventArgs e)
        {
            // A release on a zoom button zooms and consumes the click, so it neither clears the
            // selection nor picks dots.
            if (e.Button == MouseButtons.Left && !CheckZoomButtonMouseUp(e.Location))
            {
                ShowSelectedArea(false);                    // 隐藏掉已经显示的区域。
                // CheckDotSelected also deselects every dot not under the pointer, so a click
                // replaces the previous selection.
                if (CheckDotSelected(e.Location))           // 如果有点被选中
                {
                    _twoDimensionModel.SelectKeywords();
                    PopupSelectedKeywordsPanel(e.Location);
                }
                else                                        // 没有点被选中，那么选中划分区域的关键词
                {
                    SetSelectedAreaKeywords(e.Location);
                }

                _chartPanel.Invalidate();
            }
        }

        /// <summary>
        /// 根据鼠标位置选择区域和其中的关键词。
        /// </summary>
        private void SetSelectedAreaKeywords(Point mouseLocation)
        {
            if (_isAreaPartitioned)
            {
                // Clicks outside the plot leave the current selection unchanged.
                if (!_coordinate.Bound.Contains(mouseLocation))
                {
                    return;
                }

                double currentHorValue = _coordinate.HorPosToValue(mouseLocation.X);
                double currentVerValue = _coordinate.VerPosToValue(mouseLocation.Y);
                double horPartitionValue, verPartitionValue;
                bool hasHorPartitionValue = PartitionManager.Manager.TryGetCurrentHorPartition(out horPartitionValue);
                bool hasVerPartitionValue = PartitionManager.Manager.TryGetCurrentVerPartition(out verPartitionValue);

                if (hasHorPartitionValue || hasVerPartitionValue)
                {
                    // The clicked position is classified into one of the partition areas, and
                    // every dot in the same area is selected while all others are deselected.
                    PartitionAreas areaFlag = PartitionUtils.GetPointLocatedArea(currentHorValue, currentVerValue,
                                                                                 hasHorPartitionValue, horPartitionValue,
                                                                                 hasVerPartitionValue, verPartitionValue);

                    bool someDotSelected = false;
                    foreach (DotViewItem obj in _dotViewItems)
                    {
                        obj.SetSelected(PartitionUtils.GetPointLocatedArea(obj.HorValue, obj.VerValue,
                                                                           hasHorPartitionValue, horPartitionValue,
                                                                           hasVerPartitionValue, verPartitionValue) == areaFlag);
                        if (obj.IsSelected)
                        {
                            someDotSelected = true;
                        }
                    }

                    // Nothing is shown or reported to the model when the clicked area holds no
                    // dots.
                    if (someDotSelected)
                    {
                        _twoDimensionModel.SelectPartitionArea(areaFlag);
                        ShowSelectedArea(true);

                        double horMinValue, horMaxValue, verMinValue, verMaxValue;
                        // The area is bounded by the current visible value range, so it fills the
                        // plot and is later converted to pixels by AdjustSelectedArea.
                        _coordinate.GetHorValueRange(out horMinValue, out horMaxValue);
                        _coordinate.GetVerValueRange(out verMinValue, out verMaxValue);

                        SetSelectedCoordinateArea(GetCoordinateArea(areaFlag, horMinValue, horMaxValue, verMinValue, verMaxValue,
                                                                    horPartitionValue, verPartitionValue));
                        AdjustSelectedArea();
                    }
                }
            }
        }

        /// <summary>
        /// vm is the horizontal partition value, which is the x position of the vertical line. hm
        /// is the vertical partition value, which is the y position of the horizontal line.
        /// Half-plane areas use only the partition they depend on, so an unset one is never read
        /// there.
        /// </summary>
        private CoordinateArea GetCoordinateArea(PartitionAreas areaFlag,
                                                 double horMinValue, double horMaxValue,
                                                 double verMinValue, double verMaxValue,
                                                 double horPartitionValue, double verPartitionValue)
        {
            double l = horMinValue;
            double vm = horPartitionValue;
            double r = horMaxValue;
            double t = verMaxValue;
            double hm = verPartitionValue;
            double b = verMinValue;

            switch (areaFlag)
            {
                // Example: hor range 0..100, ver range 0..50, partitions 40 and 20 give A =
                // FromLTRB(40, 50, 100, 20), the upper-right quadrant.
                case PartitionAreas.A:
                    return CoordinateArea.FromLTRB(vm, t, r, hm);

                case PartitionAreas.B:
                    return CoordinateArea.FromLTRB(l, t, vm, hm);

                case PartitionAreas.C:
                    return CoordinateArea.FromLTRB(l, hm, vm, b);

                case PartitionAreas.D:
                    return CoordinateArea.FromLTRB(vm, hm, r, b);

                case PartitionAreas.AB:
                    return CoordinateArea.FromLTRB(l, t, r, hm);

                case PartitionAreas.CD:
                    return CoordinateArea.FromLTRB(l, hm, r, b);

                case PartitionAreas.BC:
                    return CoordinateArea.FromLTRB(l, t, vm, b);

                case PartitionAreas.AD:
                    return CoordinateArea.FromLTRB(vm, t, r, b);

                default:
                    // Thrown for any PartitionAreas value other than the eight listed.
                    throw new ArgumentException("参数areaFlag 不正确");
            }
        }
        #endregion

        #region 鼠标按键和鼠标事件处理函数对应关系管理s
        private void InitMouseEventHandler()
        {
            _mouseSelectRegionHandler
                = new MouseSimpleEventHandler(new MouseEventHandler(SelectRegion_MouseDown),
                                              new MouseEventHandler(SelectRegion_MouseMove),
                                              new MouseEventHandler(SelectRegion_MouseUp));
            // Hover has only a move handler. It is the resting state between presses.
            _mouseHoverHandler
                = new MouseSimpleEventHandler(null,
                                              new MouseEventHandler(Hover_MouseMove),
                                              null);

            _mouseDragHandler
                = new MouseSimpleEventHandler(new MouseEventHandler(Drag_MouseDown),
                                              new MouseEventHandler(Drag_MouseMove),
                                              new MouseEventHandler(Drag_MouseUp));

            // Point-select has no down handler because _chartPanel_MouseDown already records the
            // press. Its move handler decides whether a press becomes a band.
            _mouseSelectPointHandler
                = new MouseSimpleEventHandler(null,
                                              new MouseEventHandler(SelectPoint_MouseMove),
                                              new MouseEventHandler(SelectPoint_MouseUp));

            _mouseCurrentHandler = _mouseHoverHandler;
        }

        private void _chartPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button changes mode. Ctrl selects panning, and otherwise the press is
            // treated as a possible click.
            if (e.Button == MouseButtons.Left)
            {
                _isMouseDown = true;
                _locMouseDown = e.Location;
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    _mouseCurrentHandler = _mouseDragHandler;
                }
                else
                {
                    _mouseCurrentHandler = _mouseSelectPointHandler;
                }
            }

            // The down event is forwarded to whichever handler is current, including the hover
            // handler for other buttons.
            _mouseCurrentHandler.OnMouseDown(sender, e);
        }

        private void _chartPanel_MouseMove(object sender, MouseEventArgs e)
        {
            _mouseCurrentHandler.OnMouseMove(sender, e);

            // Each move repaints while a band is active. The branch below gives one final repaint
            // after the band ends, to remove it.
            if (_isRegionSelectStarted) // 如果是选区正在选区划定中， 则执行重绘，实时显示划定的选区的效果
            {
                _chartPanel.Invalidate(true);
            }
            else if (_isRegionPainted)  // 如果选区划定出现中断， 则执行几次重绘，刷新显示画面
            {
                _isRegionPainted = false;
                _chartPanel.Invalidate(true);
            }
        }

        private void _chartPanel_MouseUp(object sender, MouseEventArgs e)
        {
            _mouseCurrentHandler.OnMouseUp(sender, e);
            // Every release returns to hover mode and clears the pressed flag, whichever button
            // was released.
            _mouseCurrentHandler = _mouseHoverHandler;
            _isMouseDown = false;
        }

        private void _chartPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel is ignored during a rubber-band selection.
            if (_isRegionSelectStarted)
            {
                return;
            }

            if (_coordinate.Bound.Contains(e.Location))
            {
                // The pointer is converted to values before zooming, so the point under the cursor
                // is the zoom center. A positive delta zooms in, and zero or a negative delta
                // zooms out.
                double horValue = _coordinate.HorPosToValue(e.Location.X);
                double verValue = _coordinate.VerPosToValue(e.Location.Y);

                if (e.Delta > 0)
                {
                    ZoomIn(horValue, verValue);
                }
                else
                {
                    ZoomOut(horValue, verValue);
                }
                CheckShowBuble(e.Location);
            }
        }
        #endregion


        #region 检查点对象相交的处理函数
        /// <summary>
        /// 鼠标悬停，它位置对应所有已和鼠标碰撞的点，通过所有点的集合返回碰撞到的定数据的集合（用于描述气泡显示）
        /// </summary>
        private void CheckDotMouseHoving(Point loc, out List<DotDataItem> dataItems)
        {
            dataItems = null;

            bool someDotHovered = false;

            // Every dot's hover state is updated, not just those hit. A true return from SetHoving
            // triggers one repaint after the loop.
            foreach (DotViewItem obj in _dotViewItems)
            {
                bool isHovering = obj.IntersectPoint(loc);
                if (obj.SetHoving(isHovering))
                {
                    someDotHovered = true;
                }
                if (isHovering)
                {
                    if (dataItems == null)
                    {
                        dataItems = new List<DotDataItem>();
                    }
                    dataItems.Add(obj.DataItem);
                }
            }

            if (someDotHovered)
            {
                _chartPanel.Invalidate(true);
            }
        }

        /// <summary>
        /// 用户点击指向点的时候，选中点，返回是否有点被选中
        /// </summary>
        private bool CheckDotSelected(Point loc)
        {
            // somePointSelected records whether the click hit any dot and is the return value.
            // anyPointSelected only decides whether a repaint is needed.
            bool somePointSelected = false;
            bool anyPointSelected = false;

            foreach (DotViewItem obj in _dotViewItems)
            {
                bool isSelected = obj.IntersectPoint(loc);

                if (isSelected)
                {
                    somePointSelected = true;
                }

                // Every dot gets a state: hit dots are selected and all others deselected.
                if (obj.SetSelected(isSelected))
                {
                    anyPointSelected = true;
                }
            }

            if (anyPointSelected)
            {
                _chartPanel.Invalidate(true);
            }

            return somePointSelected;
        }

        /// <summary>
        /// 通过鼠标左键拖动划定出矩形后，计算被选点的数目，返回被选点数目
        /// </summary>
        private int CheckRegionDotsSelected()
        {
            int count = 0;
            bool somethingSelected = false;

            foreach (DotViewItem obj in _dotViewItems)
            {
                // Each dot's selection is set to whether it intersects the band, so the count
                // below is the number of dots inside the band.
                if (obj.SetSelected(obj.IntersectRectangle(_selectRegionArea)))
                {
                    somethingSelected = true;
                }

                if (obj.IsSelected)
                {
                    count++;
                }
            }

            if (somethingSelected)
            {
                _chartPanel.Invalidate(true);
            }

            return count;
        }

        private void PopupSelectedKeywordsPanel(Point localLocation)
        {
            _chartPanel.SetLimitedArea(_coordinate.Bound);
            // The panel is placed in screen coordinates converted from the chart-local point.
            SelectedKeywordsManager.Manager.Popup(ChartPanel.PointToScreen(localLocation));
        }
        #endregion

        private void InitZoomControl()
        {
            int left = _coordinate.Left;
            int top = _coordinate.Top;
            int width = 18;
            this.ZoomInButtonArea = new Rectangle(left + 5, top + 5, width, width);
            // Two 18-pixel squares, 5 pixels in from the plot's top-left corner and 5 pixels
            // apart. With Left 90 and Top 20, they sit at (95,25) and (118,25).
            this.ZoomOutButtonArea = new Rectangle(left + 5 + width + 5, top + 5, width, width);

            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            // Each button has a transparent and an opaque image, loaded from the runtime theme.
            _imageZoomInTransparent = theme.GetNonstandardImage("chart_zoom_in_transparent.png");
            _imageZoomInNormal = theme.GetNonstandardImage("chart_zoom_in.png");
            _imageZoomOutTransparent = theme.GetNonstandardImage("chart_zoom_out_transparent.png");
            _imageZoomOutNormal = theme.GetNonstandardImage("chart_zoom_out.png");
        }

        private bool CheckZoomButtonMouseUp(Point mouseLocation)
        {
            // The zoom-in button is tested first. The two rectangles do not overlap, so at most
            // one matches.
            if (this.ZoomInButtonArea.Contains(mouseLocation))
            {
                ZoomIn();
                return true;
            }
            else if (this.ZoomOutButtonArea.Contains(mouseLocation))
            {
                ZoomOut();
                return true;
            }

            return false;
        }

        private void CheckZoomButtonHoving(Point mouseLocation)
        {
            // Both flags are recomputed on every hover move, so leaving a button restores its
            // transparent image on the next paint.
            _zoomInButtonHoving = (this.ZoomInButtonArea.Contains(mouseLocation));
            _zoomOutButtonHoving = (this.ZoomOutButtonArea.Contains(mouseLocation));
        }
    }
}
