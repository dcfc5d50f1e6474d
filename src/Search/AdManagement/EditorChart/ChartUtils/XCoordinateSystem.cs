/*
 * Converts the calculator's pixel offsets into panel coordinates. It keeps the axis inside the
 * padding, passes the axis length to the calculator on every SetPanelSize, and adds or subtracts
 * Left when mapping between values and positions. Range setting and tick calculation are passed
 * straight to the calculator, and drawing places its tick offsets along the line at Top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// A single horizontal axis drawn in a panel: the axis line runs at Top from Left to Right
    /// (the panel less the padding), the calculator maps values onto it and gives the ticks.
    /// </summary>
    public class XCoordinateSystem
    {
        private const int TickLength = 4;

        private readonly Padding _padding;
        private readonly BaseAxisCalculator _calculator;

        public XCoordinateSystem(Padding padding, BaseAxisCalculator calculator)
        {
            _padding = padding;
            _calculator = calculator;
            // Starts with a 100-by-100 plotting area, so the bounds and the calculator's length
            // are set before the real panel size is known.
            SetPanelSize(new Size(padding.Horizontal + 100, padding.Vertical + 100));
        }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width
        {
            get { return Right - Left; }
        }

        public Color ColorCoordinate { get; set; } = Color.FromArgb(145, 145, 145);

        public BaseAxisCalculator Calculator
        {
            get { return _calculator; }
        }

        public void SetAxisRange(double min, double max)
        {
            _calculator.SetAxisRange(min, max);
        }

        public void SetPanelSize(Size size)
        {
            Left = _padding.Left;
            Top = _padding.Top;
            // Right and Bottom never fall below Left and Top, so a panel smaller than its padding
            // gives a length of zero instead of a negative one.
            Right = Math.Max(Left, size.Width - _padding.Right);
            Bottom = Math.Max(Top, size.Height - _padding.Bottom);
            _calculator.SetPixelLength(Right - Left);
        }

        public void CalculateAxis()
        {
            _calculator.CalculateAxis();
        }

        /// <summary>
        /// The calculator works in offsets from the start of the axis; with Left 40, an offset of
        /// 100 is drawn at 140, and PosToValue(140) passes 100 back to the calculator.
        /// </summary>
        public double ValueToPos(double value)
        {
            return Left + _calculator.ValueToPos(value);
        }

        public double PosToValue(double pos)
        {
            return _calculator.PosToValue(pos - Left);
        }

        /// <summary>
        /// Draws the axis line with its ticks and whole-number labels under them.
        /// </summary>
        public void DrawCoordinateIntegerAxisValue(Graphics g, Font font)
        {
            using (Pen pen = new Pen(ColorCoordinate))
            using (Brush brush = new SolidBrush(Color.FromArgb(102, 102, 102)))
            using (StringFormat fmt = new StringFormat())
            {
                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Near;
                g.DrawLine(pen, Left, Top, Right, Top);
                // Each item pairs a tick's pixel offset with a whole-number value, so Left is
                // added, and the label is centred under the tick, starting where the tick ends.
                foreach (var item in AxisUtils.AdjustAxisValueToInteger(_calculator.AxisPosValueList, _calculator.ValueToPos))
                {
                    int x = Left + item.Key;
                    g.DrawLine(pen, x, Top, x, Top + TickLength);
                    g.DrawString(item.Value.ToString(), font, brush, x, Top + TickLength, fmt);
                }
            }
        }
    }
}
