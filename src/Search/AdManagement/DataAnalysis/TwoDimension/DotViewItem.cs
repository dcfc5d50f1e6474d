/*
 * Screen-side wrapper around one DotDataItem that holds the dot's pixel position and fill color
 * and tests mouse hits and box selection. It keeps hover state itself, while selection lives on
 * the data item. SetHoving and SetSelected return true only on a real change and recompute Color,
 * so callers can skip redraws when nothing changed.
 */
using System.Drawing;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    internal class DotViewItem
    {
        public static readonly Color COLOR_DOT_NORMAL = Color.FromArgb(0, 119, 204);
        public static readonly Color COLOR_DOT_HOVING = Color.Black;
        public static readonly Color COLOR_DOT_SELECTED = Color.FromArgb(237, 65, 12);
        public static readonly Color COLOR_DOT_SELECTED_HOVING = Color.Black;

        public const float DOT_RADIUS = 3f;

        private DotDataItem _dataItem;
        private bool _isHoving;

        public DotViewItem(DotDataItem dataItem)
        {
            _dataItem = dataItem;

            HorPos = 0;
            VerPos = 0;
            ChangeColor();
        }

        public DotDataItem DataItem { get { return _dataItem; } }

        public double HorPos { get; set; }

        public double VerPos { get; set; }


        public double HorValue { get { return _dataItem.HorValue; } }

        public double VerValue { get { return _dataItem.VerValue; } }

        public Color Color { get; set; }

        public void ChangeColor()
        {
            // Hover takes priority over selection; both hover colors are black, so a hovered dot
            // looks the same whether selected or not.
            Color = _isHoving ? (IsSelected ? COLOR_DOT_SELECTED_HOVING : COLOR_DOT_HOVING) : (IsSelected ? COLOR_DOT_SELECTED : COLOR_DOT_NORMAL);
        }

        public void Draw(Graphics g)
        {
            // Fills a 6 by 6 circle centered on HorPos, VerPos, matching DOT_RADIUS.
            using (SolidBrush brush = new SolidBrush(Color))
                g.FillEllipse(brush, new RectangleF((float)(HorPos) - 3, (float)(VerPos) - 3, 6, 6));
        }
        public bool IntersectPoint(Point loc)
        {
            // A hit needs the squared distance to be strictly below the squared radius. With the
            // dot at (10,10), a click at (12,11) gives 4 + 1 = 5 < 9 and hits, while a click
            // exactly 3 px away misses.
            double offsetX = HorPos - loc.X;
            double offsetY = VerPos - loc.Y;
            if (offsetX > DOT_RADIUS || offsetY > DOT_RADIUS)
                return false;

            if (offsetX * offsetX + offsetY * offsetY < DOT_RADIUS * DOT_RADIUS)
                return true;

            return false;
        }
        /// <summary>
        /// 判断当前界面点是否与所给区域相交
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public bool IntersectRectangle(Rectangle rect)
        {
            // Edges count as inside, so a dot lying on the rectangle border is included.
            return HorPos >= rect.Left && HorPos <= rect.Right && VerPos >= rect.Top && VerPos <= rect.Bottom;
        }

        /// <summary>
        /// 设置当前鼠标是否正处于此点上，---用于高亮显示
        /// </summary>
        /// <param name="hoving"></param>
        /// <returns>正在发生状态变化返回true</returns>
        public bool SetHoving(bool hoving)
        {
            /*无论当前是否正处于被选择状态，被Hove后依然会高亮*/
            if (_isHoving != hoving)
            {
                _isHoving = hoving;
                ChangeColor();
                return true;
            }
            return false;
        }

        public bool IsSelected
        {
            // Selection is read from and written to the shared data item; assigning IsSelected
            // directly does not recompute Color, unlike SetSelected.
            get { return _dataItem.IsSelected; }
            set { _dataItem.IsSelected = value; }
        }

        /// <summary>
        /// 设置当前界面绘制点是否为被选择状态
        /// </summary>
        /// <param name="selected"></param>
        /// <returns>正在发生状态变化返回true</returns>
        public bool SetSelected(bool selected)
        {
            /*无论当前是否正处于徘徊状态，被选中后都应该是被选择状态*/
            if (IsSelected != selected)
            {
                IsSelected = selected;
                ChangeColor();
                return true;
            }
            return false;
        }
    }
}
