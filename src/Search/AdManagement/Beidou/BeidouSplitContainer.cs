/*
 * Draws a collapse/expand button on the splitter of a split container and collapses the left panel
 * on request. Paint centres a 10×40 button on the splitter and picks a theme image from the hover
 * flag and the collapsed state. Mouse moves and leaves update the hover flag and repaint only when
 * it changes. Setting IsHideLeftPanel to true saves the divider position and locks it at 0;
 * setting it to false goes to the base.
 */
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Beidou
{
    /// <summary>
    /// 北斗主界面的SplitContainer，支持收缩和展开
    /// </summary>
    public class BeidouSplitContainer : EditorSplitContainer
    {
        public BeidouSplitContainer()
        {
            // Both widths are 11, so the splitter keeps the same width whether the left panel is
            // shown or hidden.
            HIDE_LEFT_PANEL_SPLITTER_WITH = 11;

            SHOW_LEFT_PANEL_SPLITTER_WITH = 11;

            this.isHideLeftPanel = false;

            if (this.isHideLeftPanel)
                this.SplitterWidth = this.HIDE_LEFT_PANEL_SPLITTER_WITH;
            else
                this.SplitterWidth = this.SHOW_LEFT_PANEL_SPLITTER_WITH;
        }

        #region 绘制splitter上的小按钮
        bool isMouseHover; //鼠标是否经过按钮
        protected override void PaintToggleButton(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics graphics = e.Graphics;
            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            int buttonX = this.SplitterRectangle.X + 1;
            // Centres the 40-pixel button vertically; for a splitter 500 high at Y 0 the button
            // top is (500-40)/2 = 230.
            int buttonY = this.SplitterRectangle.Y + (this.SplitterRectangle.Height - 40) / 2;
            arrowButtonRect = new System.Drawing.Rectangle(buttonX, buttonY, 10, 40);

            string imageName;
            if (isMouseHover)
                imageName = this.isHideLeftPanel ? "beidouRightHover.png" : "beidouLeftHover.png";
            else
                imageName = this.isHideLeftPanel ? "beidouRightNormal.png" : "beidouLeftNormal.png";

            // The background is filled before the image, so the old arrow is cleared; if no image
            // is found, only the background shows.
            GraphicsUtils.FillBackground(graphics, this.SplitterRectangle, System.Drawing.ColorTranslator.FromHtml("#F3F6F8"));

            System.Drawing.Image image;
            // A missing theme, image table or image skips drawing rather than throwing.
            if (theme != null && theme.NonstandardImages != null
                && theme.NonstandardImages.TryGetValue(imageName, out image) && image != null)
            {
                graphics.DrawImage(image, arrowButtonRect);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Repaints after the base has handled the click, so the arrow image matches the new
            // state.
            this.Invalidate();
        }


        protected override void OnMouseHover(System.EventArgs e)
        {
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (isMouseHover)
            {
                isMouseHover = false;
                this.Invalidate();
            }
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Uses the same centring formula as PaintToggleButton; the two must change together.
            // Bounds are exclusive, so edge pixels don't count as hover.
            int buttonTop = this.SplitterRectangle.Y + (this.SplitterRectangle.Height - 40) / 2;
            bool hover = e.X > this.SplitterRectangle.X
                && e.X < this.SplitterRectangle.X + 10
                && e.Y > buttonTop
                && e.Y < buttonTop + 40;
            // Repaints only when the hover state flips, not on every mouse move.
            if (hover != isMouseHover)
            {
                isMouseHover = hover;
                this.Invalidate();
            }
        }
        #endregion
        
        public override bool IsHideLeftPanel
        {
            get
            {
                return this.isHideLeftPanel;
            }
            set
            {
                this.isHideLeftPanel = value;
                // Hiding moves the divider to 0 and locks it; showing unlocks it and restores the
                // favourite distance, else the saved one, as the base does.
                if (this.isHideLeftPanel)
                {
                    // The current distance is saved before zeroing it, so it can be restored when
                    // the panel is shown again.
                    lastDistance = this.SplitterDistance;
                    this.SplitterDistance = 0;
                    this.SplitterWidth = this.HIDE_LEFT_PANEL_SPLITTER_WITH;
                    this.IsSplitterFixed = true;
                    this.Invalidate();
                }
                else
                {
                    base.IsHideLeftPanel = value;
                }
            }
        }
    }
}
