using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// A two-axis plot in a panel: the plot is the panel less the padding (Left..Right,
    /// Top..Bottom); the horizontal calculator maps values from Left rightwards, the vertical one
    /// from Bottom upwards. Both axes zoom and pan together.
    /// </summary>
    public class XYCoordinateSystem
    {
        private readonly Padding _padding;
        private readonly BaseZoomAxisCalculator _hor;
        private readonly BaseZoomAxisCalculator _ver;

        public XYCoordinateSystem(Padding padding, BaseZoomAxisCalculator horCalculator, BaseZoomAxisCalculator verCalculator)
        {
            _padding = padding;
            _hor = horCalculator;
            _ver = verCalculator;
            SetPanelSize(new Size(padding.Horizontal + 100, padding.Vertical + 100));
        }

        public Color ColorCoordinate { get; set; } = Color.Gray;

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width
        {
            get { return Right - Left; }
        }

        public int Height
        {
            get { return Bottom - Top; }
        }

        public Rectangle Bound
        {
            get { return new Rectangle(Left, Top, Width, Height); }
        }

        public void SetPanelSize(Size size)
        {
            Left = _padding.Left;
            Top = _padding.Top;
            Right = Math.Max(Left, size.Width - _padding.Right);
            Bottom = Math.Max(Top, size.Height - _padding.Bottom);
            _hor.SetPixelLength(Width);
            _ver.SetPixelLength(Height);
        }

        public void SetHorValueRange(double min, double max)
        {
            _hor.SetAxisRange(min, max);
        }

        public void SetVerValueRange(double min, double max)
        {
            _ver.SetAxisRange(min, max);
        }

        public void SetAvgValue(double horAvg, double verAvg)
        {
            _hor.SetAvgValue(horAvg);
            _ver.SetAvgValue(verAvg);
        }

        /// <summary>
        /// The value range now visible on the horizontal axis.
        /// </summary>
        public void GetHorValueRange(out double min, out double max)
        {
            min = _hor.ScaleAxisRange.Min;
            max = _hor.ScaleAxisRange.Max;
        }

        /// <summary>
        /// The value range now visible on the vertical axis.
        /// </summary>
        public void GetVerValueRange(out double min, out double max)
        {
            min = _ver.ScaleAxisRange.Min;
            max = _ver.ScaleAxisRange.Max;
        }

        public void CalculateAxis()
        {
            _hor.CalculateAxis();
            _ver.CalculateAxis();
        }

        public double HorValueToPos(double value)
        {
            return Left + _hor.ValueToPos(value);
        }

        public double VerValueToPos(double value)
        {
            return Bottom - _ver.ValueToPos(value);
        }

        public double HorPosToValue(double pos)
        {
            return _hor.PosToValue(pos - Left);
        }

        public double VerPosToValue(double pos)
        {
            return _ver.PosToValue(Bottom - pos);
        }

        /// <summary>
        /// The horizontal offset from Left of a value, as the axis lists give their positions.
        /// </summary>
        public double RawHorValueToPos(double value)
        {
            return _hor.ValueToPos(value);
        }

        /// <summary>
        /// The vertical offset from Bottom of a value, as the axis lists give their positions.
        /// </summary>
        public double RawVerValueToPos(double value)
        {
            return _ver.ValueToPos(value);
        }

        /// <summary>
        /// Ticks of the horizontal axis: offset from Left, value.
        /// </summary>
        public List<KeyValuePair<int, double>> HorAxisPosValueList
        {
            get { return _hor.AxisPosValueList; }
        }

        /// <summary>
        /// Ticks of the vertical axis: offset from Bottom, value.
        /// </summary>
        public List<KeyValuePair<int, double>> VerAxisPosValueList
        {
            get { return _ver.AxisPosValueList; }
        }

        public double GetPanelHorMinPos()
        {
            return HorValueToPos(_hor.AxisRange.Min);
        }

        public double GetPanelHorMaxPos()
        {
            return HorValueToPos(_hor.AxisRange.Max);
        }

        public double GetPanelVerMinPos()
        {
            return VerValueToPos(_ver.AxisRange.Min);
        }

        public double GetPanelVerMaxPos()
        {
            return VerValueToPos(_ver.AxisRange.Max);
        }

        public void ZoomIn()
        {
            _hor.ZoomIn();
            _ver.ZoomIn();
        }

        public void ZoomOut()
        {
            _hor.ZoomOut();
            _ver.ZoomOut();
        }

        public void ZoomIn(double horValue, double verValue)
        {
            _hor.ZoomIn(horValue);
            _ver.ZoomIn(verValue);
        }

        public void ZoomOut(double horValue, double verValue)
        {
            _hor.ZoomOut(horValue);
            _ver.ZoomOut(verValue);
        }

        public void StoreAxisCalculatorArgs()
        {
            _hor.StoreCalcArgs();
            _ver.StoreCalcArgs();
        }

        public void RestoreAxisCalculatorArgs()
        {
            _hor.RestoreCalcArgs();
            _ver.RestoreCalcArgs();
        }

        /// <summary>
        /// Readies a drag: the visible ranges are brought up to date before offsets are applied.
        /// </summary>
        public void PrepareOffset()
        {
            _hor.SetOffsetPos(0);
            _ver.SetOffsetPos(0);
        }

        public void OffsetHorPos(double offset)
        {
            _hor.SetOffsetPos(offset);
        }

        public void OffsetVerPos(double offset)
        {
            _ver.SetOffsetPos(offset);
        }

        /// <summary>
        /// A screen rectangle as a value area (Top is the larger vertical value).
        /// </summary>
        public CoordinateArea RectToArea(Rectangle rect)
        {
            return CoordinateArea.FromLTRB(HorPosToValue(rect.Left), VerPosToValue(rect.Top),
                HorPosToValue(rect.Right), VerPosToValue(rect.Bottom));
        }

        public Rectangle AreaToRect(CoordinateArea area)
        {
            return Rectangle.FromLTRB((int)Math.Round(HorValueToPos(area.Left)), (int)Math.Round(VerValueToPos(area.Top)),
                (int)Math.Round(HorValueToPos(area.Right)), (int)Math.Round(VerValueToPos(area.Bottom)));
        }

        /// <summary>
        /// Draws the plot's frame: the two axes in ColorCoordinate, the other sides lighter.
        /// </summary>
        public void DrawArea(Graphics g)
        {
            using (Pen light = new Pen(Color.FromArgb(60, ColorCoordinate)))
            {
                g.DrawLine(light, Left, Top, Right, Top);
                g.DrawLine(light, Right, Top, Right, Bottom);
            }
            using (Pen pen = new Pen(ColorCoordinate))
            {
                g.DrawLine(pen, Left, Top, Left, Bottom);
                g.DrawLine(pen, Left, Bottom, Right, Bottom);
            }
        }
    }
}
