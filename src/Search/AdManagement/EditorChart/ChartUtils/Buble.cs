/*
 * Builds and positions a rounded speech-bubble outline whose tail tip sits at X, Y. The outline is
 * always built with the body above and to the left of the tip, then mirrored across one or both
 * axes for the other three placements and moved to X, Y. DetermineLocation picks the placement
 * from the room left inside an area, and GetInnerAreaLoc gives the matching top-left corner for
 * the content. Width and Height add the edge margins to the inner size, and Height also includes
 * the tail.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// 气泡
    /// </summary>
    public class Buble
    {
        /* 气泡绘制示例
         *            W
         *  A---------------------B
         *  |                     |
         *  |                     |
         * H|                     |
         *  |                     |
         *  D                     C
         *  |_____                |
         *        \               |
         *         \              |
         *          \            |
         *           F----E------G
         *               I
         *  
         * 其中F点为原始点X,Y
         */
        private GraphicsPath CreateTopLeftPath()
        {
            // Coordinates are relative to the tail tip at the origin, with the body at negative x
            // and y. The straight edge at x = 0 runs up from the tip, and the tail is the wedge
            // between x = -TailWidth and 0 below the body's bottom edge at y = -TailHeight.
            GraphicsPath path = new GraphicsPath();
            float radius = this.Radius;
            float diameter = this.Radius * 2;
            path.AddLine(0, 0, 0, -this.Height + radius);//左直线
            path.AddArc(-diameter, -this.Height, diameter, diameter, 0, -90);//左上角
            path.AddLine(-radius, -this.Height, -this.Width + radius, -this.Height);//上直线
            path.AddArc(-this.Width, -this.Height, diameter, diameter, 270, -90);//右上角
            path.AddLine(-this.Width, -this.Height + radius, -this.Width, -this.TailHeight - radius);//右直线
            path.AddArc(-this.Width, -this.TailHeight - diameter, diameter, diameter, 180, -90);//右下角
            path.AddLine(-this.Width + radius, -this.TailHeight, -this.TailWidth, -this.TailHeight);//下直线
            path.AddLine(-this.TailWidth, -this.TailHeight, 0, 0);//尾部斜线
            return path;
        }
        protected GraphicsPath CreatePath()
        {
            GraphicsPath path = this.CreateTopLeftPath();

            Matrix matrix = new Matrix();
            // Scaling by -1 mirrors across an axis: BottomLeft flips vertically, TopRight
            // horizontally and BottomRight both; TopLeft needs no transform.
            switch (Location)
            {
                case BubleLocation.BottomLeft:
                    matrix.Scale(1, -1);
                    break;
                case BubleLocation.BottomRight:
                    matrix.Scale(-1, -1);
                    break;
                case BubleLocation.TopRight:
                    matrix.Scale(-1, 1);
                    break;
            }
            if (Location != BubleLocation.TopLeft)
                path.Transform(matrix);

            //最终绘制路径进行坐标偏移
            Matrix offset = new Matrix();
            // Translation comes after mirroring so the flip happens around the tip, not around the
            // drawing origin.
            offset.Translate(this.X, this.Y);
            path.Transform(offset);
            return path;
        }
        public BubleLocation Location;
        /// <summary>
        /// 根据X、Y坐标与区域边界重新计算Location
        /// </summary>
        /// <param name="area"></param>
        protected void DetermineLocation(Rectangle area)
        {
            // Left and above are chosen whenever the full Width and Height fit between the tip and
            // the area's left and top edges; e.g. with the area's left at 0, X = 30 and Width 45,
            // the bubble goes right.
            if (this.X - area.Left >= this.Width)
            {
                if (this.Y - area.Top >= this.Height)
                    this.Location = BubleLocation.TopLeft;
                else
                    this.Location = BubleLocation.BottomLeft;
            }
            else
            {
                if (this.Y - area.Top >= this.Height)
                    this.Location = BubleLocation.TopRight;
                else
                    this.Location = BubleLocation.BottomRight;
            }
        }
        public float InnerWidth = 40;
        public float InnerHeight = 25;
        public float LeftEdgeDistance = 4;//左边缘距离
        public float RightEdgeDistance = 1;//右边缘距离
        public float TopEdgeDistance = 6;//上边缘距离
        public float BottomEdgeDistance = 3;//下边缘距离
        public float TailWidth = 20;//尾巴宽度
        public float TailHeight = 30;//尾巴高度
        public float Radius = 4;//圆角半径

        /// <summary>
        /// With the defaults, Width is 40 + 4 + 1 = 45 and Height is 25 + 6 + 3 + 30 = 64.
        /// </summary>
        public float Width
        {
            get { return InnerWidth + LeftEdgeDistance + RightEdgeDistance; }
        }
        public float Height
        {
            get { return InnerHeight + TopEdgeDistance + BottomEdgeDistance + TailHeight; }
        }

        public float X;
        public float Y;

        protected PointF GetInnerAreaLoc()
        {
            PointF result = new PointF();
            float left = this.X - this.Width + LeftEdgeDistance;
            float right = this.X + LeftEdgeDistance;
            float top = this.Y - this.Height + TopEdgeDistance;
            // For placements below the tip, the body starts TailHeight below Y and the content
            // starts TopEdgeDistance under that edge; to the right, the content starts
            // LeftEdgeDistance right of X.
            float bottom = this.Y + TailHeight + TopEdgeDistance;
            switch (Location)
            {
                case BubleLocation.TopLeft:
                    result = new PointF(left, top);
                    break;
                case BubleLocation.BottomLeft:
                    result = new PointF(left, bottom);
                    break;
                case BubleLocation.BottomRight:
                    result = new PointF(right, bottom);
                    break;
                case BubleLocation.TopRight:
                    result = new PointF(right, top);
                    break;
            }
            return result;
        }
        protected RectangleF GetInnterAreaBound()
        {
            return new RectangleF(GetInnerAreaLoc(), new SizeF(InnerWidth, InnerHeight));
        }
    }
}
