/*
 * Implements a horizontal range slider: a track, a value axis drawn by an XCoordinateSystem, a
 * filled bar between a begin and an end value, and two draggable LocationMark handles. Mouse input
 * on the control is routed through whichever MouseSimpleEventHandler was chosen on left-button
 * press: one drags a single mark, the other slides the whole bar. Both paths convert pixels to
 * values through the shared coordinate system, clamp the result against the value range and the
 * MinMarkDiff/MaxMarkDiff limits, and then call OnLocationMarkChanged. That method repositions the
 * marks, repaints, and raises LocationMarkChanged with the begin value and the length. Resizing
 * recomputes the track, the axis and the mark positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.EditorChart.ChartUtils;

namespace GarveRel.Search.AdManagement.EditorChart.Controls
{
    public partial class ScaleSlider : UserControl
    {
        /// <summary>
        /// Track geometry in pixels; the left and right margins equal the axis margins, so the
        /// track spans the same pixel range as the value axis.
        /// </summary>
        private const int BAR_MARGIN_LEFT = 20;
        private const int BAR_MARGIN_RIGHT = 30;
        private const int BAR_TOP = 12;
        private const int BAR_HEIGHT = 10;

        private const int COOR_MARGIN_LEFT = 20;
        private const int COOR_MARGIN_RIGHT = 30;
        private const int COOR_MARGIN_TOP = 22;
        private const int COOR_MIN_WIDTH = 20;

        /// <summary>
        /// Mark values captured on mouse down; drag offsets are always applied to these snapshots,
        /// not to the current values, so rounding does not accumulate across move events.
        /// </summary>
        private int _originMarkBeginValue;
        private int _originMarkEndValue;

        private Point _dragLocationMarkMouseLocaton;
        private Point _movableBarStartLocation;
        /// <summary>
        /// Handler for the drag in progress; set only on a left-button press that hits a mark or
        /// the bar, and cleared on every mouse up.
        /// </summary>
        private MouseSimpleEventHandler _mouseCurrentHandler;
        private MouseSimpleEventHandler _mouseDragLocationMarkHandler;
        private MouseSimpleEventHandler _mouseDragMovableBarHandler;

        private XCoordinateSystem _coordinate = new XCoordinateSystem(
            new Padding(COOR_MARGIN_LEFT, COOR_MARGIN_TOP, COOR_MARGIN_RIGHT, 0),
            new SimpleRoundNumberAxisCalculator()
            );

        //锁定的值范围
        private int _barLeft;
        private int _barTop;
        private int _barRight;
        private int _barBottom;
        /// <summary>
        /// The middle value is (min + max) / 2 and decides which overlapping mark is picked and
        /// which one is drawn on top.
        /// </summary>
        private int _minValue;
        private int _maxValue;
        private int _middleValue;

        private int _markBeginValue;
        private int _markEndValue;

        private LocationMark _locMarkBegin;
        private LocationMark _locMarkEnd;

        private bool _isChooseBeginMark;
        private bool _isChooseEndMark;

        /// <summary>
        /// The control disposes whatever brush this field holds when it is disposed, including one
        /// assigned through MovableBarBrush.
        /// </summary>
        private Brush _movableBarBrush = new SolidBrush(Color.FromArgb(79, 122, 176));
        /// <summary>
        /// When set, replaces the default solid fill of the bar and receives the bar's current
        /// rectangle.
        /// </summary>
        public Action<Graphics, Rectangle> PaintMovableBar;

        /// <summary>
        /// Handlers are wired before Init runs, and Init sets the default marks 0..4000 over the
        /// range 0..20000.
        /// </summary>
        public ScaleSlider()
        {
            InitializeComponent();
            InitEventHandler();
            //默认最小距离500。 
            MinMarkDiff = 500;
            MaxMarkDiff = 5000;
            Init();
        }

        #region 鼠标拖动标记
        /// <summary>
        /// Records the press point and snapshots only the mark that CheckChooseLocationMark
        /// selected just before this call.
        /// </summary>
        private void LocationMark_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _dragLocationMarkMouseLocaton = e.Location;
                if (_isChooseBeginMark)
                {
                    _originMarkBeginValue = _markBeginValue;
                    return;
                }
                if (_isChooseEndMark)
                {
                    _originMarkEndValue = _markEndValue;
                    return;
                }
            }
        }
        /// <summary>
        /// Min is applied last, so if min exceeds max the result is max.
        /// </summary>
        private void LimitValue(ref int value, int min, int max)
        {
            value = Math.Max(value, min);
            value = Math.Min(value, max);
        }
        private void LimitOffsetValue(ref int valueOffset, int min, int max, int current)
        {
            int valueMin = min - current;
            int valueMax = max - current;
            LimitValue(ref valueOffset, valueMin, valueMax);
        }
        /// <summary>
        /// Keeps the begin mark at least MinMarkDiff and at most MaxMarkDiff below the end mark,
        /// and never below _minValue. With end 4000, diffs 500/5000 and min 0, the allowed range is
        /// max(0, -1000)=0 to 3500, so a request of 3800 becomes 3500.
        /// </summary>
        private int GetAvailableBeginMarkValue(int value)
        {
            int minAvailableValue = Math.Max(_minValue, _markEndValue - MaxMarkDiff);
            int maxAvailableValue = _markEndValue - MinMarkDiff;
            int availableValue = value;
            LimitValue(ref availableValue, minAvailableValue, maxAvailableValue);
            return availableValue;
        }
        /// <summary>
        /// Mirror of the begin rule: the end stays between begin + MinMarkDiff and the smaller of
        /// _maxValue and begin + MaxMarkDiff.
        /// </summary>
        private int GetAvailableEndMarkValue(int value)
        {
            int minAvailableValue = _markBeginValue + MinMarkDiff;
            int maxAvailableValue = Math.Min(_maxValue, _markBeginValue + MaxMarkDiff);
            int availableValue = value;
            LimitValue(ref availableValue, minAvailableValue, maxAvailableValue);
            return availableValue;
        }

        private void LocationMark_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The offset is measured in values from the press point, for example a press
                // mapping to 3000 and a pointer now at 3200 gives +200, which is added to the
                // snapshot.
                int valueOffset = ( PosToValue(e.Location.X) - PosToValue(_dragLocationMarkMouseLocaton.X) );
                if (_isChooseBeginMark)
                {
                   int availableValue = GetAvailableBeginMarkValue( _originMarkBeginValue + valueOffset );
                   // Skipping unchanged values avoids a repaint and a LocationMarkChanged event on
                   // every pixel when the mark is pinned at a limit.
                   if (_markBeginValue == availableValue)
                   {
                       return;
                   }
                   _markBeginValue = availableValue;
                   OnLocationMarkChanged();
                   return;
                }
                if (_isChooseEndMark)
                {
                    int availableValue = GetAvailableEndMarkValue(_originMarkEndValue + valueOffset);
                    if (_markEndValue == availableValue)
                    {
                        return;
                    }
                    _markEndValue = availableValue;
                    OnLocationMarkChanged();
                    return;
                }
            }
        }

        private void LocationMark_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ResetChoose();
            }
        }
        #endregion

        #region 鼠标拖动滑块
        private void MovableBar_MouseDown(object sender, MouseEventArgs e)
        {
            _movableBarStartLocation = e.Location;
            _originMarkBeginValue = _markBeginValue;
            _originMarkEndValue = _markEndValue;
        }

        /// <summary>
        /// Clamps the shift so both marks stay inside [_minValue, _maxValue] while their distance
        /// is kept. With snapshots 0..4000 and max 20000, a shift of 17000 becomes 16000, giving
        /// 16000..20000.
        /// </summary>
        private int GetMovabelBarAvailableValueOffset(int valueOffset)
        {
            int minAvailableOffset = _minValue - _originMarkBeginValue;
            int maxAvailableOffset = _maxValue - _originMarkEndValue;
            int availableOffset = valueOffset;
            availableOffset = Math.Max( minAvailableOffset, availableOffset );
            availableOffset = Math.Min( maxAvailableOffset, availableOffset );
            return availableOffset;
        }
        /// <summary>
        /// Runs only while this handler is current, which requires a left-button press inside the
        /// bar; no button check is needed here.
        /// </summary>
        private void MovableBar_MouseMove(object sender, MouseEventArgs e)
        {
            int valueOffset = ( PosToValue(e.Location.X) - PosToValue(_movableBarStartLocation.X) );
            int availableValueOffset = GetMovabelBarAvailableValueOffset(valueOffset);

            int availableMarkBeginValue = _originMarkBeginValue + availableValueOffset;
            int availableMarkEndValue = _originMarkEndValue + availableValueOffset;
            if (availableMarkBeginValue != _markBeginValue || availableMarkEndValue != _markEndValue)
            {
                _markBeginValue = _originMarkBeginValue + availableValueOffset;
                _markEndValue = _originMarkEndValue + availableValueOffset;
                OnLocationMarkChanged();
            }
        }

        private void MovableBar_MouseUp(object sender, MouseEventArgs e)
        {
        }
        #endregion

        private void InitMouseEventHandler()
        {
            _mouseDragLocationMarkHandler = 
                new MouseSimpleEventHandler(LocationMark_MouseDown, LocationMark_MouseMove, LocationMark_MouseUp);
            _mouseDragMovableBarHandler = 
                new MouseSimpleEventHandler(MovableBar_MouseDown, MovableBar_MouseMove, MovableBar_MouseUp);
        }

        private void InitEventHandler()
        {
            InitMouseEventHandler();

            this.Load += new EventHandler(ScaleScrollbar_Load);
            this.SizeChanged += new EventHandler(ScaleScrollbar_SizeChanged);
            this.Paint += new PaintEventHandler(ScaleScrollbar_Paint);
            this.MouseDown += new MouseEventHandler(ScaleScrollbar_MouseDown);
            this.MouseUp += new MouseEventHandler(ScaleScrollbar_MouseUp);
            this.MouseMove += new MouseEventHandler(ScaleScrollbar_MouseMove);
        }

        /// <summary>
        /// All three mouse events forward to the handler chosen at press time, so moves without a
        /// press are ignored.
        /// </summary>
        private void ScaleScrollbar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseCurrentHandler != null)
            {
                _mouseCurrentHandler.OnMouseMove(sender, e);
            }
        }

        private void ScaleScrollbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (_mouseCurrentHandler != null)
            {
                _mouseCurrentHandler.OnMouseUp(sender, e);
            }
            _mouseCurrentHandler = null;
        }

        /// <summary>
        /// Marks are tested first, so a press on a handle that overlaps the bar drags the handle
        /// rather than the bar.
        /// </summary>
        private void ScaleScrollbar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                CheckChooseLocationMark(e.Location);
                //优先处理标记位置。
                if (_isChooseBeginMark || _isChooseEndMark)
                {
                    _mouseCurrentHandler = _mouseDragLocationMarkHandler;
                }
                else if (MovableBarArea.Contains(e.Location))
                {
                    _mouseCurrentHandler = _mouseDragMovableBarHandler;
                }
                else
                {
                    _mouseCurrentHandler = null;
                }
                if (_mouseCurrentHandler != null)
                {
                    _mouseCurrentHandler.OnMouseDown(sender, e);
                }
            }
        }

        private void ScaleScrollbar_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Order matters: the panel size must be set before the axis is recalculated, and the marks
        /// are placed from the new axis.
        /// </summary>
        private void ScaleScrollbar_SizeChanged(object sender, EventArgs e)
        {
            SetPanelSize(Size);
            UpdateAll();
            Invalidate();
        }

        private void ScaleScrollbar_Paint(object sender, PaintEventArgs e)
        {
            Draw(e.Graphics, Font);
        }

        /// <summary>
        /// Same value that LocationMarkChanged reports as its second argument.
        /// </summary>
        public int MarkLength
        {
            get
            {
                return _markEndValue - _markBeginValue;
            }
        }

        public int MinMarkDiff { get; set; }
        public int MaxMarkDiff { get; set; }

        /// <summary>
        /// Set by SetPanelSize; when false, Draw paints nothing.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Stores begin and begin + count without clamping, moving the handles, repainting or
        /// raising the event; the handles follow only after UpdateLocationMark or UpdateAll.
        /// </summary>
        public void SetLocationMark(int index, int count)
        {
            _markBeginValue = index;
            _markEndValue = index + count;
        }

        /// <summary>
        /// Both conversions round to whole values, so every mark value and drag offset is an
        /// integer.
        /// </summary>
        private int PosToValue(int pos)
        {
            return (int)Math.Round(_coordinate.PosToValue(pos));
        }

        private int ValueToPos(int value)
        {
            return (int)Math.Round(_coordinate.ValueToPos(value));
        }

        private void Init()
        {
            _markBeginValue = 0;
            _markEndValue = 4000;

            _locMarkBegin = new LocationMark();
            _locMarkEnd = new LocationMark();
            _isChooseBeginMark = false;
            _isChooseEndMark = false;
            SetValueRange(0, 20000);
        }

        /// <summary>
        /// A reversed range is ignored and leaves the previous range in place; equal bounds are
        /// accepted. For 0..20000 the middle is 10000.
        /// </summary>
        public void SetValueRange(int min, int max)
        {
            if (min > max)
            {
                return;
            }
            _minValue = min;
            _maxValue = max;
            _middleValue = (min + max) / 2;
            _coordinate.SetAxisRange(min, max);
        }

        /// <summary>
        /// Widths of 60 pixels or less hide the control. For the designer size 399x60, the track
        /// runs from x 20 to 369 and from y 12 to 22.
        /// </summary>
        public void SetPanelSize(Size size)
        {
            IsVisible = size.Width > 60;

            _barLeft = BAR_MARGIN_LEFT;
            _barTop = BAR_TOP;
            _barRight = size.Width - BAR_MARGIN_RIGHT;
            _barBottom = _barTop + BAR_HEIGHT;

            _coordinate.SetPanelSize(size);
        }

        public void UpdateAll()
        {
            _coordinate.CalculateAxis();
            UpdateLocationMark();
        }

        /// <summary>
        /// Handles are placed at the unrounded pixel of each value, on the axis top line.
        /// </summary>
        public void UpdateLocationMark()
        {
            _locMarkBegin.MoveTo(_coordinate.ValueToPos(_markBeginValue), _coordinate.Top);
            _locMarkEnd.MoveTo(_coordinate.ValueToPos(_markEndValue), _coordinate.Top);
        }

        private void ResetChoose()
        {
            _isChooseBeginMark = false;
            _isChooseEndMark = false;
        }

        /// <summary>
        /// The flags are only ever set here; they are cleared by ResetChoose when the left button
        /// is released after a mark drag.
        /// </summary>
        private void CheckChooseLocationMark(Point point)
        {
            bool chooseBeginMark = _locMarkBegin.Intersect(point);
            bool chooseEndMark = _locMarkEnd.Intersect(point);

            // When both handles are hit, a press whose value lies above the middle picks the begin
            // mark, otherwise the end mark. With range 0..20000 and both marks near 19800, a press
            // mapping to 19850 selects the begin mark, which DrawLocationMark also paints on top
            // in that half.
            if (chooseBeginMark && chooseEndMark)
            {   //距离最近处标记获得移动权限
                if (_coordinate.PosToValue(point.X) > _middleValue)
                {
                    _isChooseBeginMark = true;
                    return;
                }
                else
                {
                    _isChooseEndMark = true;
                    return;
                }
            }
            else if (chooseBeginMark)
            {
                _isChooseBeginMark = true;
                return;
            }
            else if (chooseEndMark)
            {
                _isChooseEndMark = true;
                return;
            }
        }

        /// <summary>
        /// Spans the pixels of the begin and end values at track height; it serves both for hit
        /// testing and for painting, so both always agree.
        /// </summary>
        private Rectangle MovableBarArea
        {
            get
            {
                int left = (int)Math.Round(_coordinate.ValueToPos(_markBeginValue));
                int right = (int)Math.Round(_coordinate.ValueToPos(_markEndValue));
                return new Rectangle(left, _barTop, right - left, BAR_HEIGHT); 
            }
        }

        /// <summary>
        /// Paint order puts the axis labels over the track, then the bar, then the handles on top.
        /// </summary>
        private void Draw(Graphics g, Font font)
        {
            if (IsVisible)
            {
                DrawBar(g);
                _coordinate.DrawCoordinateIntegerAxisValue(g, font);
                DrawMovableBar(g);
                DrawLocationMark(g);
            }
        }

        /// <summary>
        /// Outlines the top and the two sides, then fills the track area.
        /// </summary>
        private void DrawBar(Graphics g)
        {
            int left = _barLeft;
            int top = _barTop;
            int right = _barRight;
            int bottom = _barBottom;

            using (Pen pen = new Pen(Color.FromArgb(180, 192, 203)))
            {
                g.DrawLine(pen, new Point(left, top), new Point(right, top));
                g.DrawLine(pen, new Point(left, top), new Point(left, bottom));
                g.DrawLine(pen, new Point(right, top), new Point(right, bottom));
            }

            using (Brush brush = new SolidBrush(Color.FromArgb(220, 226, 231)))
            {
                g.FillRectangle(brush, _barLeft, _barTop, _barRight - _barLeft, _barBottom - _barTop);
            }
        }

        private void DrawLocationMark(Graphics g)
        {
            // The mark drawn second ends up on top: the begin mark when it lies above the middle,
            // the end mark otherwise.
            if (_markBeginValue > _middleValue)
            {
                _locMarkEnd.Draw(g);
                _locMarkBegin.Draw(g);
            }
            else
            {
                _locMarkBegin.Draw(g);
                _locMarkEnd.Draw(g);
            }
        }

        /// <summary>
        /// Replacing the brush does not dispose the previous one; only the brush held at disposal
        /// time is released by the control.
        /// </summary>
        public Brush MovableBarBrush 
        {
            get { return _movableBarBrush; }
            set { _movableBarBrush = value; }
        }

        private void DrawMovableBar(Graphics g)
        {
            if (PaintMovableBar != null)
            {
                PaintMovableBar(g, MovableBarArea);
            }
            else
            {
                g.FillRectangle(MovableBarBrush, MovableBarArea);
            }
        }

        public event Action<int, int> LocationMarkChanged;
        /// <summary>
        /// Refresh repaints synchronously before subscribers run. Subscribers get (begin, length),
        /// for example marks 1000..5000 report (1000, 4000), the same form SetLocationMark accepts.
        /// </summary>
        private void OnLocationMarkChanged()
        {
            UpdateLocationMark();
            Refresh();
            if (LocationMarkChanged != null)
            {
                LocationMarkChanged(_markBeginValue, _markEndValue - _markBeginValue);
            }
        }
    }
}
