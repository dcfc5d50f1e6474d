using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A split container whose left panel can be folded away by a small toggle button drawn on the
    /// splitter. Hidden, the divider sits at 0 and is locked; shown again, it returns to the
    /// favourite distance (the last width the user chose).
    /// </summary>
    public class EditorSplitContainer : SplitContainer
    {
        protected int HIDE_LEFT_PANEL_SPLITTER_WITH = 11;

        protected int SHOW_LEFT_PANEL_SPLITTER_WITH = 8;

        protected bool isHideLeftPanel;

        /// <summary>
        /// The divider position saved when the left panel was hidden.
        /// </summary>
        protected int lastDistance;

        /// <summary>
        /// Where the toggle button was last drawn; a mouse press inside it folds or unfolds the
        /// left panel.
        /// </summary>
        protected Rectangle arrowButtonRect;

        private int favoriteDistance;

        public EditorSplitContainer()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The left panel width restored when the panel is shown again.
        /// </summary>
        public int FavoriteDistance
        {
            get
            {
                return this.favoriteDistance;
            }
            set
            {
                this.favoriteDistance = value;
                if (!this.isHideLeftPanel && value > 0)
                {
                    this.SplitterDistance = value;
                }
            }
        }

        public virtual bool IsHideLeftPanel
        {
            get
            {
                return this.isHideLeftPanel;
            }
            set
            {
                this.isHideLeftPanel = value;
                if (value)
                {
                    this.lastDistance = this.SplitterDistance;
                    this.SplitterDistance = 0;
                    this.SplitterWidth = this.HIDE_LEFT_PANEL_SPLITTER_WITH;
                    this.IsSplitterFixed = true;
                }
                else
                {
                    this.IsSplitterFixed = false;
                    this.SplitterWidth = this.SHOW_LEFT_PANEL_SPLITTER_WITH;
                    int distance = this.favoriteDistance > 0 ? this.favoriteDistance : this.lastDistance;
                    if (distance > 0)
                    {
                        this.SplitterDistance = distance;
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// The toggle is handled before the base raises MouseDown, so MouseDown handlers read the
        /// state after the click.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.arrowButtonRect.Contains(e.Location))
            {
                this.IsHideLeftPanel = !this.IsHideLeftPanel;
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.PaintToggleButton(e);
        }

        /// <summary>
        /// Draws the toggle button, 10 by 40 pixels centred on the splitter: an arrow pointing
        /// right when the left panel is hidden and left when it is shown.
        /// </summary>
        protected virtual void PaintToggleButton(PaintEventArgs e)
        {
            Rectangle splitter = this.SplitterRectangle;
            this.arrowButtonRect = new Rectangle(splitter.X + (splitter.Width - 10) / 2, splitter.Y + (splitter.Height - 40) / 2, 10, 40);
            GraphicsUtils.FillBackground(e.Graphics, splitter, SystemColors.Control);
            int midY = this.arrowButtonRect.Y + this.arrowButtonRect.Height / 2;
            int left = this.arrowButtonRect.X + 2;
            int right = this.arrowButtonRect.Right - 2;
            Point[] arrow = this.isHideLeftPanel
                ? new[] { new Point(left, midY - 4), new Point(right, midY), new Point(left, midY + 4) }
                : new[] { new Point(right, midY - 4), new Point(left, midY), new Point(right, midY + 4) };
            e.Graphics.FillPolygon(SystemBrushes.ControlDark, arrow);
        }
    }
}
