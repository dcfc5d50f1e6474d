/*
 * A TabControl that paints itself. OnPaint draws the background, tab headers and page frame into
 * an off-screen bitmap held in _bmpBuffer, then copies it to the screen in one step. Mouse
 * movement tracks which header is under the pointer in _iTabIndexMouseHover, with -1 for none. The
 * control repaints only when that index changes, so PaintTab receives the current selected and
 * hover flags. GetBufferGraphics must run before DrawBufferGraphics, because the second reads the
 * bitmap the first ensures exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    public partial class RibbonTab : TabControl
    {
        /// <summary>
        /// Header height in pixels, applied through ItemSize in the constructor.
        /// </summary>
        private const int TAB_HEIGHT = 25;

        #region 成员变量

        /// <summary>
        /// Index of the header under the mouse, or -1 when the pointer is over no header or has
        /// left the control.
        /// </summary>
        private int _iTabIndexMouseHover = -1;

        #endregion 成员变量

        #region 构造函数

        public RibbonTab()
        {
            InitializeComponent();
            // UserPaint hands all header and frame drawing to OnPaint instead of the system tab
            // renderer.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            ItemSize = new Size(0, TAB_HEIGHT);
        }

        #endregion 构造函数

        #region Private Method

        protected Graphics GetBufferGraphics(Graphics g)
        {
            // The bitmap is reused while it is at least as large as the client area in both
            // dimensions. A buffer of 200×30 is kept when the control shrinks to 180×30 but
            // replaced when it grows to 220×30.
            if (_bmpBuffer != null)
            {
                if (_bmpBuffer.Width >= this.ClientRectangle.Width)
                {
                    if (_bmpBuffer.Height >= this.ClientRectangle.Height)
                    {
                        return Graphics.FromImage(this._bmpBuffer);
                    }
                }
            }
            if (_bmpBuffer != null)
            {
                _bmpBuffer.Dispose();
                _bmpBuffer = null;
            }
            // The new bitmap matches the current client size and takes its resolution from the
            // screen Graphics.
            _bmpBuffer = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, g);
            return Graphics.FromImage(this._bmpBuffer);
        }

        protected void DrawBufferGraphics(Graphics g)
        {
            // The source and destination rectangles are the same, so the client area is copied
            // pixel for pixel.
            g.DrawImage(_bmpBuffer, this.ClientRectangle, this.ClientRectangle, GraphicsUnit.Pixel);
        }

        #endregion Private Method

        #region 系统函数重写

        protected override void OnPaint(PaintEventArgs pe)
        {
            // All drawing below targets the bitmap; the screen Graphics is touched only by the
            // final copy.
            Graphics g = GetBufferGraphics(pe.Graphics);

            using (Brush brush = new SolidBrush(RibbonConfigUtils.TabControlBackColor))
            {
                g.FillRectangle(brush, this.ClientRectangle);
            }

            for (int iIndex = 0; iIndex < this.TabCount; iIndex++)
            {
                Rectangle rect = this.GetTabRect(iIndex);

                string strText = ((TabPage)this.GetControl(iIndex)).Text;

                // Each header rectangle is trimmed by one pixel at the bottom before PaintTab
                // draws it.
                rect = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height - 1);

                RibbonPaintUtils.PaintTab(g,
                    rect,
                    strText,
                    this.SelectedIndex == iIndex,
                    this._iTabIndexMouseHover == iIndex);

            }

            {
                // The page frame starts three pixels above the display area and runs five pixels
                // taller. It is filled white before its outline is drawn.
                Rectangle rect = new Rectangle(1, this.DisplayRectangle.Top - 3, this.Width - 3, this.DisplayRectangle.Height + 5);
                g.FillRectangle(Brushes.White, rect);
                using (Pen pen = new Pen(RibbonConfigUtils.TabContorlBorderColor))
                {
                    if (this.SelectedIndex == -1)
                    {
                        g.DrawRectangle(pen, rect);
                    }
                    else
                    {

                        // The outline runs round the frame but leaves a gap along the top edge
                        // between the selected tab's left and right edges. For a tab spanning x
                        // 40..100, the top line stops at 40 and restarts at 100, so the tab
                        // appears joined to the page.
                        Rectangle rectSelectTab = this.GetTabRect(this.SelectedIndex);
                        g.DrawLines(pen,
                            new Point[]{
                                new Point(rectSelectTab.Left, rect.Top) ,
                                new Point(rect.Left, rect.Top),
                                new Point(rect.Left, rect.Bottom), 
                                new Point(rect.Right, rect.Bottom), 
                                new Point(rect.Right, rect.Top), 
                                new Point(rectSelectTab.Right , rect.Top) ,
                            });
                    }
                }
            }

            // Only the bitmap's Graphics is disposed; the bitmap itself is kept for the next
            // paint.
            g.Dispose();
            DrawBufferGraphics(pe.Graphics);
        }

        #endregion 系统函数重写

        #region 系统事件

        /// <summary>
        /// Returns the first header whose rectangle contains the point, or -1 if none does.
        /// </summary>
        protected int CalcTabIndexMoouseHover(Point ptMouse)
        {
            for (int iIndex = 0; iIndex < this.TabCount; iIndex++)
            {
                if (GetTabRect(iIndex).Contains(ptMouse))
                {
                    return iIndex;
                }
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int iTabIndex = CalcTabIndexMoouseHover(new Point(e.X, e.Y));
            // Invalidating only on a change avoids a repaint on every mouse move within the same
            // header.
            if (this._iTabIndexMouseHover != iTabIndex)
            {
                this._iTabIndexMouseHover = iTabIndex;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control clears any hover highlight, with one repaint if a header was
            // lit.
            if (this._iTabIndexMouseHover != -1)
            {
                this._iTabIndexMouseHover = -1;
                this.Invalidate();
            }
        }

        #endregion 系统事件
    }
}
